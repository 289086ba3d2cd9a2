/*
 * Shows a vertical dashed red line at CurrentPosition together with a semi-transparent
 * ItemsControl panel beside it, both hosted as the adorner's two visual children. Setting
 * CurrentPosition only stores the point and invalidates arrange. ArrangeOverride then places the
 * line at the point's X and moves the panel to the left, or below the point, when it would
 * otherwise leave the area.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace CyleMex.Blackbox.Chart
{
    public class MouseTraceCursorAdorner : Adorner
    {
        private Line line;

        private ItemsControl items;

        private Point currentPosition;

        public MouseTraceCursorAdorner(UIElement element) : base(element)
        {
            // Starts hidden and ignores hit testing, so it neither shows nor blocks mouse input
            // until its Visibility is changed.
            Visibility = Visibility.Hidden;

            line = new Line();
            line.StrokeDashArray = new DoubleCollection { 5, 2 };
            line.Stroke = Brushes.Red;
            line.StrokeThickness = 1;

            items = new ItemsControl();
            items.Background = new SolidColorBrush(Colors.White);
            items.Background.Opacity = 0.7;
            IsHitTestVisible = false;

            AddVisualChild(line);
            AddVisualChild(items);
        }

        public Point CurrentPosition
        {
            get { return currentPosition; }
            set
            {
                currentPosition = value;
                InvalidateArrange();
            }
        }

        public void SetDataTemplate(DataTemplate template)
        {
            Debug.Assert(template != null);
            if (template == null)
            {
                throw new ArgumentNullException("template");
            }
            items.ItemTemplate = template;
        }

        public void SetItemsSource(IEnumerable collection)
        {
            items.ItemsSource = collection;
        }

        public void SetItemVisialble(bool visiable)
        {
            items.Visibility = visiable ? Visibility.Visible : Visibility.Collapsed;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            line.Y1 = 0;
            line.Y2 = finalSize.Height;
            // The panel goes 2 units to the right of the line unless it would overflow. For
            // example, with width 400, X 380 and panel width 50, 380 + 2 + 50 = 432 is not less
            // than 400, so left = 380 - 50 - 2 = 328.
            double left = currentPosition.X + 2 + items.ActualWidth < finalSize.Width
                ? currentPosition.X + 2 : currentPosition.X - items.ActualWidth - 2;
            // The panel sits above the point when it fits. With Y 30 and panel height 60, 30 - 60
            // is not positive, so top stays 30 and the panel appears below the point.
            double top = currentPosition.Y - items.ActualHeight > 0
                ? currentPosition.Y - items.ActualHeight : currentPosition.Y;
            // The line's X1 and X2 stay at 0, so arranging it at currentPosition.X is what moves
            // it sideways.
            line.Arrange(new Rect(new Point(currentPosition.X, 0), finalSize));
            items.Arrange(new Rect(new Point(left, top), items.DesiredSize));
            return finalSize;
        }

        protected override int VisualChildrenCount
        {
            get { return 2; }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index == 0)
            {
                return line;
            }
            if (index == 1)
            {
                return items;
            }
            throw new ArgumentOutOfRangeException();
        }
    }
}

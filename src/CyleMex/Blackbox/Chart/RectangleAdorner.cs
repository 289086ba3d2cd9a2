/*
 * Draws a dashed black rectangle outline over an adorned element at the position and size held in
 * Rect, and takes no mouse input. The Rect setter copies the width and height onto the Rectangle
 * and invalidates arrange. ArrangeOverride then places the Rectangle at Rect.TopLeft.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

namespace CyleMex.Blackbox.Chart
{
    public class RectangleAdorner : Adorner
    {
        private Rectangle zoomArea;

        private Rect rect;

        public RectangleAdorner(UIElement element) : base(element)
        {
            IsHitTestVisible = false;
            zoomArea = new Rectangle();
            zoomArea.Stroke = Brushes.Black;
            zoomArea.StrokeThickness = 1;
            // Adding 2 twice gives dashes and gaps that are equal, each two stroke thicknesses
            // long.
            zoomArea.StrokeDashArray.Add(2);
            zoomArea.StrokeDashArray.Add(2);
            rect = new Rect(0, 0, 0, 0);
            AddVisualChild(zoomArea);
        }

        public Rect Rect
        {
            get { return rect; }
            set
            {
                rect = value;
                zoomArea.Width = rect.Width;
                zoomArea.Height = rect.Height;
                InvalidateArrange();
            }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Only the top-left corner of rect is used here; the size comes from the Width and
            // Height copied in the Rect setter.
            zoomArea.Arrange(new Rect(rect.TopLeft, zoomArea.DesiredSize));
            return finalSize;
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            Debug.Assert(index < 1);
            if (index > 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            return zoomArea;
        }
    }
}

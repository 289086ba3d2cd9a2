/*
 * Draws up to four dashed cursor lines over an adorned element: vertical lines at x positions T1
 * and T2, and horizontal lines at y positions V1 and V2. Every position, brush, thickness and
 * visibility value is a dependency property registered with AffectsRender. Setting any of them
 * makes WPF call OnRender again, which rebuilds the pens and draws the enabled lines. TVisiable
 * shows both vertical lines together and VVisiable both horizontal ones. Both default to false, so
 * a new adorner draws nothing until one is set.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace CyleMex.Blackbox.Chart
{
    public class MouseClickCursorAdorner : Adorner
    {
        /// <summary>
        /// Keeps no state beyond the dependency properties below; the element is passed straight to
        /// the Adorner base.
        /// </summary>
        public MouseClickCursorAdorner(UIElement element) : base(element)
        {

        }

        /// <summary>
        /// OnRender uses T1 as a raw x coordinate in the adorner's own space, with no conversion or
        /// clamping. A value outside 0 to ActualWidth puts the line outside the element's area.
        /// </summary>
        public static readonly DependencyProperty T1Property = DependencyProperty.Register("T1",
typeof(double), typeof(MouseClickCursorAdorner), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double T1
        {
            get { return (double)GetValue(T1Property); }
            set { SetValue(T1Property, value); }
        }

        /// <summary>
        /// The default brushes differ for each line (DeepPink for T1, Purple for T2, Red for V1,
        /// Green for V2), so the four cursors are told apart without any setup.
        /// </summary>
        public static readonly DependencyProperty T1BrushProperty = DependencyProperty.Register("T1Brush",
typeof(Brush), typeof(MouseClickCursorAdorner), new FrameworkPropertyMetadata(Brushes.DeepPink, FrameworkPropertyMetadataOptions.AffectsRender));

        public Brush T1Brush
        {
            get { return (Brush)GetValue(T1BrushProperty); }
            set { SetValue(T1BrushProperty, value); }
        }

        /// <summary>
        /// Thickness also scales the dash pattern, because WPF dash lengths are multiples of the
        /// pen thickness. At the default 1.0 a dash is 5 units long with 2-unit gaps; at 2.0 these
        /// become 10 and 4.
        /// </summary>
        public static readonly DependencyProperty T1ThichnessProperty = DependencyProperty.Register("T1Thichness",
typeof(double), typeof(MouseClickCursorAdorner), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double T1Thichness
        {
            get { return (double)GetValue(T1ThichnessProperty); }
            set { SetValue(T1ThichnessProperty, value); }
        }

        public static readonly DependencyProperty T2Property = DependencyProperty.Register("T2",
typeof(double), typeof(MouseClickCursorAdorner), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double T2
        {
            get { return (double)GetValue(T2Property); }
            set { SetValue(T2Property, value); }
        }

        public static readonly DependencyProperty T2BrushProperty = DependencyProperty.Register("T2Brush",
typeof(Brush), typeof(MouseClickCursorAdorner), new FrameworkPropertyMetadata(Brushes.Purple, FrameworkPropertyMetadataOptions.AffectsRender));

        public Brush T2Brush
        {
            get { return (Brush)GetValue(T2BrushProperty); }
            set { SetValue(T2BrushProperty, value); }
        }

        public static readonly DependencyProperty T2ThichnessProperty = DependencyProperty.Register("T2Thichness",
typeof(double), typeof(MouseClickCursorAdorner), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double T2Thichness
        {
            get { return (double)GetValue(T2ThichnessProperty); }
            set { SetValue(T2ThichnessProperty, value); }
        }

        /// <summary>
        /// TVisiable gates T1 and T2 together, so this flag cannot show the two vertical lines
        /// separately.
        /// </summary>
        public static readonly DependencyProperty TVisiableProperty = DependencyProperty.Register("TVisiable",
typeof(bool), typeof(MouseClickCursorAdorner), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool TVisiable
        {
            get { return (bool)GetValue(TVisiableProperty); }
            set { SetValue(TVisiableProperty, value); }
        }

        /// <summary>
        /// V1 is a y coordinate measured downward from the adorner's top edge, so a larger V1 draws
        /// the line lower.
        /// </summary>
        public static readonly DependencyProperty V1Property = DependencyProperty.Register("V1",
typeof(double), typeof(MouseClickCursorAdorner), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double V1
        {
            get { return (double)GetValue(V1Property); }
            set { SetValue(V1Property, value); }
        }

        public static readonly DependencyProperty V1BrushProperty = DependencyProperty.Register("V1Brush",
typeof(Brush), typeof(MouseClickCursorAdorner), new FrameworkPropertyMetadata(Brushes.Red, FrameworkPropertyMetadataOptions.AffectsRender));

        public Brush V1Brush
        {
            get { return (Brush)GetValue(V1BrushProperty); }
            set { SetValue(V1BrushProperty, value); }
        }

        public static readonly DependencyProperty V1ThichnessProperty = DependencyProperty.Register("V1Thichness",
typeof(double), typeof(MouseClickCursorAdorner), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double V1Thichness
        {
            get { return (double)GetValue(V1ThichnessProperty); }
            set { SetValue(V1ThichnessProperty, value); }
        }

        public static readonly DependencyProperty V2Property = DependencyProperty.Register("V2",
typeof(double), typeof(MouseClickCursorAdorner), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double V2
        {
            get { return (double)GetValue(V2Property); }
            set { SetValue(V2Property, value); }
        }

        public static readonly DependencyProperty V2ThichnessProperty = DependencyProperty.Register("V2Thichness",
typeof(double), typeof(MouseClickCursorAdorner), new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double V2Thichness
        {
            get { return (double)GetValue(V2ThichnessProperty); }
            set { SetValue(V2ThichnessProperty, value); }
        }

        public static readonly DependencyProperty V2BrushProperty = DependencyProperty.Register("V2Brush",
typeof(Brush), typeof(MouseClickCursorAdorner), new FrameworkPropertyMetadata(Brushes.Green, FrameworkPropertyMetadataOptions.AffectsRender));

        public Brush V2Brush
        {
            get { return (Brush)GetValue(V2BrushProperty); }
            set { SetValue(V2BrushProperty, value); }
        }

        public static readonly DependencyProperty VVisiableProperty = DependencyProperty.Register("VVisiable",
typeof(bool), typeof(MouseClickCursorAdorner), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool VVisiable
        {
            get { return (bool)GetValue(VVisiableProperty); }
            set { SetValue(VVisiableProperty, value); }
        }

        /// <summary>
        /// Creates new Pen objects on every render pass, so a changed brush or thickness takes
        /// effect on the next pass with no further bookkeeping.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (TVisiable)
            {
                Pen penT1 = new Pen(T1Brush, T1Thichness);
                // A separate DashStyle is created for each pen, so the dash pattern is set on an
                // object that belongs to this pen alone.
                penT1.DashStyle = new DashStyle();
                penT1.DashStyle.Dashes = new System.Windows.Media.DoubleCollection { 5, 2 };
                // Flat caps add nothing beyond each dash's length, so the 5-to-2 proportion is
                // drawn as given.
                penT1.DashCap = PenLineCap.Flat;
                // The line runs from y = 0 to ActualHeight at x = T1. For example, T1 = 120 and
                // ActualHeight = 300 give a line from (120, 0) to (120, 300).
                drawingContext.DrawLine(penT1, new Point(T1, 0), new Point(T1, ActualHeight));

                Pen penT2 = new Pen(T2Brush, T2Thichness);
                penT2.DashStyle = new DashStyle();
                penT2.DashStyle.Dashes = new System.Windows.Media.DoubleCollection { 5, 2 };
                penT2.DashCap = PenLineCap.Flat;
                drawingContext.DrawLine(penT2, new Point(T2, 0), new Point(T2, ActualHeight));
            }
            // The horizontal pair is checked on its own, so both pairs, either pair or neither may
            // be drawn in the same pass.
            if (VVisiable)
            {
                Pen penV1 = new Pen(V1Brush, V1Thichness);
                penV1.DashStyle = new DashStyle();
                penV1.DashStyle.Dashes = new System.Windows.Media.DoubleCollection { 5, 2 };
                penV1.DashCap = PenLineCap.Flat;
                // Horizontal lines run from x = 0 to ActualWidth at y = V1, covering the adorner's
                // full width.
                drawingContext.DrawLine(penV1, new Point(0, V1), new Point(ActualWidth, V1));

                Pen penV2 = new Pen(V2Brush, V2Thichness);
                penV2.DashStyle = new DashStyle();
                penV2.DashStyle.Dashes = new System.Windows.Media.DoubleCollection { 5, 2 };
                penV2.DashCap = PenLineCap.Flat;
                drawingContext.DrawLine(penV2, new Point(0, V2), new Point(ActualWidth, V2));
            }
        }

    }
}

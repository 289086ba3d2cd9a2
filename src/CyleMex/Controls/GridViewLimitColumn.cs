/*
 * GridView column whose Width is clamped between Minimum and Maximum through a coerce callback
 * placed on its Width metadata. The defaults, double.MinValue and double.MaxValue, leave any width
 * unchanged.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CyleMex.Controls
{
    /// <summary>
    /// 宽度受限的GridView列
    /// </summary>
    public class GridViewLimitColumn : GridViewColumn
    {
        #region -----DPs-----
        public static readonly DependencyProperty MinimumProperty;
        public static readonly DependencyProperty MaximumProperty;
        #endregion

        #region -----Constructors-----
        static GridViewLimitColumn()
        {
            // Minimum and Maximum have no change callbacks, so a new limit only affects Width the
            // next time Width is set or coerced.
            MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(GridViewLimitColumn), 
                                                          new PropertyMetadata(double.MinValue));
            MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(GridViewLimitColumn), 
                                                          new PropertyMetadata(double.MaxValue));
            // The NaN default keeps automatic sizing; NaN fails both comparisons in CoerceValue,
            // so it passes through unclamped.
            WidthProperty.OverrideMetadata(typeof(GridViewLimitColumn), new FrameworkPropertyMetadata(double.NaN, 
                new PropertyChangedCallback(OnValueChanged), new CoerceValueCallback(CoerceValue)));
        }
        #endregion

        #region -----Event Handlers-----
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }
        private static object CoerceValue(DependencyObject d, object value)
        {
            GridViewLimitColumn column = (GridViewLimitColumn)d;
            double v = (double)value;
            // Minimum is applied before Maximum, so when Minimum exceeds Maximum, Maximum wins:
            // with 100 and 50, a width of 80 becomes 100 and then 50.
            v = v < column.Minimum ? column.Minimum : v;
            v = v > column.Maximum ? column.Maximum : v;
            return v;
        }
        #endregion

        #region -----Publics-----
        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }
        #endregion
    }
}

/*
 * Draws a chart axis as lines and text into one DrawingVisual child, which the element exposes as
 * its only visual. One Refresh overload lays out a horizontal axis from a left scroll offset; the
 * other lays out a vertical axis from a top offset. Both step one grid division at a time and give
 * every fifth division a longer tick. Each Refresh replaces the whole previous drawing. Both read
 * ActualWidth or ActualHeight, so they only produce output once the element has been laid out.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace CyleMex.Controls
{
    public class ChartAxis : FrameworkElement
    {
        /// <summary>
        /// Holds the painter so WPF's visual tree can reach it through VisualChildrenCount and
        /// GetVisualChild.
        /// </summary>
        private VisualCollection children;
        private DrawingVisual painter;

        public ChartAxis()
        {
            painter = new DrawingVisual();
            children = new VisualCollection(this);
            children.Add(painter);
        }

        /// <summary>
        /// 绘制X坐标轴
        /// </summary>
        public void Refresh(double pointPositionMin, double range, double divWidth, Brush brush)
        {
            // These early returns leave the previous drawing in place, because the visual is only
            // reopened further down.
            if (range == 0.0) return;
            if (divWidth == 0.0) return;
            if (brush == null) throw new ArgumentNullException("brush");

            double actualWidth = this.ActualWidth;

            if (actualWidth == 0.0) return;

            // Finds the first division at or right of the left edge and its pixel position; with
            // pointPositionMin 25 and divWidth 10, pointNum is 3 and the first tick sits at 5 px.
            int pointNum = (int)Math.Ceiling(pointPositionMin / divWidth);
            double posX = pointNum * divWidth - pointPositionMin;

            using (DrawingContext context = painter.RenderOpen())
            {
                Pen pen = new Pen(Brushes.Black, 1.0);

                bool showMidText = true;
                // Whole-number ranges get integer labels, others two decimals.
                string formatString = Math.Truncate(range) == range ? "F0" : "F2";

                // Measures the label of the rightmost visible position in a 12 pt font as a worst
                // case; if it is wider than a division minus 2 px, only every fifth tick gets a
                // label so neighbours don't overlap.
                FormattedText maxText = new FormattedText(((actualWidth + pointPositionMin) / divWidth * range).ToString(formatString), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Verdana"), 12, brush);
                showMidText = (maxText.Width <= (divWidth - 2));

                while (posX < actualWidth)
                {
                    // The baseline runs along y = 10 and ticks rise from it, full height on every
                    // fifth division and 8 px on the rest.
                    context.DrawLine(pen, new Point(0, 10), new Point(actualWidth, 10));
                    if (pointNum % 5 == 0)
                        context.DrawLine(pen, new Point(posX, 0), new Point(posX, 10));
                    else
                        context.DrawLine(pen, new Point(posX, 2), new Point(posX, 10));

                    // The label value is division index times range, so with range 0.5 the third
                    // division reads 1.50; it is centred horizontally under its tick.
                    FormattedText midText = new FormattedText((pointNum * range).ToString(formatString), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Verdana"), 10, brush);
                    if (!showMidText)
                    {
                        if ((pointNum % 5 == 0))
                        {
                            context.DrawText(midText, new Point(posX - midText.Width / 2, 10));
                        }
                    }
                    else
                    {
                        context.DrawText(midText, new Point(posX - midText.Width / 2, 10));
                    }

                    posX += divWidth;
                    pointNum++;
                }
            }
        }

        /// <summary>
        /// 绘制Y坐标轴
        /// </summary>
        public void Refresh(double scalePositionMax, double range, double divHeight, Brush brush, double offset = 0.0, bool isHex = false)
        {
            if (range == 0.0) return;
            if (divHeight == 0.0) return;
            if (brush == null) throw new ArgumentNullException("brush");

            double actualHeight = this.ActualHeight;
            double actualWidth = this.ActualWidth;

            if (actualHeight == 0.0) return;

            // Finds the division index at the top edge and its pixel position; with
            // scalePositionMax 35 and divHeight 10, valueNum is 3 and the first tick sits 5 px
            // down. valueNum then drops by one per step, so values fall going down.
            int valueNum = (int)Math.Truncate(scalePositionMax / divHeight);
            double posY = scalePositionMax - valueNum * divHeight;
            using (DrawingContext context = painter.RenderOpen())
            {
                Pen pen = new Pen(Brushes.Black, 1.0);

                while (posY < actualHeight)
                {
                    // The axis line sits 11 px in from the right edge, and ticks run right from
                    // it: 10 px on every fifth division, 8 px otherwise.
                    context.DrawLine(pen, new Point(actualWidth - 1 - 10, 0), new Point(actualWidth - 1 - 10, actualHeight));
                    if (valueNum % 5 == 0)
                        context.DrawLine(pen, new Point(actualWidth - 1 - 10, posY), new Point(actualWidth - 1, posY));
                    else
                        context.DrawLine(pen, new Point(actualWidth - 1 - 10, posY), new Point(actualWidth - 1 - 2, posY));

                    string formatString;
                    string valueString;
                    if (isHex)
                    {
                        formatString = "{0:X}";
                        // max is this tick's value and min the value one division lower. A hex
                        // label is written only when an integer boundary lies between them, so
                        // fractional ranges don't repeat one hex number. With range 0.5, value 1.5
                        // (min 1.0) is blank and value 1.0 (min 0.5) shows "1". Negative values
                        // stay blank.
                        double max = valueNum * range - offset;
                        double min = (valueNum - 1) * range - offset;
                        double digit = Math.Floor(max) - Math.Floor(min);
                        if (digit >= 1)
                        {
                            if (max >= 0)
                                valueString = string.Format(formatString, (long)max);
                            else
                                valueString = string.Empty;
                        }
                        else
                        {
                            valueString = string.Empty;
                        }
                    }
                    else
                    {
                        formatString = Math.Truncate(range) == range ? "F0" : "F2";
                        valueString = (valueNum * range - offset).ToString(formatString);
                    }

                    FormattedText text = new FormattedText(valueString, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Verdana"), 10, brush);
                    // Right-aligns the label 5 px left of the axis line and pins it to the left
                    // edge if it is too wide; it is centred vertically on the tick.
                    context.DrawText(text, new Point(((actualWidth - 5 - 10 - text.Width) > 0 ? (actualWidth - 5 - 10 - text.Width) : 0), posY - text.Height / 2));
                    posY += divHeight;
                    valueNum--;
                }
            }
        }

        protected override int VisualChildrenCount
        {
            get { return children.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= children.Count)
            {
                throw new ArgumentOutOfRangeException();
            }
            return children[index];
        }
    }
}

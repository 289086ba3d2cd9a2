/*
 * Draws a chart's plot area: a grid plus one polyline per visible channel history, all into a
 * single bitmap-cached DrawingVisual. Callers store the scroll position and scale with
 * SetPointProperty and SetValueProperty, then call Refresh, which draws the grid and hands each
 * history to DrawPoints. GetPoints maps samples to pixels and uses the Clip helpers to add points
 * where segments cross the area's edges. Left or right button-down events with a click count of 2
 * are also raised as the class's own PreviewMouseDoubleClick and MouseDoubleClick routed events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace CyleMex.Controls
{
    public class ChartCoordinate : FrameworkElement
    {
        #region -----DPs-----
        public static readonly RoutedEvent PreviewMouseDoubleClickEvent;

        public static readonly RoutedEvent MouseDoubleClickEvent;

        static ChartCoordinate()
        {
            // Direct routing means these events are raised only on this element and do not travel
            // through the tree.
            ChartCoordinate.PreviewMouseDoubleClickEvent = EventManager.RegisterRoutedEvent("PreviewMouseDoubleClick", RoutingStrategy.Direct, typeof(MouseButtonEventHandler), typeof(ChartCoordinate));
            ChartCoordinate.MouseDoubleClickEvent = EventManager.RegisterRoutedEvent("MouseDoubleClick", RoutingStrategy.Direct, typeof(MouseButtonEventHandler), typeof(ChartCoordinate));

            // Register event handlers to handle the low level event sources
            EventManager.RegisterClassHandler(typeof(ChartCoordinate), UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(HandleDoubleClick), true);
            // The final true asks for handled events too, so a double click is still reported when
            // the button-down was already handled elsewhere; both buttons share one handler.
            EventManager.RegisterClassHandler(typeof(ChartCoordinate), UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(HandleDoubleClick), true);
            EventManager.RegisterClassHandler(typeof(ChartCoordinate), UIElement.PreviewMouseRightButtonDownEvent, new MouseButtonEventHandler(HandleDoubleClick), true);
            EventManager.RegisterClassHandler(typeof(ChartCoordinate), UIElement.MouseRightButtonDownEvent, new MouseButtonEventHandler(HandleDoubleClick), true);
        }
        #endregion

        #region -----Members-----
        private VisualCollection children;
        private DrawingVisual painter;
        /// <summary>
        /// Horizontal scroll offset in pixels: a sample's x is its unscrolled pixel position minus
        /// this value.
        /// </summary>
        private double _pointPositionMin;
        /// <summary>
        /// Number of samples per grid division.
        /// </summary>
        private double _pointRange;
        private double _divWidth;
        /// <summary>
        /// Pixel row where a value plus the channel offset equals 0; larger values plot higher up.
        /// </summary>
        private double _valuePositionMax;
        private double _divHeight;
        #endregion

        #region -----Constructors-----
        public ChartCoordinate()
        {
            this.painter = new DrawingVisual();
            // BitmapCache at scale 1 keeps the drawn content as a bitmap, so WPF can recompose it
            // without re-rendering the geometry until the drawing changes.
            painter.CacheMode = new BitmapCache(1);
            children = new VisualCollection(this);
            children.Add(painter);
        }
        #endregion

        #region -----Events-----
        // Provide CLR accessors for the events
        public event MouseButtonEventHandler PreviewMouseDoubleClick
        {
            add { this.AddHandler(ChartCoordinate.PreviewMouseDoubleClickEvent, value); }
            remove { this.RemoveHandler(ChartCoordinate.PreviewMouseDoubleClickEvent, value); }
        }

        // This method raises the PreviewMouseDoubleClick event
        protected virtual void OnPreviewMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.RaiseEvent(e);
        }

        // Provide CLR accessors for the events
        public event MouseButtonEventHandler MouseDoubleClick
        {
            add { base.AddHandler(ChartCoordinate.MouseDoubleClickEvent, value); }
            remove { base.RemoveHandler(ChartCoordinate.MouseDoubleClickEvent, value); }
        }

        // This method raises the MouseDoubleClick event
        protected virtual void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.RaiseEvent(e);
        }
        #endregion

        #region -----Event Handlers-----
        private static void HandleDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only the second click of a sequence counts; a third click has ClickCount 3 and
            // raises nothing.
            if (e.ClickCount == 2)
            {
                ChartCoordinate coordinate = (ChartCoordinate)sender;

                // A new args object carries the chart's own routed event, while the incoming one
                // keeps its button-down event.
                MouseButtonEventArgs args = new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, e.ChangedButton, e.StylusDevice);
                // Tunnelling (preview) button-downs map to PreviewMouseDoubleClick, bubbling ones
                // to MouseDoubleClick.
                if ((e.RoutedEvent == UIElement.PreviewMouseLeftButtonDownEvent) ||(e.RoutedEvent == UIElement.PreviewMouseRightButtonDownEvent))
                {
                    args.RoutedEvent = ChartCoordinate.PreviewMouseDoubleClickEvent;
                    args.Source = e.OriginalSource;
                    coordinate.OnPreviewMouseDoubleClick(args);
                }
                else
                {
                    args.RoutedEvent = ChartCoordinate.MouseDoubleClickEvent;
                    args.Source = e.OriginalSource;
                    coordinate.OnMouseDoubleClick(args);
                }

                // If a listener handled the double click, the original button-down is marked
                // handled too, which stops it routing further.
                if (args.Handled)
                {
                    e.Handled = true;
                }
            }
        }
        #endregion

        #region -----Publics-----
        /// <summary>
        /// This and SetValueProperty only store values; nothing is redrawn until Refresh is called.
        /// </summary>
        public void SetPointProperty(double pointPositionMin, double pointRange, double divWidth)
        {
            this._pointPositionMin = pointPositionMin;
            this._pointRange = pointRange;
            this._divWidth = divWidth;
        }

        public void SetValueProperty(double valuePositionMax, double divHeight)
        {
            this._valuePositionMax = valuePositionMax;
            this._divHeight = divHeight;
        }
        
        public void Refresh(IEnumerable<ChartChannel> chartChannels, Dictionary<int, bool> historyVisiable)
        {
            using (DrawingContext context = painter.RenderOpen())
            {
                // The grid is drawn before the null check, so Refresh with no channels still
                // clears old curves and leaves just the grid.
                DrawGridLine(context, this._pointPositionMin, this._divWidth, this._valuePositionMax, this._divHeight);

                if (chartChannels == null) return;

                foreach (var item in chartChannels)
                {
                    if (!item.Visiable) continue;

                    int count = 0;
                    // count tracks how many of this channel's histories have been drawn so far.
                    for (int i = 0; i < item.HistoryCount; i++)
                    {
                        // Cloned so that lowering opacity below does not change the channel's
                        // shared brush.
                        var brush = item.Brush.CloneCurrentValue();

                        bool isVisiable;
                        // A history is drawn only if historyVisiable has an entry for its index
                        // set to true; indexes without an entry are skipped. The first history
                        // drawn is opaque and every later one is half transparent.
                        if (historyVisiable.TryGetValue(i, out isVisiable))
                        {
                            if (!isVisiable)
                                continue;

                            if (count > 0)
                                brush.Opacity = 0.5;
                            DrawPoints(context, this._pointPositionMin, this._pointRange, this._divWidth, this._valuePositionMax, this._divHeight, item, i, brush, 2);
                            count++;
                        }


                    }
                }
            }
        }
        #endregion

        #region -----Helpers-----
        /// <summary>
        /// 绘制网格
        /// </summary>
        private void DrawGridLine(DrawingContext context, double pointPositionMin, double divWidth, double valuePositionMax, double divHeight)
        {
            // Without a positive spacing the lines would never advance; no grid is drawn.
            if (divWidth <= 0.0 || divHeight <= 0.0) return;
            // Both pens are frozen below, so they cannot change while they are shared by every
            // line drawn.
            Pen pen = new Pen(Brushes.LightGray, 1);
            Pen dashPen = new Pen(Brushes.LightGray, 1);
            dashPen.DashStyle = new DashStyle(new double[] { 2, 2 }, 0);
            pen.Freeze();
            dashPen.Freeze();

            double actualWidth = this.ActualWidth;
            double actualHeight = this.ActualHeight;

            // Same placement as ChartAxis: the first vertical line falls on the first division at
            // or right of the left edge. Every fifth division is solid and the others are dashed 2
            // on, 2 off.
            int pointNum = (int)Math.Ceiling(pointPositionMin / divWidth);
            double posX = pointNum * divWidth - pointPositionMin;
            while (posX < actualWidth)
            {
                context.DrawLine(pointNum % 5 == 0 ? pen : dashPen, new Point(posX, 0), new Point(posX, actualHeight));
                posX += divWidth;
                pointNum++;
            }
            // Horizontal lines start at the division at the top edge and count down, matching the
            // vertical axis ticks; every fifth one is solid.
            pointNum = (int)Math.Truncate(valuePositionMax / divHeight);
            double posY = valuePositionMax - pointNum * divHeight;
            while (posY < actualHeight)
            {
                context.DrawLine(pointNum % 5 == 0 ? pen : dashPen, new Point(0, posY), new Point(actualWidth, posY));
                posY += divHeight;
                pointNum--;
            }
        }

        /// <summary>
        /// 绘制数据图形
        /// </summary>
        /// <param name="pointPositionMin">起始位置</param>
        /// <param name="historyIndex">历史索引，为0时为当前值</param>
        private void DrawPoints(DrawingContext context, double pointPositionMin, double pointRange, double divWidth, double valuePositionMax, double divHeight, ChartChannel channel, int historyIndex, Brush brush, double thickness)
        {
            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext streamContext = geometry.Open())
            {
                // Hex channels are plotted as unsigned values, all others as signed.
                PointCollection points = this.GetPoints(pointPositionMin, pointRange, divWidth, valuePositionMax, channel.Range, divHeight, channel, historyIndex, !channel.IsHex, channel.Offset);
                // The figure starts at the first point, unfilled and open; with no points it
                // starts at the origin and no segments follow.
                streamContext.BeginFigure(points.Count > 0 ? points[0] : new Point(), false, false);
                streamContext.PolyLineTo(points, true, true);
            }

            Pen pen = new Pen(brush, thickness);
            pen.LineJoin = PenLineJoin.Round;
            context.DrawGeometry(null, pen, geometry);
        }

        /// <summary>
        /// Handles a current point within the width but above the top edge (y &lt; 0). It adds
        /// where the segment from the previous point enters the area and where it leaves through
        /// the top, and adds nothing when the previous point is also above.
        /// </summary>
        private void ClipLeftCenterPoint0(PointCollection points, double lX, double lY, double x, double y, double h, double w)
        {
            // All six Clip helpers share this setup: k and b describe the line through the
            // previous point (lX, lY) and the current point. Crossings are then found from y = kx
            // + b or x = (y - b) / k. When both points are equal, k is NaN and nothing is added.
            double k = (y - lY) / (x - lX);

            double b = y - k * x;
            if (double.IsNaN(k))
            {
                return;
            }

            double posX = 0;
            double posY = 0;

            if (lX < 0.0)
            {
                if (lY >= 0.0)
                {
                    if (lY <= h)
                    {
                        // Example with h 100: previous (-10, 60) and current (10, -40) give k -5
                        // and b 10, so the points added are (0, 10) on the left edge and (2, 0) on
                        // the top edge.
                        posX = 0;
                        posY = k * posX + b;
                        points.Add(new Point(posX, posY));

                        posY = 0;
                        posX = (posY - b) / k;
                        points.Add(new Point(posX, posY));
                    }
                    else
                    {
                        posX = 0;
                        posY = k * posX + b;
                        if (posY > h)
                        {
                            posY = h;
                            posX = (posY - b) / k;
                            points.Add(new Point(posX, posY));
                        }
                        else
                        {
                            points.Add(new Point(posX, posY));
                        }

                        posY = 0;
                        posX = (posY - b) / k;
                        points.Add(new Point(posX, posY));
                    }
                }
            }
            else if (lX >= 0.0)
            {
                if ((lX <= w) && (lY >= 0.0))
                {
                    if (lY <= h)
                    {
                        posY = 0;
                        posX = (posY - b) / k;
                        points.Add(new Point(posX, posY));
                    }
                    else
                    {
                        posY = h;
                        posX = (posY - b) / k;
                        points.Add(new Point(posX, posY));

                        posY = 0;
                        posX = (posY - b) / k;
                        points.Add(new Point(posX, posY));
                    }
                }
            }
        }

        /// <summary>
        /// Handles a current point inside the area by adding only where the segment enters: the
        /// left-edge, top or bottom crossing when the previous point is left of the view, the top
        /// or bottom crossing when it is within the width but outside vertically, and nothing when
        /// it is already inside. The caller adds the current point itself afterwards.
        /// </summary>
        private void ClipLeftCenterPoint1(PointCollection points, double lX, double lY, double x, double y, double h, double w)
        {
            double k = (y - lY) / (x - lX);

            double b = y - k * x;
            if (double.IsNaN(k))
            {
                return;
            }

            double posX = 0;
            double posY = 0;

            if (lX < 0.0)
            {
                if (lY < 0.0)
                {
                    posX = 0;
                    posY = k * posX + b;
                    if ((posY >= 0) && (posY <= h))
                    {
                        points.Add(new Point(posX, posY));
                    }
                    else
                    {
                        posY = 0;
                        posX = (posY - b) / k;
                        points.Add(new Point(posX, posY));
                    }
                }
                else
                {
                    if ((lY >= 0.0) && (lY <= h))
                    {
                        posX = 0;
                        posY = k * posX + b;
                        if ((posY >= 0) && (posY <= h))
                        {
                            points.Add(new Point(posX, posY));
                        }
                    }
                    else
                    {
                        posX = 0;
                        posY = k * posX + b;
                        if ((posY >= 0) && (posY <= h))
                        {
                            points.Add(new Point(posX, posY));
                        }
                        else
                        {
                            posY = h;
                            posX = (posY - b) / k;
                            points.Add(new Point(posX, posY));
                        }
                    }
                }
            }
            else if ((lX >= 0.0) && (lX <= w))
            {
                if (lY < 0.0)
                {
                    posY = 0;
                    posX = (posY - b) / k;
                    points.Add(new Point(posX, posY));
                }
                else if (!((lY >= 0.0) && (lY <= h)))
                {
                    posY = h;
                    posX = (posY - b) / k;
                    points.Add(new Point(posX, posY));
                }
            }
        }

        /// <summary>
        /// Handles a current point within the width but below the bottom edge (y &gt; h). It adds
        /// the entry point, which is the left-edge or top crossing, and then the bottom crossing.
        /// Nothing is added when the previous point is also below.
        /// </summary>
        private void ClipLeftCenterPoint2(PointCollection points, double lX, double lY, double x, double y, double h, double w)
        {
            double k = (y - lY) / (x - lX);

            double b = y - k * x;
            if (double.IsNaN(k))
            {
                return;
            }

            double posX = 0;
            double posY = 0;

            if (lX < 0.0)
            {
                if (lY < 0.0)
                {
                    posX = 0;
                    posY = k * posX + b;
                    if (posY < 0)
                    {
                        posY = 0;
                        posX = (posY - b) / k;
                        points.Add(new Point(posX, posY));
                    }
                    else
                    {
                        points.Add(new Point(posX, posY));
                    }

                    posY = h;
                    posX = (posY - b) / k;
                    points.Add(new Point(posX, posY));
                }
                else
                {
                    if ((lY >= 0.0) && (lY <= h))
                    {
                        posX = 0;
                        posY = k * posX + b;
                        points.Add(new Point(posX, posY));

                        posY = h;
                        posX = (posY - b) / k;
                        points.Add(new Point(posX, posY));
                    }
                }
            }
            else if ((lX >= 0.0) && (lX <= w))
            {
                if (lY < 0.0)
                {
                    posY = 0;
                    posX = (posY - b) / k;
                    points.Add(new Point(posX, posY));

                    posY = h;
                    posX = (posY - b) / k;
                    points.Add(new Point(posX, posY));
                }
                else if ((lY >= 0.0) && (lY <= h))
                {
                    posY = h;
                    posX = (posY - b) / k;
                    points.Add(new Point(posX, posY));
                }
            }
        }

        /// <summary>
        /// Handles a current point right of the area and above the top edge. A previous point above
        /// adds nothing. A previous point inside the height adds the right-edge crossing, or the
        /// top crossing if the segment leaves through the top first. A previous point below adds
        /// the bottom crossing, then the right-edge or top crossing.
        /// </summary>
        private void ClipRightPoint0(PointCollection points, double lX, double lY, double x, double y, double h, double w)
        {
            double k = (y - lY) / (x - lX);

            double b = y - k * x;
            if (double.IsNaN(k))
            {
                return;
            }

            double posX = 0;
            double posY = 0;

            if (!(lY < 0.0))
            {
                if ((lY >= 0.0) && (lY <= h))
                {
                    posX = w;
                    posY = k * posX + b;
                    if (posY < 0)
                    {
                        posY = 0;
                        posX = (posY - b) / k;
                        points.Add(new Point(posX, posY));
                    }
                    else
                    {
                        points.Add(new Point(posX, posY));
                    }
                }
                else
                {
                    posY = h;
                    posX = (posY - b) / k;
                    points.Add(new Point(posX, posY));

                    posX = w;
                    posY = posX * k + b;
                    if (posY < 0)
                    {
                        posY = 0;
                        posX = (posY - b) / k;
                        points.Add(new Point(posX, posY));
                    }
                    else
                    {
                        points.Add(new Point(posX, posY));
                    }
                }
            }
        }

        /// <summary>
        /// Handles a current point right of the area within the height. A previous point above adds
        /// the top crossing if it is not past the right edge, then the right-edge point if it is
        /// not above the top. A previous point inside adds the right-edge point. A previous point
        /// below adds the bottom crossing and right-edge point under the matching checks.
        /// </summary>
        private void ClipRightPoint1(PointCollection points, double lX, double lY, double x, double y, double h, double w)
        {
            double k = (y - lY) / (x - lX);

            double b = y - k * x;
            if (double.IsNaN(k))
            {
                return;
            }

            double posX = 0;
            double posY = 0;

            if (lY < 0.0)
            {
                posY = 0;
                posX = (posY - b) / k;
                if (posX <= w)
                {
                    points.Add(new Point(posX, posY));
                }

                posX = w;
                posY = posX * k + b;
                if (posY >= 0)
                {
                    points.Add(new Point(posX, posY));
                }
            }
            else
            {
                if ((lY >= 0.0) && (lY <= h))
                {
                    posX = w;
                    posY = posX * k + b;
                    points.Add(new Point(posX, posY));
                }
                else
                {
                    posY = h;
                    posX = (posY - b) / k;
                    if (posX <= w)
                    {
                        points.Add(new Point(posX, posY));
                    }
                    posX = w;
                    posY = posX * k + b;
                    if (posY <= h)
                    {
                        points.Add(new Point(posX, posY));
                    }
                }
            }
        }

        /// <summary>
        /// Handles a current point right of the area and below the bottom edge. A previous point
        /// above adds the top crossing if it is within the width, then the right-edge point or, if
        /// that is too low, the bottom crossing. A previous point inside adds the right-edge or
        /// bottom crossing. A previous point below adds nothing.
        /// </summary>
        private void ClipRightPoint2(PointCollection points, double lX, double lY, double x, double y, double h, double w)
        {
            double k = (y - lY) / (x - lX);

            double b = y - k * x;
            if (double.IsNaN(k))
            {
                return;
            }

            double posX = 0;
            double posY = 0;

            if (lY < 0.0)
            {
                posY = 0;
                posX = (posY - b) / k;
                if (posX <= w)
                {
                    points.Add(new Point(posX, posY));
                }

                posX = w;
                posY = posX * k + b;
                if (posY > h)
                {
                    posY = h;
                    posX = (posY - b) / k;
                }
                points.Add(new Point(posX, posY));
            }
            else if ((lY >= 0.0) && (lY <= h))
            {
                posX = w;
                posY = posX * k + b;
                if (posY > h)
                {
                    posY = h;
                    posX = (posY - b) / k;
                    points.Add(new Point(posX, posY));
                }
                else
                {
                    points.Add(new Point(posX, posY));
                }
            }
        }

        /// <summary>
        /// 获取数据点集合
        /// </summary>
        /// <param name="offset">偏移量</param>
        private PointCollection GetPoints(double pointPositionMin, double pointRange, double divWidth, double valuePositionMax, double valueRange, double divHeight, ChartChannel channel, int historyIndex, bool isSigned, double offset = 0)
        {
            PointCollection points = new PointCollection();

            // Non-positive spacing, a negative scroll offset or an empty history all give an empty
            // point list.
            if (pointRange <= 0.0) return points;
            if (divWidth <= 0.0) return points;
            if (pointPositionMin < 0.0) return points;
            if (channel.GetHistoryCount(historyIndex) == 0) return points;

            double h = ActualHeight;
            double w = ActualWidth;

            // Index of the sample at or just left of the left edge; with pointPositionMin 120,
            // divWidth 50 and pointRange 10 it is 24, which plots at x = 24 / 10 * 50 - 120 = 0.
            int startPointIndex = (int)Math.Floor(pointPositionMin / divWidth * pointRange);
            double lX = 0;
            double lY = 0;
            // Seeds the previous point with the sample before startPointIndex so the first visible
            // segment can be clipped at the left edge; at index 0 the sample itself is used. When
            // startPointIndex is past the end, the loop below never runs and no points are
            // returned.
            if (startPointIndex == 0)
            {
                lX = startPointIndex / pointRange * divWidth - pointPositionMin;
                // For unsigned channels the value is cut to a long and its low 32 bits are read as
                // a uint, so -1 plots as 4294967295.
                lY = valuePositionMax - ((isSigned ? channel.GetHistoryValue(historyIndex, startPointIndex) : (uint)(long)channel.GetHistoryValue(historyIndex, startPointIndex)) + offset) / valueRange * divHeight;
            }
            else if (startPointIndex < channel.GetHistoryCount(historyIndex))
            {
                lX = (startPointIndex - 1) / pointRange * divWidth - pointPositionMin;
                lY = valuePositionMax - ((isSigned ? channel.GetHistoryValue(historyIndex, startPointIndex - 1) : (uint)(long)channel.GetHistoryValue(historyIndex, startPointIndex - 1)) + offset) / valueRange * divHeight;
            }

            for (int i = startPointIndex; i < channel.GetHistoryCount(historyIndex); i++)
            {
                // With valuePositionMax 200, valueRange 10 and divHeight 40, a value of 25 with
                // offset 0 lands at y = 200 - 2.5 * 40 = 100.
                double x = i / pointRange * divWidth - pointPositionMin;

                double value;
                if (isSigned)
                {
                    value = channel.GetHistoryValue(historyIndex, i);
                }
                else
                {
                    value = (uint)(long)channel.GetHistoryValue(historyIndex, i);
                }
                
                double y = valuePositionMax - (value + offset) / valueRange * divHeight;

                // Points left of the view only become the previous point for the next segment.
                if (x < 0.0)
                {
                    lX = x;
                    lY = y;
                    continue;
                }

                // Within the width, the helper is chosen by whether y is above the top, inside the
                // area or below the bottom; only an inside point is added itself.
                if ((x >= 0.0) && (x < w))
                {
                    if (y < 0.0)
                    {
                        ClipLeftCenterPoint0(points, lX, lY, x, y, h, w);
                    }
                    else if ((y >= 0.0) && (y <= h))
                    {
                        ClipLeftCenterPoint1(points, lX, lY, x, y, h, w);

                        points.Add(new Point(x, y));
                    }
                    else
                    {
                        ClipLeftCenterPoint2(points, lX, lY, x, y, h, w);
                    }
                }
                else
                {
                    // Past the right edge only crossing points are added, never the sample itself.
                    if (y < 0.0)
                    {
                        ClipRightPoint0(points, lX, lY, x, y, h, w);
                    }
                    else if ((y >= 0.0) && (y <= h))
                    {
                        ClipRightPoint1(points, lX, lY, x, y, h, w);
                    }
                    else
                    {
                        ClipRightPoint2(points, lX, lY, x, y, h, w);
                    }
                }

                lX = x;
                lY = y;

                // The first sample at or past the right edge ends the walk, because x grows with
                // the index and every later sample lies further right.
                if (x >= w) break;
            }

            return points;
        }
        #endregion

        /// <summary>
        /// Draws nothing itself; all content lives in the painter child.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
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

        /// <summary> 
        /// What gets called when we do a hit test. 
        /// </summary> 
        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            // Every point asked about is reported as a hit, so the element receives mouse input
            // even where nothing is drawn.
            Point position = hitTestParameters.HitPoint;

            return new PointHitTestResult(this, position);
        }
    }
}

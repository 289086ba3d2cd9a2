/*
 * Hosts a WPF chart that draws analog curves and digital traces one above the other, with shared
 * time and value scrolling, box zoom with an undo stack, two time cursors, two value cursors and a
 * floating legend that follows the mouse. Callers register channels and feed samples through the
 * public methods, then call Refresh, which works out the data extent in pixels, updates the scroll
 * bars and pushes position and scale settings into the axis and plot child controls. Mouse, wheel
 * and scroll-bar handlers change locationX, locationY, the zoom state and the cursor adorners,
 * then call Refresh again with an operation that says how much must be recomputed. The click
 * adorners exist only after Loaded, so cursor methods must not run before it. Every history index
 * that holds data needs an entry in the visibility map before a refresh or a click reads it.
 */
using CyleMex.Blackbox.Chart;
using CyleMex.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using PropertyChanged;

namespace CyleMex.Blackbox {
    public partial class ChartControl : UserControl {
        #region 构造函数
        /// <summary>
        /// Hooks up every input path at construction; the adorners these handlers use are created
        /// later in OnLoaded, because an element's adorner layer can only be found once the element
        /// is in the visual tree.
        /// </summary>
        public ChartControl() {
            InitializeComponent();

            SizeChanged += OnSizeChanged;
            chartAnalog.MouseDown += OnMouseDown;
            chartAnalog.MouseMove += OnMouseMove;
            chartAnalog.MouseUp += OnMouseUp;
            chartAnalog.MouseLeave += OnMouseLeave;
            chartDigital.MouseDown += OnDigitalMouseDown;
            chartDigital.MouseMove += OnDigitalMouseMove;
            chartDigital.MouseLeave += OnDigitalMouseLeave;
            chartAnalog.MouseDoubleClick += OnMouseDoubleClick;
            hScroll.ValueChanged += OnHScrollValueChanged;
            vScroll.ValueChanged += OnVScrollValueChanged;
            this.MouseWheel += MouseWheelHandler;
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Both click adorners receive the same T1/T2 settings through the setters below, so they
        /// are created together here; the tag list binds to the live tags collection, so later
        /// AddDigitalChannel and RemoveDigitalChannel calls show up without rebinding.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e) {
            clickAdorner = new MouseClickCursorAdorner(chartAnalog);
            AdornerLayer.GetAdornerLayer(chartAnalog).Add(clickAdorner);

            digitalClickAdorner = new MouseClickCursorAdorner(chartDigital);
            AdornerLayer.GetAdornerLayer(chartDigital).Add(digitalClickAdorner);

            tagList.ItemsSource = tags;
        }
        #endregion

        #region 事件
        /// <summary>
        /// CursorChanged fires after any T or V cursor is set and after a resize; ZoomChanged fires
        /// after each zoom in or undo; SelectionChanged fires on every SetSelectedChannelIndex
        /// call, even when the index is unchanged.
        /// </summary>
        public event EventHandler CursorChanged;
        public event EventHandler ZoomChanged;
        public event EventHandler SelectionChanged;
        #endregion

        #region 图表属性
        /// <summary>
        /// Keyed by a channel index the caller chooses; analog and digital indexes are separate key
        /// spaces here, but legends share one map and shift digital keys by DigitalChannlIndex.
        /// </summary>
        private readonly Dictionary<int, ChartChannel> analogChannels = new Dictionary<int, ChartChannel>();        // 多个模拟通道曲线
        private readonly Dictionary<int, ChartChannel> digitalChannels = new Dictionary<int, ChartChannel>();      // 多个开关量通道曲线
        /// <summary>
        /// Pixels per value division: a channel value v sits (v + Offset) / Range * divHeight
        /// pixels above zero, so with Range 10 and divHeight 23 a value of 50 is 115 pixels up.
        /// </summary>
        private double divHeight = 23d;        // 每个分格的高度
        /// <summary>
        /// Pixels per time division; sample i maps to i / pointRange * divWidth pixels, so 36
        /// pixels and a pointRange of 10 give 3.6 pixels per sample.
        /// </summary>
        private double divWidth = 36d;         // 每个分格的宽度
        /// <summary>
        /// Samples per division; box zoom divides it by the horizontal zoom rate and FitX raises
        /// it, so it can hold fractional values.
        /// </summary>
        private double pointRange = 10d;       // 采样点范围
        /// <summary>
        /// Multiplies sample indexes into time for the X axis, the T cursor values and the legend's
        /// time row.
        /// </summary>
        private double timeInterval = 1;       // 每个采样点代表的时间
        /// <summary>
        /// When false, every Refresh overload returns at once, so callers can batch channel and
        /// point changes and redraw once.
        /// </summary>
        private bool enableRefresh = true;     // 是否允许刷新
        /// <summary>
        /// Copy of the scale channel's Range, used only for the Y axis labels; it does not follow a
        /// channel's Range on its own, which is why the zoom code calls SetScaleChannel again after
        /// changing ranges.
        /// </summary>
        private double scaleRange = 10.0;      // 每格代表的物理量
        private Brush scaleBrush = Brushes.Black;       //刻度颜色
        /// <summary>
        /// Defaults to 0; only SetScaleChannel copies a channel's settings into the scale fields,
        /// and SetAnalogRange and SetAnalogOffset keep them in step for this index.
        /// </summary>
        private int scaleChannelIndex;            // 使用哪个对象的量程和刻度颜色
        private double scaleOffset = 0.0;      // 刻度偏移量
        /// <summary>
        /// Sorted, so the time row keyed by int.MinValue comes first, then analog keys, then
        /// digital keys shifted up by DigitalChannlIndex.
        /// </summary>
        private SortedDictionary<int, LegendItem> legends = new SortedDictionary<int, LegendItem>();    // 鼠标跟踪时的信息

        // 缩放历史记录
        private class ZoomProperty {
            /// <summary>
            /// Snapshot of the view taken before each box zoom-in, so ZoomOut can restore both
            /// scroll offsets, the samples per division and each analog channel's Range.
            /// </summary>
            public ZoomProperty() {
                ValueRanges = new Dictionary<int, double>();
            }
            public double LocationX { get; set; }        // X位置
            public double PointRange { get; set; }       // 时标
            /// <summary>
            /// Keyed by analog channel index at the moment of the snapshot; restoring looks up
            /// every current channel in this map.
            /// </summary>
            public Dictionary<int, double> ValueRanges { get; set; }    // 每个通道的量程
            public double LocationY { get; set; }        // Y位置
        }
        /// <summary>
        /// Last in, first out: each ZoomIn pushes the state it replaced and each ZoomOut pops one,
        /// so repeated undo walks back to the view before the first zoom.
        /// </summary>
        private readonly Stack<ZoomProperty> zoomHistory = new Stack<ZoomProperty>();    // 缩放历史记录
        /// <summary>
        /// Value position in pixels of the top of the data area, saved by RefreshArea and
        /// RefreshZoom; every value-to-pixel conversion and both scroll-only refresh paths read it,
        /// so it is only meaningful after a full refresh.
        /// </summary>
        private double lastAreaYMax = 0;             // 上次刷新时的区域最大值

        /// <summary>
        /// Bottom counterpart of lastAreaYMax, saved alongside it.
        /// </summary>
        private double lastAreaYMin = 0;      // 上次刷新时的区域最小值
        /// <summary>
        /// Set while code writes a scroll bar's Value, so the ValueChanged handlers ignore those
        /// writes instead of starting a nested Refresh.
        /// </summary>
        private bool isScrollHang = false;    // 是否挂起滚动条响应
        /// <summary>
        /// Both trace flags are only toggled by their setters and are cleared for the duration of a
        /// Refresh-mode recalculation, then restored.
        /// </summary>
        private bool pointTrace = false;      // 是否开启曲线上采样点定位
        private bool valueTrace = false;      // 是否开启曲线上采样点数值定位
        private bool legendVisiable = false;  // 是否显示通道信息
        /// <summary>
        /// int.MinValue cannot clash with any channel key and sorts first in legends.
        /// </summary>
        private const int TimeLegendIndex = int.MinValue;    //在图例里代表时间的通道序号
        /// <summary>
        /// Added to digital channel indexes when they key legends, so analog channel 3 uses legend
        /// key 3 and digital channel 3 uses 1003.
        /// </summary>
        private const int DigitalChannlIndex = 1000; //用于区分模拟量和开关量的通道序号

        /// <summary>
        /// Indexed by history number; GetValueRange and SelectChannel read it with the indexer for
        /// each history a channel holds, so every such index needs an entry from SetHistoryVisiable
        /// or they throw KeyNotFoundException.
        /// </summary>
        private Dictionary<int, bool> historyVisiable = new Dictionary<int, bool>();    // 各历史数据是否可见
        #endregion

        #region 绘图区内部变量
        /// <summary>
        /// Set by a left press while zooming is enabled; it lets later mouse moves draw the
        /// selection box.
        /// </summary>
        private bool zoomStart = false;      // 开始缩放
        private bool zoomEnable = false;     // 是否开启缩放功能
        /// <summary>
        /// Set once the mouse has moved during a zoom drag; while it is true the scroll handlers
        /// ignore value changes, and EndZoom acts only when it is set.
        /// </summary>
        private bool zoomActive = false;     // 缩放是否已经生效
        /// <summary>
        /// Chosen from the drag direction in Zoom: down-right means zoom in, up-left means undo one
        /// step.
        /// </summary>
        private bool zoomMode = false;       // 缩放模式， true为放大，false为缩小
        private double xZoomRate = 0;        // 横向缩放比例
        private double yZoomRate = 0;        // 纵向缩放比例
        /// <summary>
        /// Sample index of the selection's left edge; RefreshZoom turns it into the new locationX
        /// under the zoomed pointRange.
        /// </summary>
        private double zoomStartPoint = 0;   // 缩放起始点
        /// <summary>
        /// Value position in pixels of the selection's top edge after scaling by yZoomRate;
        /// RefreshZoom makes it the new top of the view.
        /// </summary>
        private double zoomStartValueLocation = 0;     // 缩放起始时量程位置
        private Point zoomStartPosition = new Point(); // 缩放起始点位置(鼠标)
        /// <summary>
        /// Horizontal scroll offset in pixels: the plot's left edge shows data pixel locationX,
        /// which is sample locationX / divWidth * pointRange.
        /// </summary>
        private double locationX = 0;        // 右下角采样点序号
        /// <summary>
        /// Vertical scroll offset in pixels measured down from lastAreaYMax, so the plot's top edge
        /// shows value position lastAreaYMax - locationY.
        /// </summary>
        private double locationY = 0;        // 右下角的数值
        /// <summary>
        /// Exists only while the legend is shown; MoveLegend and the leave handlers depend on that.
        /// </summary>
        private MouseTraceCursorAdorner traceAdorner;             // 跟踪光标
        private MouseClickCursorAdorner clickAdorner;             // 鼠标点击光标
        /// <summary>
        /// Exists only while zooming is enabled; EndZoom reads its Rect as the selection.
        /// </summary>
        private RectangleAdorner rectAdorner;                     // 框选矩形
        private MouseTraceCursorAdorner digitalTraceAdorner;      //开关量跟踪光标
        private MouseClickCursorAdorner digitalClickAdorner;      //开关量点击光标
        private int selectedChannelIndex = 0;                     //当前选中通道
        /// <summary>
        /// One tag per digital channel, matched through Value; Refresh indexes digitalChannels by
        /// each tag's Value, so the two collections must stay in step.
        /// </summary>
        private ObservableCollection<TagItem> tags = new ObservableCollection<TagItem>();     //开关量标签
        /// <summary>
        /// Keyed by analog channel index; only the group methods below touch it.
        /// </summary>
        private Dictionary<int, string> channelGroups = new Dictionary<int, string>();//分组
        #endregion
        #region 图表控制方法
        /// <summary>
        /// 添加模拟通道
        /// </summary>
        /// <param name="index">通道序号</param>
        /// <param name="range">值达到此范围时此刻所有值全占满1格，即量程</param>
        /// <param name="offset">偏移量，此量与原始值相加后再除此量程</param>
        /// <param name="brush">通道颜色</param>
        public void AddAnalogChannel(int index, double range, double offset, System.Windows.Media.Brush brush) {
            // Updating in place keeps the channel's stored samples; only a new index creates an
            // empty ChartChannel.
            if (analogChannels.ContainsKey(index)) { // 如果此通道已经存在则更新通道属性
                analogChannels[index].Index = index;
                analogChannels[index].Range = range;
                analogChannels[index].Offset = offset;
                analogChannels[index].Brush = brush;
            } else {// 否则创建新的通道
                analogChannels[index] = new ChartChannel(index, range, offset, brush, false, 0);
            }
        }
        /// <summary>
        /// 删除模拟通道
        /// </summary>
        /// <param name="index">通道序号</param>
        public void RemoveAnalogChannel(int index) {
            // Unknown indexes are ignored; the channel's legend row, group entry and any scale
            // settings copied from it stay as they are.
            if (analogChannels.ContainsKey(index)) {
                analogChannels.Remove(index);
            }
        }

        /// <summary>
        /// 清空模拟通道
        /// </summary>
        public void ClearAnalogChannel() {
            // Drops the channels together with their data; legend rows keyed to them remain until
            // removed.
            analogChannels.Clear();
        }

        /// <summary>
        /// 清空开关量通道
        /// </summary>
        public void ClearDigitalChannel() {
            // Tags are cleared along with the channels, keeping the tag list in step with the
            // channel map.
            digitalChannels.Clear();
            tags.Clear();
        }

        /// <summary>
        /// 添加开关量通道
        /// </summary>
        /// <param name="index">通道序号</param>
        /// <param name="offset">偏移量，偏移后的值越大，开关量通道比较靠下</param>
        /// <param name="brush">通道颜色</param>
        public void AddDigitalChannel(int index, double range, double offset, System.Windows.Media.Brush brush) {
            // Only the first add for an index creates a tag, so repeated calls update the channel
            // without duplicating its label; on update the tag's brush is left alone and
            // SetDigitalBrush is what recolours it.
            if (digitalChannels.ContainsKey(index))  // 如果此通道已经存在则更新通道属性
            {
                digitalChannels[index].Index = index;
                digitalChannels[index].Range = range;
                digitalChannels[index].Brush = brush;
                digitalChannels[index].Offset = offset;
            } else {// 否则创建新的通道
                digitalChannels[index] = new ChartChannel(index, range, offset, brush, false, 0);
                TagItem item = new TagItem();
                item.Brush = brush;
                item.Value = index;
                tags.Add(item);
            }

        }

        /// <summary>
        /// 删除开关量通道
        /// </summary>
        /// <param name="index">通道序号</param>
        public void RemoveDigitalChannel(int index) {
            if (digitalChannels.ContainsKey(index)) {
                digitalChannels.Remove(index);
                // Removes the first tag whose Value matches; there is at most one, because tags
                // are created only for new indexes.
                for (int i = 0; i < tags.Count; ++i) {
                    if (tags[i].Value.Equals(index)) {
                        tags.Remove(tags[i]);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 设置模拟通道对应数值的量程
        /// </summary>
        /// <param name="index">通道序号</param>
        /// <param name="range">量程</param>
        public void SetAnalogRange(int index, double range) {
            // When the changed channel is the scale channel, scaleRange is updated too so the Y
            // axis labels follow on the next Refresh.
            if (analogChannels.ContainsKey(index))
            {
                analogChannels[index].Range = range;
                if (index == scaleChannelIndex)
                {
                    scaleRange = range;
                }
            }
        }

        /// <summary>
        /// 设置模拟通道对应数值的偏移量
        /// </summary>
        /// <param name="index">通道序号</param>
        /// <param name="offset">偏移量</param>
        public void SetAnalogOffset(int index, double offset) {
            // Keeps scaleOffset in step for the scale channel, just as SetAnalogRange does for the
            // range.
            if (analogChannels.ContainsKey(index))
            {
                analogChannels[index].Offset = offset;
                if (index == scaleChannelIndex)
                {
                    scaleOffset = offset;
                }
            }
        }

        /// <summary>
        /// 设置模拟通道的颜色
        /// </summary>
        /// <param name="index">通道序号</param>
        /// <param name="brush">通道颜色</param>
        public void SetAnalogBrush(int index, System.Windows.Media.Brush brush) {
            if (analogChannels.ContainsKey(index)) {
                analogChannels[index].Brush = brush;
            }
        }

        /// <summary>
        /// 设置模拟通道是否可见
        /// </summary>
        /// <param name="index">通道序号</param>
        /// <param name="visiable">是否可见</param>
        public void SetAnalogVisiable(int index, bool visiable) {
            if (analogChannels.ContainsKey(index)) {
                analogChannels[index].Visiable = visiable;
            }
        }

        /// <summary>
        /// 设置开关量通道的颜色
        /// </summary>
        /// <param name="index">通道序号</param>
        /// <param name="brush">通道颜色</param>
        public void SetDigitalBrush(int index, System.Windows.Media.Brush brush) {
            if (digitalChannels.ContainsKey(index)) {
                digitalChannels[index].Brush = brush;
                // The matching tag gets the same brush, so the label colour follows the trace.
                for (int i = 0; i < tags.Count; ++i) {
                    if (tags[i].Value.Equals(index)) {
                        tags[i].Brush = brush;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 设置开关量通道是否可见
        /// </summary>
        /// <param name="index">通道序号</param>
        /// <param name="visiable">是否可见</param>
        public void SetDigitalVisiable(int index, bool visiable) {
            if (digitalChannels.ContainsKey(index)) {
                digitalChannels[index].Visiable = visiable;
            }
        }

        /// <summary>
        /// 增加通道分组
        /// </summary>
        /// <param name="index">通道编号</param>
        /// <param name="groupName">分组名称</param>
        public void AddAnalogGroup(int index, string groupName) {
            // Adds a new entry or overwrites the group name already stored for this index.
            if (channelGroups.ContainsKey(index)) {
                channelGroups[index] = groupName;
            } else {
                channelGroups.Add(index, groupName);
            }
        }

        /// <summary>
        /// 删除通道分组
        /// </summary>
        /// <param name="index">通道编号</param>
        public void RemoveAnalogGroup(int index) {
            if (channelGroups.ContainsKey(index)) {
                channelGroups.Remove(index);
            }
        }

        public void ClearAnalogGroup() {
            channelGroups.Clear();
        }

        /// <summary>
        /// 添加通道采样点
        /// </summary>
        /// <param name="index">通道序号</param>
        /// <param name="value">采样值</param>
        /// <param name="isAnalog">是否为模拟量</param>
        public void AddPoint(int index, int value, bool isAnalog) {
            // Picks the analog or digital map; a sample for an index missing from that map is
            // dropped silently.
            Dictionary<int, ChartChannel> channels = isAnalog ? analogChannels : digitalChannels;
            if (channels.ContainsKey(index))
            {
                channels[index].AddPoint(value);
            }
        }

        /// <summary>
        /// 增加通道采样点
        /// </summary>
        /// <param name="index">通道序号</param>
        /// <param name="values">采样值</param>
        /// <param name="isAnalog">是否为模拟量</param>
        public void AddPoints(int index, List<int> values, bool isAnalog) {
            Dictionary<int, ChartChannel> channels = isAnalog ? analogChannels : digitalChannels;
            if (channels.ContainsKey(index)) {
                channels[index].AddPoints(values);
            }
        }
        /// <summary>
        /// 删除相应的点
        /// </summary>
        /// <param name="channelIndex">通道序号</param>
        /// <param name="historyIndex">历史数据序号</param>
        /// <param name="isAnalog">是否为模拟量</param>
        public void RemovePoints(int channelIndex, int historyIndex, bool isAnalog = true) {
            Dictionary<int, ChartChannel> channels = isAnalog ? analogChannels : digitalChannels;
            if (channels.ContainsKey(channelIndex)) {
                channels[channelIndex].RemovePoints(historyIndex);
            }
        }

        /// <summary>
        /// Scroll mode recomputes the data extent and scroll bars and clamps the current offsets
        /// into range.
        /// </summary>
        public void Refresh() {
            Refresh(ChartRefreshOperation.Scroll);
        }

        /// <summary>
        /// 绘图区刷新
        /// </summary>
        public void Refresh(ChartRefreshOperation operation) {
            // SetEnableRefresh(false) blocks every operation, including the zoom and resize paths,
            // which then leave the view as it was.
            if (!enableRefresh) {
                return;
            }
            double areaYMax = 0;
            // Local copies; the fields with the same names are updated inside RefreshArea and
            // RefreshZoom, and the scroll cases read them back through this.
            double locationX = 0;
            switch (operation) {
                // Clear and Scroll share the full recalculation: extents, scroll bar ranges and
                // clamped offsets.
                case ChartRefreshOperation.Clear:
                case ChartRefreshOperation.Scroll:  // 滚动
                    RefreshArea(out locationX, out areaYMax);
                    break;
                case ChartRefreshOperation.Refresh:  // 刷新
                    // The trace flags are saved, cleared for the recalculation and restored, so
                    // afterwards they hold the values the caller set.
                    bool backupValueTrace = valueTrace;
                    bool backupPointTrace = pointTrace;
                    valueTrace = false;
                    pointTrace = false;
                    RefreshArea(out locationX, out areaYMax);
                    valueTrace = backupValueTrace;
                    pointTrace = backupPointTrace;
                    break;
                // Zoom places the view from zoomStartPoint and zoomStartValueLocation instead of
                // clamping the old offsets.
                case ChartRefreshOperation.Zoom: // 缩放
                    RefreshZoom(out locationX, out areaYMax);
                    break;
                // Scroll-bar moves reuse the extent from the last full refresh and only shift the
                // window; the scroll bars are not rewritten, because their value is where the new
                // offset came from.
                case ChartRefreshOperation.LocationXChanged:  // 横向位置改变
                    locationX = this.locationX;
                    // The value position at the plot's top edge, rebuilt from the saved extent and
                    // the current vertical offset.
                    areaYMax = lastAreaYMax - this.locationY;
                    break;
                case ChartRefreshOperation.LocationYChanged:  // 纵向位置改变
                    locationX = this.locationX;
                    areaYMax = lastAreaYMax - this.locationY;
                    break;
            }
            // The axes and both plots always receive the same locationX and pointRange, which
            // keeps analog and digital traces aligned in time.
            chartAxisY.Refresh(areaYMax, scaleRange, divHeight, scaleBrush, scaleOffset, false);
            chartAxisX.Refresh(locationX, pointRange * timeInterval, divWidth, Brushes.Black);
            chartAnalog.SetPointProperty(locationX, pointRange, divWidth);
            chartAnalog.SetValueProperty(areaYMax, divHeight);
            chartAnalog.Refresh(analogChannels.Values, historyVisiable);
            //刷新开关量标签和坐标
            areaYMax = digitalChannels.Count * divHeight + 5; //开关量显示区域显示在模拟量之下，上面加5是为了留一定的空隙
            for (int i = 0; i < tags.Count; ++i) {
                tags[i].Visibility = Visibility.Visible;
                // Tag label position is the strip top minus the channel's offset in divisions
                // minus 8 pixels; a channel with Offset 2 and Range 1 in that 3-channel strip
                // gives 74 - 46 - 8 = 20.
                tags[i].Offset = areaYMax - digitalChannels[tags[i].Value].Offset / digitalChannels[tags[i].Value].Range * GetDivHeight() - 8;
            }
            chartDigital.SetPointProperty(locationX, pointRange, divWidth);
            chartDigital.SetValueProperty(areaYMax, divHeight);
            chartDigital.Refresh(digitalChannels.Values, historyVisiable);
        }

        /// <summary>
        /// 滚动、刷新操作时的区域刷新
        /// </summary>
        /// <param name="pointPositionMin">横向起始位置</param>
        /// <param name="valuePositionMax">纵向最大位置</param>
        private void RefreshArea(out double pointPositionMin, out double valuePositionMax) {
            // One pixel is taken off the height, so maxHeight and the vertical scroll range are
            // based on ActualHeight - 1.
            double maxHeight = chartAnalog.ActualHeight - 1;
            double maxWidth = chartAnalog.ActualWidth;
            // 计算相关属性的刻度数
            double valuePositionMax2, valuePositionMin2, pointPositionMax2, pointPositionMin2;
            // Extent in data pixels, already grown to at least the plot size, so the scroll maxima
            // computed below are never negative.
            CaculateAreaSize(analogChannels.Values, divHeight, pointRange, divWidth, maxHeight, maxWidth, out valuePositionMax2, out valuePositionMin2, out pointPositionMax2, out pointPositionMin2);

            // 横向滚动条刷新，位置保持在数据区域内
            hScroll.ViewportSize = maxWidth;
            // Maximum is the overflow that can be scrolled: 1000 samples with divWidth 36 and
            // pointRange 10 make 3600 data pixels, so a 500 pixel plot can scroll 3100.
            hScroll.Maximum = pointPositionMax2 - pointPositionMin2 - maxWidth;
            // Clamping keeps the old offset when it still fits and pulls it back when the data
            // shrank or the plot grew.
            locationX = Math.Max(0, Math.Min(locationX, hScroll.Maximum));
            // isScrollHang brackets the write so OnHScrollValueChanged does not start a nested
            // Refresh.
            isScrollHang = true;
            hScroll.Value = locationX;
            isScrollHang = false;

            pointPositionMin = locationX;

            // 纵向滚动条刷新
            vScroll.ViewportSize = maxHeight;
            // Same overflow rule vertically: values from -12 to 95 with Range 10 and divHeight 23
            // span -46 to 230, which is grown to 400 pixels for a 401 pixel plot, giving Maximum
            // 0.
            vScroll.Maximum = valuePositionMax2 - valuePositionMin2 - maxHeight;
            locationY = Math.Max(0, Math.Min(locationY, vScroll.Maximum));

            // Saved here for the conversion helpers and for later scroll-only refreshes.
            lastAreaYMax = valuePositionMax2;
            lastAreaYMin = valuePositionMin2;

            isScrollHang = true;
            vScroll.Value = locationY;
            isScrollHang = false;

            // The value position shown at the plot's top edge; with locationY 0 it is the data
            // top, 230 in the example above.
            valuePositionMax = valuePositionMax2 - locationY;
        }

        /// <summary>
        /// 缩放操作刷新
        /// </summary>
        /// <param name="pointPositionMin">横向起始位置</param>
        /// <param name="valuePositionMax">纵向最大位置</param>
        private void RefreshZoom(out double pointPositionMin, out double valuePositionMax) {
            double maxHeight = chartAnalog.ActualHeight - 1;
            double maxWidth = chartAnalog.ActualWidth;
            // 计算相关属性的刻度数
            double valuePositionMax2, valuePositionMin2, pointPositionMax2, pointPositionMin2;
            CaculateAreaSize(analogChannels.Values, divHeight, pointRange, divWidth, maxHeight, maxWidth, out valuePositionMax2, out valuePositionMin2, out pointPositionMax2, out pointPositionMin2);

            // 横向滚动条刷新
            hScroll.ViewportSize = maxWidth;
            // pointRange already holds the zoomed value here, so this puts the selection's left
            // edge at the plot's left edge: a box starting at 50 pixels with no scroll, divWidth
            // 36 and pointRange 10 zoomed 5 times gives zoomStartPoint 13.89 and locationX 250.
            locationX = (zoomStartPoint / pointRange) * divWidth;
            // Unlike RefreshArea, the offset is not clamped; the extent is stretched instead so
            // the scroll bar can reach it.
            if (locationX + maxWidth > pointPositionMax2) {
                pointPositionMax2 = locationX + maxWidth;
            }
            hScroll.Maximum = pointPositionMax2 - pointPositionMin2 - maxWidth;
            isScrollHang = true;
            hScroll.Value = locationX;
            isScrollHang = false;

            pointPositionMin = locationX;

            // 纵向滚动条刷新
            vScroll.ViewportSize = maxHeight;
            // Both value bounds grow when needed, so the selection top can sit at the plot top
            // with a full plot height still fitting below it.
            if ((zoomStartValueLocation - (maxHeight - 1)) < valuePositionMin2) {
                valuePositionMin2 = zoomStartValueLocation - (maxHeight - 1);
            }
            if (zoomStartValueLocation > valuePositionMax2) {
                valuePositionMax2 = zoomStartValueLocation;
            }
            vScroll.Maximum = valuePositionMax2 - valuePositionMin2 - maxHeight;
            // Places zoomStartValueLocation exactly at the plot's top edge, so valuePositionMax
            // comes out equal to it.
            locationY = valuePositionMax2 - zoomStartValueLocation;

            lastAreaYMax = valuePositionMax2;
            lastAreaYMin = valuePositionMin2;

            isScrollHang = true;
            vScroll.Value = locationY;
            isScrollHang = false;

            valuePositionMax = valuePositionMax2 - locationY;
        }

        /// <summary>
        /// 清空当前图表数据
        /// </summary>
        public void Clear() {
            // Keeps the channels and their settings and drops only their samples; visibility
            // entries go too, so they must be set again for any history added later.
            foreach (ChartChannel channel in analogChannels.Values) {
                channel.Clear();
            }
            foreach (ChartChannel channel in digitalChannels.Values) {
                channel.Clear();
            }
            historyVisiable.Clear();
            // Also restores the pre-zoom scale, so the emptied chart is not left zoomed.
            ClearZoomHistory();
        }

        /// <summary>
        /// 清空缩放历史
        /// </summary>
        public void ClearZoomHistory()
        {
            // Enumerating a Stack runs from top to bottom, so Last returns the first snapshot
            // pushed, the view before any zoom; restoring it undoes every zoom in one step.
            if (zoomHistory.Count > 0)
            {
                var zp = zoomHistory.Last();
                SetPointRange(zp.PointRange);
                locationX = zp.LocationX;
                // These scroll writes are not wrapped in isScrollHang, so when zoomActive is false
                // each one can run a LocationXChanged or LocationYChanged refresh through the
                // scroll handlers.
                hScroll.Value = locationX;
                foreach (var kv in analogChannels)
                {
                    // Each current analog channel needs an entry in the snapshot; an index added
                    // after the snapshot was taken makes the indexer throw KeyNotFoundException.
                    kv.Value.Range = zp.ValueRanges[kv.Key];
                }
                locationY = zp.LocationY;
                vScroll.Value = locationY;
                SetScaleChannel(scaleChannelIndex);
            }
            // The offsets go back to zero in any case, so the next full Refresh starts at the
            // beginning of the data and its highest values.
            locationX = 0;
            locationY = 0;
            lastAreaYMax = 0;
            lastAreaYMin = 0;
            zoomHistory.Clear();
            zoomActive = false;
            zoomMode = false;
            xZoomRate = 0;
            yZoomRate = 0;
            zoomStartPoint = 0;
            zoomStartValueLocation = 0;
            zoomStartPosition = new Point();
        }
        /// <summary>
        /// Takes effect on the next Refresh; nothing is redrawn here.
        /// </summary>
        public void SetDivHeight(int height) {
            divHeight = height;
        }

        public double GetDivHeight()
        {
            return divHeight;
        }

        public void SetDivWidht(int width) {
            divWidth = width;
        }

        public double GetDivWidth()
        {
            return divWidth;
        }

        /// <summary>
        /// 设置时标
        /// </summary>
        /// <param name="range">采样点个数</param>
        public void SetPointRange(double range) {
            pointRange = range;
        }

        /// <summary>
        /// 获取时标
        /// </summary>
        /// <returns>采样点个数</returns>
        public double GetPointRange() {
            return pointRange;
        }

        /// <summary>
        /// 设置每个采样点的时间
        /// </summary>
        /// <param name="interval">单位：毫秒</param>
        public void SetTimeInterval(double interval) {
            timeInterval = interval;
        }

        /// <summary>
        /// 获取采样间隔
        /// </summary>
        /// <returns>单位：毫秒</returns>
        public double GetTimeInterval() {
            return timeInterval;
        }

        /// <summary>
        /// 设置基准刻度通道
        /// </summary>
        /// <param name="index">通道序号</param>
        public void SetScaleChannel(int index) {
            // Copies the channel's range, offset and brush into the scale fields; later changes to
            // that channel reach the axis only through another call here or the range and offset
            // setters, and unknown indexes leave the scale unchanged.
            if (analogChannels.ContainsKey(index)) {
                this.scaleChannelIndex = index;
                this.scaleRange = analogChannels[index].Range;
                this.scaleOffset = analogChannels[index].Offset;
                this.scaleBrush = analogChannels[index].Brush;
            }
        }

        /// <summary>
        /// 设置采样点定位开关
        /// </summary>
        /// <param name="enable">是否开启</param>
        public void SetPointTrace(bool enable) {
            pointTrace = enable;
        }

        public void SetValueTrace(bool enable) {
            valueTrace = enable;
        }

        /// <summary>
        /// Both click adorners take the same time cursor, so it spans the analog and digital plots;
        /// the value is a plot pixel X and clickAdorner exists only after Loaded.
        /// </summary>
        public void SetT1(double value) {
            clickAdorner.T1 = value;
            digitalClickAdorner.T1 = value;
            CursorChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns a plot pixel X, not a time; GetT1Value converts it.
        /// </summary>
        public double GetT1() {
            return clickAdorner.T1;
        }

        public void SetT2(double value) {
            clickAdorner.T2 = value;
            digitalClickAdorner.T2 = value;
            CursorChanged?.Invoke(this, EventArgs.Empty);
        }

        public double GetT2() {
            return clickAdorner.T2;
        }

        /// <summary>
        /// Rightmost data pixel over analog and digital channels, moved into plot coordinates and
        /// capped at the adorner width: 3600 data pixels, locationX 3300 and a 500 pixel adorner
        /// give 300.
        /// </summary>
        public double GetTMax() {
            double valuePositionMax;
            double valuePositionMin;
            GetPointPositionRange(analogChannels.Values, pointRange, divWidth, out valuePositionMax, out valuePositionMin);

            double valuePositionMax2;
            double valuePositionMin2;
            GetPointPositionRange(digitalChannels.Values, pointRange, divWidth, out valuePositionMax2, out valuePositionMin2);

            double valuePositionMax3 = Math.Max(valuePositionMax, valuePositionMax2);

            return valuePositionMax3 - locationX > clickAdorner.ActualWidth ? clickAdorner.ActualWidth : valuePositionMax3 - locationX;
        }

        /// <summary>
        /// Time cursors are plot pixels, so the left edge is zero.
        /// </summary>
        public double GetTMin() {
            return 0;
        }

        public void SetT1Brush(System.Windows.Media.Brush value) {
            clickAdorner.T1Brush = value;
            digitalClickAdorner.T1Brush = value;
        }

        public System.Windows.Media.Brush GetT1Brush() {
            return clickAdorner.T1Brush;
        }

        public void SetT2Brush(System.Windows.Media.Brush value) {
            clickAdorner.T2Brush = value;
            digitalClickAdorner.T2Brush = value;
        }

        public System.Windows.Media.Brush GetT2Brush() {
            return clickAdorner.T2Brush;
        }

        public void SetTimeCursorVisiable(bool value) {
            clickAdorner.TVisiable = value;
            digitalClickAdorner.TVisiable = value;
        }

        public bool GetTimeCursorVisiable() {
            return clickAdorner.TVisiable;
        }

        /// <summary>
        /// Positions outside the plot height are ignored without raising CursorChanged; only the
        /// analog adorner carries value cursors.
        /// </summary>
        public void SetV1(double value) {
            if (value < 0 || value > chartAnalog.ActualHeight) {
                return;
            }
            clickAdorner.V1 = value;
            CursorChanged?.Invoke(this, EventArgs.Empty);
        }

        public double GetV1() {
            return clickAdorner.V1;
        }

        public void SetV2(double value) {
            if (value < 0 || value > chartAnalog.ActualHeight) {
                return;
            }
            clickAdorner.V2 = value;
            CursorChanged?.Invoke(this, EventArgs.Empty);
        }

        public double GetV2() {
            return clickAdorner.V2;
        }

        /// <summary>
        /// Pixel height of the analog adorner; value cursors run from 0 at the top down to this
        /// value.
        /// </summary>
        public double GetVMax() {
            return clickAdorner.ActualHeight;
        }

        public double GetVMin() {
            return 0;
        }

        public void SetV1Brush(System.Windows.Media.Brush value) {
            clickAdorner.V1Brush = value;
        }

        public System.Windows.Media.Brush GetV1Brush() {
            return clickAdorner.V1Brush;
        }

        public void SetV2Brush(System.Windows.Media.Brush value) {
            clickAdorner.V2Brush = value;
        }

        public System.Windows.Media.Brush GetV2Brush() {
            return clickAdorner.V2Brush;
        }

        public void SetValueCursorVisiable(bool value) {
            clickAdorner.VVisiable = value;
        }

        public bool GetValueCursorVisiable() {
            return clickAdorner.VVisiable;
        }

        /// <summary>
        /// 获取光标实际时间
        /// </summary>
        public double GetT1Value() {
            // Pixel to time: T1 at 72 pixels with no scroll, divWidth 36, pointRange 10 and
            // interval 1 gives 72 / 36 * 10 * 1 = 20, in the units of timeInterval.
            return (GetT1() + locationX) / divWidth * pointRange * timeInterval;
        }

        public double GetT2Value() {
            return (GetT2() + locationX) / divWidth * pointRange * timeInterval;
        }

        /// <summary>
        /// Unknown channels read as 0.
        /// </summary>
        public double GetV1Value(int index) {
            if (!analogChannels.ContainsKey(index)) {
                return 0;
            }
            // Same mapping as GetY: pixels below the view top become a value position, scaled by
            // the channel's Range and shifted back by its Offset; lastAreaYMax 230, locationY 0,
            // V1 115, Range 10, divHeight 23 and Offset 0 give 50.
            return (lastAreaYMax - locationY - clickAdorner.V1) * analogChannels[index].Range / GetDivHeight() - analogChannels[index].Offset;
        }

        public double GetV2Value(int index) {
            if (!analogChannels.ContainsKey(index)) {
                return 0;
            }
            return (lastAreaYMax - locationY - clickAdorner.V2) * analogChannels[index].Range / GetDivHeight() - analogChannels[index].Offset;
        }

        /// <summary>
        /// 设置缩放开关
        /// </summary>
        /// <param name="enable">是否开启</param>
        public void SetZoomEnable(bool enable) {
            // Enabling creates a new selection adorner; disabling detaches it and nulls the field,
            // and EndZoom tests zoomEnable before it reads rectAdorner.
            zoomEnable = enable;
            if (zoomEnable) {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(chartAnalog);
                rectAdorner = new RectangleAdorner(chartAnalog);
                if (layer != null) {
                    layer.Add(rectAdorner);
                }
            } else {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(chartAnalog);
                if (layer != null && rectAdorner != null) {
                    layer.Remove(rectAdorner);
                    rectAdorner = null;
                }
            }
        }
        /// <summary>
        /// 获取采样数目
        /// </summary>
        public int GetSize() {
            // Sums what each channel's GetSize reports over both maps.
            int size = 0;
            foreach (ChartChannel channel in analogChannels.Values) {
                size += channel.GetSize();
            }
            foreach (ChartChannel channel in digitalChannels.Values) {
                size += channel.GetSize();
            }
            return size;
        }
        /// <summary>
        /// 设置某个历史数据是否可见
        /// </summary>
        /// <param name="historyIndex">历史数据序号</param>
        /// <param name="visiable">是否可见</param>
        public void SetHistoryVisiable(int historyIndex, bool visiable) {
            historyVisiable[historyIndex] = visiable;
        }
        /// <summary>
        /// 移除相应的历史数据并更新可见属性
        /// </summary>
        /// <param name="index">历史数据序号</param>
        public void RemoveHistoryVisiable(int index) {
            if (historyVisiable.ContainsKey(index)) {
                // Shifts later entries down one slot and drops the highest key, which relies on
                // keys running 0..Count-1: with keys 0 to 3 and index 1, slots 1 and 2 take the
                // values from 2 and 3 and key 3 is removed.
                for (int i = index; i < historyVisiable.Count - 1; ++i) {
                    historyVisiable[i] = historyVisiable[i + 1];
                }
                //移动后的最后两个之前有两个是一样的
                historyVisiable.Remove(historyVisiable.Count - 1);
            }
        }
        /// <summary>
        /// 获取保存的历史数据数，及面板可选择的历史数据数
        /// </summary>
        public int GetHistoryCount() {
            // Largest history count over all channels, since channels can hold different numbers
            // of histories.
            int historyCount = 0;
            foreach (ChartChannel channel in analogChannels.Values) {
                historyCount = Math.Max(channel.HistoryCount, historyCount);
            }
            foreach (ChartChannel channel in digitalChannels.Values) {
                historyCount = Math.Max(channel.HistoryCount, historyCount);
            }
            return historyCount;
        }
        /// <summary>
        /// 获取模拟量数据
        /// </summary>
        public ReadOnlyDictionary<int, ChartChannel> GetAnalogChannels() {
            // Wraps the live map instead of copying it: callers see later channel additions and
            // can still change the ChartChannel objects; only the map itself is read-only.
            return new ReadOnlyDictionary<int, ChartChannel>(analogChannels);
        }
        /// <summary>
        /// 获取某个通道某次历史的数据
        /// </summary>
        /// <param name="channelIndex">通道序号</param>
        /// <param name="historyIndex">历史数据序号</param>
        public List<int> GetAnalogData(int channelIndex, int historyIndex) {
            if (!analogChannels.ContainsKey(channelIndex)) {
                // Unknown channels throw here, unlike the value cursor getters, which return 0.
                throw new ArgumentOutOfRangeException("channelIndex");
            }
            return analogChannels[channelIndex].GetHistory(historyIndex);
        }
        /// <summary>
        /// 获取通道的量程
        /// </summary>
        /// <param name="channelIndex">通道序号</param>
        public double GetAnalogRange(int channelIndex) {
            if (!analogChannels.ContainsKey(channelIndex)) {
                throw new ArgumentOutOfRangeException("channelIndex");
            }
            return analogChannels[channelIndex].Range;
        }
        /// <summary>
        /// 获取通道的偏移量
        /// </summary>
        /// <param name="channelIndex">通道序号</param>
        public double GetAnalogOffset(int channelIndex) {
            if (!analogChannels.ContainsKey(channelIndex)) {
                throw new ArgumentOutOfRangeException("channelIndex");
            }
            return analogChannels[channelIndex].Offset;
        }
        /// <summary>
        /// 获取开关量数据
        /// </summary>
        /// <param name="channelIndex">通道序号</param>
        /// <param name="historyIndex">历史数据序号</param>
        public List<int> GetDigitalData(int channelIndex, int historyIndex) {
            if (!digitalChannels.ContainsKey(channelIndex)) {
                throw new ArgumentOutOfRangeException("channelIndex");
            }
            return digitalChannels[channelIndex].GetHistory(historyIndex);
        }

        public void SetEnableRefresh(bool enable) {
            enableRefresh = enable;
        }

        /// <summary>
        /// 使用于当前区域，能显示所有数据
        /// </summary>
        public void FitX() {
            // Only analog channels decide the fit; digital data longer than that still needs
            // scrolling.
            double valuePositionMax;
            double valuePositionMin;
            GetPointPositionRange(analogChannels.Values, pointRange, divWidth, out valuePositionMax, out valuePositionMin);
            // With no analog data both bounds are 0 and the scale is left alone.
            if (valuePositionMax <= valuePositionMin) {
                return;
            }
            // rate is data width over plot width: 3600 data pixels in a 500 pixel plot give 7.2,
            // so pointRange 10 becomes 72 and the 1000 samples fill 500 pixels; Ceiling can leave
            // the data slightly narrower than the plot, and nothing changes on screen until a
            // Refresh.
            double rate = (valuePositionMax - valuePositionMin) / chartAnalog.ActualWidth;
            pointRange = Math.Ceiling(pointRange * rate);
        }
        /// <summary>
        /// 设置图例是否可见
        /// </summary>
        /// <param name="visiable">是否可见</param>
        public void SetLegendVisiable(bool visiable) {
            // Showing creates new trace adorners for both plots and gives the analog one a copy of
            // the current legend rows; the digital one is created with SetItemVisialble(false) and
            // gets no items.
            this.legendVisiable = visiable;
            if (legendVisiable) {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(chartAnalog);
                traceAdorner = new MouseTraceCursorAdorner(chartAnalog);
                traceAdorner.SetDataTemplate(TryFindResource("LegendTemplate") as DataTemplate);
                traceAdorner.SetItemsSource(new ObservableCollection<LegendItem>(legends.Values));
                if (layer != null) {
                    layer.Add(traceAdorner);
                }
                //添加开关量跟踪器
                layer = AdornerLayer.GetAdornerLayer(chartDigital);
                digitalTraceAdorner = new MouseTraceCursorAdorner(chartDigital);
                digitalTraceAdorner.SetItemVisialble(false);
                if (layer != null)
                {
                    layer.Add(digitalTraceAdorner);
                }
            } else {
                // Hiding detaches both adorners; MoveLegend checks legendVisiable first, so it
                // does not touch them while the legend is hidden.
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(chartAnalog);
                if (layer != null && traceAdorner != null) {
                    layer.Remove(traceAdorner);
                    traceAdorner = null;
                }
                layer = AdornerLayer.GetAdornerLayer(chartDigital);
                if (layer != null && digitalTraceAdorner != null) {
                    layer.Remove(digitalTraceAdorner);
                }
            }
        }
        /// <summary>
        /// 获取图例是否显示
        /// </summary>
        public bool GetLegendVisiable() {
            return legendVisiable;
        }
        /// <summary>
        /// 添加图例
        /// </summary>
        /// <param name="index">通道序号</param>
        /// <param name="name">图例名称</param>
        public void AddLegend(int index, string name, bool isAnalog = true)
        {
            // The analog and digital branches differ only in the key shift and in which map
            // supplies the brush.
            if (isAnalog)
            {
                if (legends.ContainsKey(index))
                {
                    // Existing rows are edited in place and reach the bound adorner through
                    // property change notification; the channel must already exist, or the brush
                    // lookup throws KeyNotFoundException.
                    legends[index].Name = name;
                    legends[index].Brush = analogChannels[index].Brush;
                }
                else
                {
                    // The time row is created together with the first channel row, so it exists
                    // whenever any channel row does, until it is removed or the legends are
                    // cleared.
                    if (!legends.ContainsKey(TimeLegendIndex))
                    {
                        legends.Add(TimeLegendIndex, new LegendItem(TimeLegendIndex, "时间[ms]"));
                    }
                    legends.Add(index, new LegendItem(index, name));
                    // A new collection is passed because the adorner holds a copy made from
                    // legends.Values, which would not contain the new row otherwise.
                    traceAdorner?.SetItemsSource(new ObservableCollection<LegendItem>(legends.Values));
                }
            }
            else
            {
                // Moves into the digital key range, so digital channel 2 uses legend key 1002.
                index += DigitalChannlIndex;
                if (legends.ContainsKey(index))
                {
                    legends[index].Name = name;
                    // Undoes the shift to find the channel in the digital map.
                    legends[index].Brush = digitalChannels[index - DigitalChannlIndex].Brush;
                }
                else
                {
                    if (!legends.ContainsKey(TimeLegendIndex))
                    {
                        legends.Add(TimeLegendIndex, new LegendItem(TimeLegendIndex, "时间[ms]"));
                    }
                    legends.Add(index, new LegendItem(index, name));
                    traceAdorner?.SetItemsSource(new ObservableCollection<LegendItem>(legends.Values));
                }
            }
        }
        /// <summary>
        /// 删除相应的图例
        /// </summary>
        /// <param name="index">通道序号</param>
        public void RemoveLegend(int index, bool isAnalog = true) {
            // Same shift as AddLegend, so digital rows are found by their shifted key.
            if (!isAnalog)
            {
                index += DigitalChannlIndex;
            }
            if (legends.ContainsKey(index)) {
                legends.Remove(index);
                traceAdorner?.SetItemsSource(new ObservableCollection<LegendItem>(legends.Values));
            }
        }

        public void ClearLegends() {
            // The trace adorner keeps the rows it was last given until AddLegend, RemoveLegend or
            // SetLegendVisiable(true) passes a new collection.
            legends.Clear();
        }

        public void SetSelectedChannelIndex(int index) {
            selectedChannelIndex = index;
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public int GetSelectedChannelIndex() {
            return selectedChannelIndex;
        }
        #endregion

        private void OnSizeChanged(object sender, SizeChangedEventArgs e) {
            // A full Refresh re-derives the scroll ranges for the new plot size; CursorChanged
            // lets listeners reread cursor values, because T and V positions are plot pixels.
            Refresh(ChartRefreshOperation.Refresh);
            CursorChanged?.Invoke(this, EventArgs.Empty);
        }

        #region 鼠标事件处理
        /// <summary>
        /// Cursor placement, zoom start and curve hit-testing all run from the same point on each
        /// press.
        /// </summary>
        private void OnMouseDown(object sender, MouseButtonEventArgs e) {
            Point position = e.GetPosition(chartAnalog);
            CursorMove(e.ChangedButton, position);
            BeginZoom(e.ChangedButton, position);
            SelectChannel(position);
        }

        /// <summary>
        /// Selects the first visible analog curve passing within 5 pixels of the click; a miss
        /// keeps the previous selection and raises no event.
        /// </summary>
        private void SelectChannel(Point point) {
            // Sample index under the click, possibly fractional: (point.X + locationX) / divWidth
            // * pointRange.
            double posX = GetX(point.X);
            foreach (var channel in analogChannels.Values)
            {
                for (int i = 0; i < channel.HistoryCount; ++i)
                {
                    // Visibility is read with the indexer, so every history index needs an entry
                    // before clicks reach this point.
                    if (historyVisiable[i])
                    {
                        var history = channel.GetHistory(i);
                        double posY2 = 0;
                        // A sample must exist on both sides of posX; clicks at or past a history's
                        // last sample skip that history.
                        if (history.Count - 1 > posX)
                        {
                            int lowerValue = (int)Math.Floor(posX);
                            int upperValue = (int)Math.Ceiling(posX);
                            // Whole sample indexes are read directly; otherwise the value is
                            // interpolated between the two neighbours, so posX 4.25 between 10 and
                            // 30 gives 15.
                            if (lowerValue == upperValue) {
                                posY2 = history[lowerValue];
                            } else {
                                int middleValue = history[lowerValue];
                                posY2 = (history[upperValue] - middleValue) / (upperValue - lowerValue) * (posX - lowerValue) + middleValue;
                            }
                            // A curve counts as hit within 5 pixels vertically; the first match in
                            // channel and then history order wins and ends the search.
                            if (Math.Abs(point.Y - GetYCoordinate(channel.Index, posY2)) < 5)
                            {
                                SetSelectedChannelIndex(channel.Index);
                                return;
                            }
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// 坐标转换
        /// </summary>
        /// <param name="coordinate">横坐标</param>
        private double GetX(double coordinate) {
            // Plot pixel to sample index, the inverse of GetXCoordinate: 72 pixels with no scroll,
            // divWidth 36 and pointRange 10 give sample 20.
            return (coordinate + locationX) / divWidth * pointRange;
        }

        /// <summary>
        /// 坐标转换
        /// </summary>
        /// <param name="x">采样点序号</param>
        private double GetXCoordinate(int x) {
            // Sample index to plot pixel: sample 20 maps back to 72 under the same settings.
            return x / pointRange * divWidth - locationX;
        }

        /// <summary>
        /// 坐标转换
        /// </summary>
        /// <param name="coordinate">纵坐标</param>
        private double GetY(int index, double coordinate) {
            if (!analogChannels.ContainsKey(index)) {
                return 0;
            }
            // Plot pixel to channel value, the same formula as GetV1Value; unknown channels give
            // 0.
            return (lastAreaYMax - locationY - coordinate) * analogChannels[index].Range / GetDivHeight() - analogChannels[index].Offset;
        }

        /// <summary>
        /// 坐标转换
        /// </summary>
        /// <param name="y">数值</param>
        private double GetYCoordinate(int index, double y) {
            if (!analogChannels.ContainsKey(index)) {
                return 0;
            }
            // Channel value to plot pixel, the inverse of GetY: value 50 with Offset 0, Range 10,
            // divHeight 23, lastAreaYMax 230 and locationY 0 lands at pixel 115.
            return lastAreaYMax - (y + analogChannels[index].Offset) / analogChannels[index].Range * GetDivHeight() - locationY;
        }

        private void OnDigitalMouseDown(object sender, MouseButtonEventArgs e) {
            Point position = e.GetPosition(chartAnalog);
            // Only presses with no modifier move cursors here, so the Ctrl value-cursor branch of
            // CursorMove is never taken from the digital plot, and no zoom or selection starts.
            if (Keyboard.Modifiers == ModifierKeys.None)
            {
                CursorMove(e.ChangedButton, position);
            }
        }

        /// <summary>
        /// Only the left button can finish a zoom; EndZoom ignores other buttons.
        /// </summary>
        private void OnMouseUp(object sender, MouseButtonEventArgs e) {
            EndZoom(e.ChangedButton);
        }

        private void OnMouseLeave(object sender, MouseEventArgs e) {
            // Leaving the analog plot finishes a pending zoom as if the left button were released.
            EndZoom(MouseButton.Left);
            // Both trace adorners are created together when the legend is shown, so a null
            // traceAdorner means there is nothing to hide.
            if (traceAdorner == null) {
                return;
            }
            traceAdorner.Visibility = System.Windows.Visibility.Hidden;
            if (digitalTraceAdorner == null)
            {
                return;
            }
            digitalTraceAdorner.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Hides the trackers the same way as leaving the analog plot, but leaves any zoom drag
        /// alone.
        /// </summary>
        private void OnDigitalMouseLeave(object sender, MouseEventArgs e)
        {
            if (traceAdorner == null)
            {
                return;
            }
            traceAdorner.Visibility = Visibility.Hidden;
            if (digitalTraceAdorner == null)
            {
                return;
            }
            digitalTraceAdorner.Visibility = Visibility.Hidden;
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e) {
            // Double-click undoes one zoom step, or only clears zoomActive when the history is
            // empty.
            ZoomOut();
        }

        private void OnMouseMove(object sender, MouseEventArgs e) {
            Point position = e.GetPosition(chartAnalog);
            // A left drag moves T1 (or V1 with LeftCtrl) and grows the zoom box together; a right
            // drag moves T2 or V2; the legend follows the mouse whether or not a button is held.
            if (e.LeftButton == MouseButtonState.Pressed) {
                CursorMove(MouseButton.Left, position);
                MoveZoom(position);
                
            } else if (e.RightButton == MouseButtonState.Pressed) {
                CursorMove(MouseButton.Right, position);
            }
            
            MoveLegend(position);
        }

        private void OnDigitalMouseMove(object sender, MouseEventArgs e)
        {
            Point position = e.GetPosition(chartDigital);
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // As on mouse down, any modifier blocks cursor dragging on the digital plot.
                if (Keyboard.Modifiers == ModifierKeys.None)
                {
                    CursorMove(MouseButton.Left, position);
                }
            }
            else if (e.RightButton == MouseButtonState.Pressed)
            {
                if (Keyboard.Modifiers == ModifierKeys.None)
                {
                    CursorMove(MouseButton.Right, position);
                }
            }
            MoveLegend(position);
        }

        /// <summary>
        /// Updates the legend's position and row values for the mouse X; both plots call it, so
        /// both crosshairs move together.
        /// </summary>
        private void MoveLegend(Point point)
        {
            //移动图例信息框
            if (!legendVisiable)
            {
                return;
            }
            double valuePositionMax, valuePositionMin, valuePositionMax2, valuePositionMin2;
            GetPointPositionRange(analogChannels.Values, pointRange, divWidth, out valuePositionMax, out valuePositionMin);
            GetPointPositionRange(digitalChannels.Values, pointRange, divWidth, out valuePositionMax2, out valuePositionMin2);
            double valuePositionMax3 = Math.Max(valuePositionMax, valuePositionMax2);
            // Past the widest data the legend keeps its last position and values instead of
            // reading beyond the samples.
            if (point.X + locationX > valuePositionMax3) {
                return;
            }

            // Nearest whole sample: 100 pixels with no scroll, divWidth 36 and pointRange 10 give
            // 27.78, rounded to 28.
            int pointPosition = (int)Math.Round((point.X + locationX) / divWidth * pointRange);
            traceAdorner.Visibility = Visibility.Visible;
            traceAdorner.CurrentPosition = point;
            digitalTraceAdorner.Visibility = Visibility.Visible;
            digitalTraceAdorner.CurrentPosition = point;
            int historyIndex = 0;
            // Values come from the first visible history in the dictionary's enumeration order;
            // with none visible, history 0 is used.
            foreach (var kv in historyVisiable)
            {
                if (kv.Value)
                {
                    historyIndex = kv.Key;
                    break;
                }
            }
            //遍历曲线刷新图例信息
            if (legends.ContainsKey(TimeLegendIndex))
            {
                // The time row shows sample index times interval, so 28 with interval 1 shows 28.
                legends[TimeLegendIndex].Value = pointPosition * timeInterval;
            }
            foreach (var channel in analogChannels.Values) {
                if (legends.ContainsKey(channel.Index)) {
                    LegendItem legend = legends[channel.Index];
                    var history = channel.GetHistory(historyIndex);
                    // Channels shorter than the mouse position show 0 rather than nothing; the
                    // brush is refreshed either way so the row follows SetAnalogBrush.
                    if (history.Count > pointPosition)
                    {
                        legend.Brush = channel.Brush;
                        legend.Value = history[pointPosition];
                    }
                    else
                    {
                        legend.Brush = channel.Brush;
                        legend.Value = 0;
                    }
                }
            }
            //遍历开关量曲线然后刷新图例信息
            foreach (var channel in digitalChannels.Values)
            {
                // Digital rows are looked up by the shifted key used in AddLegend.
                if (legends.ContainsKey(channel.Index+ DigitalChannlIndex))
                {
                    LegendItem legend = legends[channel.Index+ DigitalChannlIndex];
                    var history = channel.GetHistory(historyIndex);
                    if (history.Count > pointPosition)
                    {
                        legend.Brush = channel.Brush;
                        legend.Value = history[pointPosition];
                    }
                    else
                    {
                        legend.Brush = channel.Brush;
                        legend.Value = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 处理光标位置变化
        /// </summary>
        /// <param name="button">鼠标按键</param>
        /// <param name="position">鼠标位置</param>
        private void CursorMove(MouseButton button, Point position) {
            // LeftCtrl switches both buttons from time cursors to value cursors; each kind moves
            // only while its adorner lines are visible.
            if (button == MouseButton.Left) {
                if (Keyboard.IsKeyDown(Key.LeftCtrl)) {
                    if (clickAdorner.VVisiable) {
                        SetV1(position.Y);
                    }
                } else if (clickAdorner.TVisiable) {
                    double valuePositionMax, valuePositionMin, valuePositionMax2, valuePositionMin2;
                    GetPointPositionRange(analogChannels.Values, pointRange, divWidth, out valuePositionMax, out valuePositionMin);
                    GetPointPositionRange(digitalChannels.Values, pointRange, divWidth, out valuePositionMax2, out valuePositionMin2);
                    double valuePositionMax3 = Math.Max(valuePositionMax, valuePositionMax2);
                    // A time cursor cannot be placed right of the last sample of every channel;
                    // the press or drag is ignored there.
                    if (position.X + locationX > valuePositionMax3) {
                        return;
                    }
                    SetT1(position.X);
                }
            } else if (button == MouseButton.Right) {
                if (Keyboard.IsKeyDown(Key.LeftCtrl)) {
                    if (clickAdorner.VVisiable) {
                        SetV2(position.Y);
                    }
                } else if (clickAdorner.TVisiable) {
                    double valuePositionMax, valuePositionMin, valuePositionMax2, valuePositionMin2;
                    GetPointPositionRange(analogChannels.Values, pointRange, divWidth, out valuePositionMax, out valuePositionMin);
                    GetPointPositionRange(digitalChannels.Values, pointRange, divWidth, out valuePositionMax2, out valuePositionMin2);
                    double valuePositionMax3 = Math.Max(valuePositionMax, valuePositionMax2);
                    if (position.X + locationX > valuePositionMax3) {
                        return;
                    }
                    SetT2(position.X);
                }
            }
        }

        /// <summary>
        /// 设置开始缩放
        /// </summary>
        /// <param name="button">鼠标按键</param>
        /// <param name="position">鼠标位置</param>
        private void BeginZoom(MouseButton button, Point position) {
            // Only the left button starts a box, and only while zooming is enabled.
            if (zoomEnable && button == MouseButton.Left) {
                zoomStartPosition = position;
                zoomStart = true;
            }
        }

        /// <summary>
        /// 设置缩放动作
        /// </summary>
        /// <param name="position">鼠标位置</param>
        private void MoveZoom(Point position) {
            if (zoomEnable && zoomStart) {
                Zoom(zoomStartPosition, position);
                // Marks the zoom as live once the drag has moved, which also keeps the scroll
                // handlers idle until it ends.
                zoomActive = true;
            }
        }

        /// <summary>
        /// 设置结束缩放
        /// </summary>
        /// <param name="button">鼠标按键</param>
        private void EndZoom(MouseButton button) {
            // A press without movement never sets zoomActive, so a plain click ends here without
            // zooming.
            if (zoomEnable && zoomActive && button == MouseButton.Left) {
                if (zoomMode) {
                    // The box is compared with the whole plot to get the zoom rates.
                    ZoomIn(rectAdorner.Rect, new Rect(0, 0, chartAnalog.ActualWidth, chartAnalog.ActualHeight));
                } else {
                    ZoomOut();
                }
                // The box is cleared after either direction.
                rectAdorner.Rect = new Rect(0, 0, 0, 0);
                zoomStart = false;
            }
        }

        /// <summary>
        /// 缩小
        /// </summary>
        private void ZoomOut() {
            // An empty history leaves the view alone; zoomActive is cleared in every case so the
            // scroll bars respond again.
            if (zoomHistory.Count > 0) {
                ZoomProperty zp = zoomHistory.Pop();
                SetPointRange(zp.PointRange);
                locationX = zp.LocationX;
                // Scroll writes happen inside isScrollHang so they do not refresh on their own;
                // the full Refresh below clamps them into range.
                isScrollHang = true;
                hScroll.Value = locationX;
                foreach (var kv in analogChannels) {
                    // Every current analog channel needs a snapshot entry, or the lookup throws
                    // KeyNotFoundException.
                    kv.Value.Range = zp.ValueRanges[kv.Key];
                }
                locationY = zp.LocationY;
                vScroll.Value = locationY;
                isScrollHang = false;
                // Copies the restored Range of the scale channel so the Y axis labels match.
                SetScaleChannel(scaleChannelIndex);
                Refresh(ChartRefreshOperation.Refresh);
                ZoomChanged?.Invoke(this, EventArgs.Empty);
            }
            zoomActive = false;
        }

        /// <summary>
        /// 放大到框选区域
        /// </summary>
        /// <param name="selection">框选区域</param>
        /// <param name="plot">绘图区域</param>
        private void ZoomIn(Rect selection, Rect plot) {
            // Cleared first so the scroll handlers respond again even when the box is empty and
            // the method returns early.
            zoomActive = false;
            if (selection.Width <= 0 || selection.Height <= 0) {
                return;
            }
            // The current view is saved before any scale changes so ZoomOut can bring it back.
            ZoomProperty zp = new ZoomProperty();
            zp.LocationX = locationX;
            zp.LocationY = locationY;
            zp.PointRange = pointRange;
            foreach (var kv in analogChannels) {
                zp.ValueRanges[kv.Key] = kv.Value.Range;
            }
            zoomHistory.Push(zp);

            // Rates are plot size over box size: a 100 by 80 box in a 500 by 400 plot gives 5 in
            // both directions.
            xZoomRate = plot.Width / selection.Width;
            yZoomRate = plot.Height / selection.Height;
            // Computed with the old pointRange and locationX, before SetPointRange changes the
            // scale.
            zoomStartPoint = GetX(selection.Left);
            // 框选区域顶部在新量程下的纵向位置
            zoomStartValueLocation = (lastAreaYMax - locationY - selection.Top) * yZoomRate;
            // A rate of 5 turns 10 samples per division into 2, and dividing each Range by 5 makes
            // every value 5 times taller.
            SetPointRange(pointRange / xZoomRate);
            foreach (var channel in analogChannels.Values) {
                channel.Range /= yZoomRate;
            }
            // The scale fields are refreshed from the scaled Range, then the Zoom refresh places
            // the view on the box.
            SetScaleChannel(scaleChannelIndex);
            Refresh(ChartRefreshOperation.Zoom);
            ZoomChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// 框选缩放区域
        /// </summary>
        /// <param name="start">起始点</param>
        /// <param name="end">结束点</param>
        private void Zoom(Point start, Point end) {
            // Down-right drags draw a zoom-in box and up-left drags draw an undo box; down-left
            // and up-right drags change neither the box nor zoomMode.
            if (end.X - start.X >= 0) {
                if (end.Y >= start.Y) {
                    rectAdorner.Rect = new Rect(start.X, start.Y, end.X - start.X, end.Y - start.Y);
                    zoomMode = true;
                    return;
                }
            } else if (end.Y <= start.Y) {
                rectAdorner.Rect = new Rect(end.X, end.Y, start.X - end.X, start.Y - end.Y);
                zoomMode = false;
                return;
            }
        }
        #endregion

        #region 横、纵向滚动条改变事件处理
        private void OnHScrollValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            // Only user scrolling acts: code-driven writes set isScrollHang, and scrolling is
            // frozen while a zoom drag is live.
            if (!isScrollHang && !zoomActive) {
                locationX = e.NewValue;
                Refresh(ChartRefreshOperation.LocationXChanged);
            }
        }

        private void OnVScrollValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            if (!isScrollHang && !zoomActive) {
                locationY = e.NewValue;
                Refresh(ChartRefreshOperation.LocationYChanged);
            }
        }
        #endregion
        /// <summary>
        /// 鼠标滚轮事件处理
        /// </summary>
        private void MouseWheelHandler(object sender, MouseWheelEventArgs e) {
            // The plain wheel scrolls values, Shift scrolls time, and the other modifier
            // combinations do nothing.
            switch (Keyboard.Modifiers) {
                case ModifierKeys.None:
                    VScroll(e.Delta);
                    break;
                case ModifierKeys.Shift:
                    HScroll(e.Delta);
                    break;
                case ModifierKeys.Alt:

                case ModifierKeys.Control:

                case ModifierKeys.Alt | ModifierKeys.Control:

                case ModifierKeys.Alt | ModifierKeys.Shift:

                case ModifierKeys.Control | ModifierKeys.Shift:
                    break;
            }
        }

        private void VScroll(int delta) {
            double scrollValue = vScroll.Value;
            // Integer division counts whole notches: one upward notch (delta 120) lowers the value
            // bar by 100 pixels, which brings higher values into view; the clamped write then
            // redraws through OnVScrollValueChanged.
            scrollValue = delta / Mouse.MouseWheelDeltaForOneLine * -100 + scrollValue;
            if (scrollValue > vScroll.Maximum) {
                scrollValue = vScroll.Maximum;
            } else if (scrollValue < vScroll.Minimum) {
                scrollValue = vScroll.Minimum;
            }
            vScroll.Value = scrollValue;
        }

        private void HScroll(int delta) {
            double scrollValue = hScroll.Value;
            // Same step horizontally with the sign kept, so delta 120 moves 100 pixels toward
            // later samples.
            scrollValue = delta / Mouse.MouseWheelDeltaForOneLine * 100 + scrollValue;
            if (scrollValue > hScroll.Maximum) {
                scrollValue = hScroll.Maximum;
            } else if (scrollValue < hScroll.Minimum) {
                scrollValue = hScroll.Minimum;
            }
            hScroll.Value = scrollValue;
        }

        #region 获取通道的上限和下限
        /// <summary>
        /// 获取通道的上限和下限
        /// </summary>
        /// <param name="channel">通道</param>
        /// <param name="max">上限</param>
        /// <param name="min">下限</param>
        private void GetValueRange(ChartChannel channel, out double max, out double min) {
            // Starts from the opposite extremes so the first visible value replaces both bounds.
            min = double.MaxValue;
            max = double.MinValue;
            for (int j = 0; j < channel.HistoryCount; j++) {
                // Only visible histories count, and every history index the channel holds needs a
                // visibility entry.
                if (historyVisiable[j]) {
                    foreach (var value in channel.GetHistory(j)) {
                        min = Math.Min(value, min);
                        max = Math.Max(value, max);
                    }
                }
            }
            // With no visible values, max stays below min and both become 0.
            if (max < min) {
                min = 0;
                max = 0;
            }
        }

        /// <summary>
        /// 获取某通道的纵坐标范围
        /// </summary>
        /// <param name="channel">通道</param>
        /// <param name="divHeight">分格高度</param>
        /// <param name="max">上限</param>
        /// <param name="min">下限</param>
        private void GetValuePositionRange(ChartChannel channel, double divHeight, out double max, out double min) {
            double valueMax;
            double valueMin;
            GetValueRange(channel, out valueMax, out valueMin);
            // Rounded outward to whole divisions: values -12 to 95 with Offset 0, Range 10 and
            // divHeight 23 give -46 and 230; Range must be non-zero for a finite result.
            min = Math.Floor((valueMin + channel.Offset) / channel.Range) * divHeight;
            max = Math.Ceiling((valueMax + channel.Offset) / channel.Range) * divHeight;
        }

        /// <summary>
        /// 获取全部通道的纵坐标范围
        /// </summary>
        /// <param name="channels">通道</param>
        /// <param name="divHeight">分格高度</param>
        /// <param name="valuePositionMax">上限</param>
        /// <param name="valuePositionMin">下限</param>
        private void GetValuePositionRange(IEnumerable<ChartChannel> channels, double divHeight, out double valuePositionMax, out double valuePositionMin) {
            double min = double.MaxValue;
            double max = double.MinValue;
            // The overall bounds are the union over all channels; with no channels, min stays
            // above max and both are reset to 0.
            foreach (ChartChannel channel in channels) {
                double vpmax, vpmin;
                GetValuePositionRange(channel, divHeight, out vpmax, out vpmin);
                min = Math.Min(vpmin, min);
                max = Math.Max(vpmax, max);
            }
            valuePositionMin = min;
            valuePositionMax = max;
            if (min > max) {
                valuePositionMax = 0;
                valuePositionMin = 0;
            }
        }

        /// <summary>
        /// 计算数据区域的大小（像素），不小于绘图区
        /// </summary>
        /// <param name="maxHeight">绘图区高度</param>
        /// <param name="maxWidth">绘图区宽度</param>
        private void CaculateAreaSize(IEnumerable<ChartChannel> channels, double divHeight, double pointRange, double divWidth, double maxHeight, double maxWidth, out double valuePositionMax, out double valuePositionMin, out double pointPositionMax, out double pointPositionMin) {
            // The area is never smaller than the plot: a short value span grows downward from its
            // top and a short time span grows rightward from zero, so the top and left of the data
            // stay anchored.
            GetValuePositionRange(channels, divHeight, out valuePositionMax, out valuePositionMin);
            GetPointPositionRange(channels, pointRange, divWidth, out pointPositionMax, out pointPositionMin);
            if (valuePositionMax - valuePositionMin < maxHeight) {
                valuePositionMin = valuePositionMax - maxHeight;
            }
            if (pointPositionMax - pointPositionMin < maxWidth) {
                pointPositionMax = pointPositionMin + maxWidth;
            }
        }

        /// <summary>
        /// 获取所有通道的时间坐标范围
        /// </summary>
        /// <param name="channels">通道</param>
        /// <param name="pointRange">时标</param>
        /// <param name="divWidth">分格宽度</param>
        /// <param name="pointPositionMax">上限</param>
        /// <param name="pointPositionMin">下限</param>
        private void GetPointPositionRange(IEnumerable<ChartChannel> channels, double pointRange, double divWidth, out double pointPositionMax, out double pointPositionMin) {
            // Time always starts at pixel 0; only the longest history in any channel sets the
            // right end.
            pointPositionMin = 0;
            double max = 0;
            foreach (ChartChannel channel in channels) {
                for (int i = 0; i < channel.HistoryCount; i++) {
                    if (max < channel.GetHistory(i).Count) {
                        max = channel.GetHistory(i).Count;
                    }
                }
            }
            // 1000 samples with divWidth 36 and pointRange 10 end at 3600 pixels.
            pointPositionMax = max * divWidth / pointRange;
        }
        #endregion
    }

    /// <summary>
    /// 开关量通道标签
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class TagItem : INotifyPropertyChanged {
        /// <summary>
        /// Label for one digital trace; Refresh sets Offset and Visibility, and the attribute makes
        /// each setter raise PropertyChanged so the bound tag list moves with them.
        /// </summary>
        public Brush Brush { get; set; }
        public int Value { get; set; }      // 开关量通道序号
        public Visibility Visibility { get; set; }
        public double Offset { get; set; }  // 标签纵向位置
        public event PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// 图例项，鼠标跟踪时显示通道名称和数值
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class LegendItem : INotifyPropertyChanged {
        /// <summary>
        /// Rows start black; AddLegend and MoveLegend later set a channel's brush, so only the time
        /// row stays black.
        /// </summary>
        public LegendItem(int index, string name) {
            Index = index;
            Name = name;
            Brush = Brushes.Black;
        }
        public int Index { get; }
        public string Name { get; set; }
        public Brush Brush { get; set; }
        public double Value { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}

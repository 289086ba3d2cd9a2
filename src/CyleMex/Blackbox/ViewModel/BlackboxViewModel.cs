/*
 * Builds the view model behind a blackbox waveform display and keeps a chart control in step with
 * it. The main constructor copies the recorded data, wraps the sample and trigger settings in
 * their own view models and builds the lists of channel sources. It then fills the analog and
 * digital channel collections, and their CollectionChanged handlers forward each added channel to
 * the chart. Setting AnalogChannel or PointRange reconfigures and refreshes the chart through the
 * On…Changed hooks. The Scroll methods step those selections, and the selected channel's Range,
 * through their option lists, clamping at both ends.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Media;
using PropertyChanged;
using CyleMex.Blackbox.Models;

namespace CyleMex.Blackbox.ViewModel
{
    /// <summary>
    /// The PropertyChanged weaver adds change notification to the auto-properties and, by its
    /// naming convention, calls OnAnalogChannelChanged and OnPointRangeChanged when those
    /// properties change.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class BlackboxViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Channel colours are taken by channel position, so channel i gets channelColors[i] and the
        /// channel counts must stay within these eight entries.
        /// </summary>
        Color[] channelColors = {
                                 Color.FromRgb(231,  76,  60),
                                 Color.FromRgb(142,  68, 173),
                                 Color.FromRgb( 52, 152, 219),
                                 Color.FromRgb( 22, 160, 133),
                                 Color.FromRgb(243, 156,  18),
                                 
                                 Colors.Blue,
                                 Colors.Red,
                                 Colors.Yellow,
                             };

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Leaves Chart and every collection null, so the change hooks and Scroll methods cannot
        /// run on an instance built this way.
        /// </summary>
        public BlackboxViewModel()
        {
        }

        /// <summary>
        /// Unpacks each field of data into the full constructor, so data must be non-null.
        /// </summary>
        public BlackboxViewModel(
            ChartControl chart,
            BlackboxItem data,
            int analogChannelCount,
            IEnumerable<ChannelSource> analogChannels,
            int digitalChannelCount,
            IEnumerable<ChannelSource> digitalChannels)
            : this(
                chart,
                data.DataSet,
                data.Cycle,
                data.DataCoverMode,
                data.DataCoverModeRemark,
                data.TriggerMode,
                data.TriggerModeRemark,
                data.ErrorCode,
                data.Source,
                data.SourceRemark,
                data.Level,
                data.Edge,
                data.EdgeRemark,
                data.Position,
                analogChannelCount,
                analogChannels,
                digitalChannelCount,
                digitalChannels
                )
        {
        }

        public BlackboxViewModel(
            ChartControl chart,
            Int32[][] dataSet,
            Double cycle,
            Int32 dataCoverMode,
            String dataCoverModeRemark,
            Int32 triggerMode,
            String triggerModeRemark,
            Int32 errorCode,
            Int32 source,
            String sourceRemark,
            Int32 level,
            Int32 edge,
            String edgeRemark,
            Int32 position,
            Int32 analogChannelCount,
            IEnumerable<ChannelSource> analogChannels,
            Int32 digitalChannelCount,
            IEnumerable<ChannelSource> digitalChannels)
        {
            if (chart == null)
            {
                throw new ArgumentNullException(nameof(chart));
            }
            if (dataSet == null)
            {
                throw new ArgumentNullException(nameof(dataSet));
            }

            Chart = chart;
            DataSet = dataSet;

            // The SampleCondition view model gets a flag that is true only for trigger mode 2, and
            // TriggerCondition gets one true only for mode 3.
            SampleCondition = new SampleConditionViewModel(
                this,
                cycle,
                dataCoverMode,
                triggerMode,
                errorCode,
                dataCoverModeRemark,
                triggerModeRemark,
                triggerMode == 2,
                position
                );

            TriggerCondition = new TriggerConditionViewModel(
                source,
                level,
                edge,
                triggerMode == 3,
                sourceRemark,
                edgeRemark
                );

            // AnalogChannelSource
            AnalogChannelSources = new ObservableCollection<ChannelSource>(analogChannels);
            // Slot 0 of the source list holds the Null entry, placed ahead of every real source.
            AnalogChannelSources.Insert(0, ChannelSource.Null);

            // AnalogChannel
            AnalogChannels = new ObservableCollection<ChannelViewModel>();
            // The handler is attached before any channel is added, so every channel added below
            // also reaches the chart.
            AnalogChannels.CollectionChanged += AnalogChannnelsChanged;

            // DigitalChannelSource
            DigitalChannelSources = new ObservableCollection<BitChannelSource>();
            DigitalChannelSources.Insert(0, BitChannelSource.Null);
            foreach (ChannelSource channel in digitalChannels)
            {
                int bitCount = 32;

                // The name test ignores case because the name is upper-cased first. A name such as
                // "di1" expands into 16 entries whose last argument runs 1 to 16. Any other name
                // expands into 32 entries whose last argument runs 0 to 31.
                if (channel.Name.ToUpper().Contains("DI") || channel.Name.ToUpper().Contains("DO"))
                {
                    bitCount = 16;

                    for (int bit = 0; bit < bitCount; bit++)
                    {
                        DigitalChannelSources.Add(new BitChannelSource(
                            channel.Number,
                            channel.Name,
                            channel.DigitalBitSupport,
                            channel.NeedObjDicSupport,
                            bit,
                            bit + 1
                            ));
                    }
                }
                else
                {
                    for (int bit = 0; bit < bitCount; bit++)
                    {
                        DigitalChannelSources.Add(new BitChannelSource(
                            channel.Number,
                            channel.Name,
                            channel.DigitalBitSupport,
                            channel.NeedObjDicSupport,
                            bit,
                            bit
                            ));
                    }
                }

            }

            // DigitalChannel
            DigitalChannels = new ObservableCollection<ChannelViewModel>();
            DigitalChannels.CollectionChanged += DigitalChannelsChanged;

            // Refresh is switched off while channels are added and sources assigned, and switched
            // back on just before the single Refresh call below.
            Chart.SetEnableRefresh(false);

            // Using channelColors[i] means a count above eight throws IndexOutOfRangeException.
            for (int i = 0; i < analogChannelCount; i++)
            {

                // Value Scale & Offset
                AnalogChannels.Add(new ChannelViewModel(
                    this,
                    i + 1,
                    true,
                    null,
                    50,
                    0,
                    new SolidColorBrush(channelColors[i]),
                    true
                    ));

            }

            // Each digital channel has a range of 1.6 and is offset in steps of 1.6, so channel 1
            // gets the largest offset and the last channel gets 0. With three channels the offsets
            // are 3.2, 1.6 and 0.
            for (int i = 0; i < digitalChannelCount; i++)
            {
                DigitalChannels.Add(new ChannelViewModel(
                    this,
                    i + 1,
                    true,
                    null,
                    1.6,
                    (digitalChannelCount - i - 1) * 1.6,
                    new SolidColorBrush(channelColors[i]),
                    false
                    ));
            }

            //再赋源，避免刷新
            AnalogChannels[0].Source = AnalogChannelSources[0];

            // Requires analogChannelCount of at least 1. The assignment fires
            // OnAnalogChannelChanged, which calls Chart.SetScaleChannel with index 1.
            AnalogChannel = AnalogChannels[0];

            Chart.SetHistoryVisiable(0, true);
            Chart.SetEnableRefresh(true);
            Chart.SetLegendVisiable(true);
            Chart.Refresh();

            // PointRange
            PointRangeCollection = new ObservableCollection<ValueNameViewModel<double>>();
            // Each option is a number of sample points per view. Its label is that count times the
            // cycle, so with cycle 4 the option 50 reads "200ms" and the option 500 reads "2s".
            int[] pointRangeArray = { 1, 2, 5, 10, 20, 50, 100, 200, 500 };

            for (int i = 0; i < pointRangeArray.Length; i++)
            {
                PointRangeCollection.Add(new ValueNameViewModel<double>(
                    pointRangeArray[i],
                    GetStringWithUnit(pointRangeArray[i], cycle)
                    ));
            }
            // Index 5 selects the 50-point option, which sends 50 to Chart.SetPointRange through
            // OnPointRangeChanged.
            PointRange = PointRangeCollection[5];

            // ValueRange
            ValueRangeCollection = new ObservableCollection<double>();
            // The loop yields 27 values in a 1-2-5 series from 1 to 500000000. The default analog
            // range of 50 is one of them, at index 5.
            for (int i = 0; i < 9; i++)
            {
                ValueRangeCollection.Add(1 * Math.Pow(10, i));
                ValueRangeCollection.Add(2 * Math.Pow(10, i));
                ValueRangeCollection.Add(5 * Math.Pow(10, i));
            }

            PointRange = PointRangeCollection[5];

            // The cycle that labels the point-range options is also given to the chart as its time
            // interval.
            Chart.SetTimeInterval(cycle);

            // Localiztion
            SampleSetupTabText = StringResource.SampleSetupTabText;
            SampleSetupText = StringResource.SampleSetupText;
            TriggerConditionText = StringResource.TriggerConditionText;
            AnalogChannelText = StringResource.AnalogChannelText;
            DigitalChannelText = StringResource.DigitalChannelText;
            ChannelSetupText = StringResource.ChannelSetupText;
            ValueScaleChText = StringResource.ValueScaleChText;
            TimeRangeText = StringResource.TimeRangeText;
            CursorText = StringResource.CursorText;
            AutoAdaptText = StringResource.AutoAdaptText;
        }

        #region BlackboxViewModel

        public ChartControl Chart { get; set; }

        public Int32[][] DataSet { get; set; }

        public SampleConditionViewModel SampleCondition { get; set; }

        public TriggerConditionViewModel TriggerCondition { get; set; }

        public ObservableCollection<ChannelSource> AnalogChannelSources { get; set; }

        public ObservableCollection<ChannelViewModel> AnalogChannels { get; set; }

        public ObservableCollection<BitChannelSource> DigitalChannelSources { get; set; }

        public ObservableCollection<ChannelViewModel> DigitalChannels { get; set; }

        public ObservableCollection<ValueNameViewModel<double>> PointRangeCollection { get; set; }

        public ObservableCollection<double> ValueRangeCollection { get; set; }

        public ChannelViewModel AnalogChannel { get; set; }

        public ValueNameViewModel<double> PointRange { get; set; }

        #endregion
        #region Localization

        public String SampleSetupTabText { get; set; }

        public String SampleSetupText { get; set; }

        public String TriggerConditionText { get; set; }

        public String AnalogChannelText { get; set; }

        public String DigitalChannelText { get; set; }

        public String ChannelSetupText { get; set; }

        public String ValueScaleChText { get; set; }

        public String TimeRangeText { get; set; }

        public String CursorText { get; set; }

        public String AutoAdaptText { get; set; }

        #endregion

        #region Property Changed Notification

        /// <summary>
        /// Runs when AnalogChannel changes. It makes the chart scale against the chosen channel's
        /// Index, which is 1-based, and redraws.
        /// </summary>
        protected virtual void OnAnalogChannelChanged()
        {
            Chart.SetScaleChannel(AnalogChannel.Index);
            Chart.Refresh(ChartRefreshOperation.Refresh);
        }

        protected virtual void OnPointRangeChanged()
        {
            Chart.SetPointRange(PointRange.Value);
            Chart.Refresh(ChartRefreshOperation.Refresh);
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// Only Add and Remove reach the chart. Replace, Move and Reset leave the chart's channels
        /// unchanged.
        /// </summary>
        private void AnalogChannnelsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:

                    foreach (ChannelViewModel item in e.NewItems)
                    {
                        Chart.AddAnalogChannel(item.Index, item.Range, item.Offset, item.Color);
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (ChannelViewModel item in e.OldItems)
                    {
                        Chart.RemoveAnalogChannel(item.Index);
                    }
                    break;
            }
        }

        /// <summary>
        /// Only additions are forwarded, so a digital channel removed from the collection stays on
        /// the chart.
        /// </summary>
        private void DigitalChannelsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (ChannelViewModel item in e.NewItems)
                {
                    Chart.AddDigitalChannel(item.Index, item.Range, item.Offset, item.Color);
                }
            }
        }

        #endregion
        #region Operators

        /// <summary>
        /// Finds the current Range by exact equality. If the value is not in the list (for example
        /// 30), IndexOf gives -1 and the range falls back to the first entry, 1. Otherwise the
        /// index is moved by indexDelta and clamped to the list, so from 50 (index 5) a delta of +1
        /// gives 100, and a delta of +30 gives the last entry, 500000000.
        /// </summary>
        public void ScrollAnalogRange(int indexDelta)
        {
            int index = ValueRangeCollection.IndexOf(AnalogChannel.Range);

            if (index >= 0)
            {
                index += indexDelta;

                if (index < 0)
                {
                    index = 0;
                }
                else
                {
                    index = Math.Min(index, ValueRangeCollection.Count - 1);
                }
            }
            else
            {
                index = 0;
            }

            AnalogChannel.Range = ValueRangeCollection[index];
        }

        /// <summary>
        /// Works like ScrollAnalogRange over the nine point options. The new PointRange goes
        /// through OnPointRangeChanged, so each step updates and redraws the chart.
        /// </summary>
        public void ScrollPointRange(int indexDelta)
        {
            int index = PointRangeCollection.IndexOf(PointRange);

            if (index >= 0)
            {
                index += indexDelta;

                if (index < 0)
                {
                    index = 0;
                }
                else
                {
                    index = Math.Min(index, PointRangeCollection.Count - 1);
                }
            }
            else
            {
                index = 0;
            }

            PointRange = PointRangeCollection[index];
        }

        /// <summary>
        /// Steps the scaled channel through AnalogChannels with the same clamping. A current
        /// channel that is not in the collection selects the first one.
        /// </summary>
        public void ScrollAnalogChannel(int indexDelta)
        {
            int index = AnalogChannels.IndexOf(AnalogChannel);

            if (index >= 0)
            {
                index += indexDelta;

                if (index < 0)
                {
                    index = 0;
                }
                else
                {
                    index = Math.Min(index, AnalogChannels.Count - 1);
                }
            }
            else
            {
                index = 0;
            }

            AnalogChannel = AnalogChannels[index];
        }

        /// <summary>
        /// Multiplies the point count by the cycle. Products below 1000 get a "ms" suffix; anything
        /// larger is divided by 1000 and shown with "s", so 1500 becomes "1.5s". The number uses
        /// default double formatting for the current culture.
        /// </summary>
        string GetStringWithUnit(double rangePoint, double sampleRating)
        {

            double timeRange = rangePoint * sampleRating;

            if (timeRange < 1000)
            {
                return string.Format("{0}ms", timeRange);
            }

            return string.Format("{0}s", timeRange / 1000);

        }

        #endregion
    }
}

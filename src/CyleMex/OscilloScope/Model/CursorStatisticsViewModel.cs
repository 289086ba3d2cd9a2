using CyleMex.Blackbox;
using CyleMex.OscilloScope.Chart;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// Update the property to cursor and back.
    /// </summary>
    public class CursorStatisticsViewModel : ModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CursorStatisticsViewModel"/> class.
        /// </summary>
        /// <param name="chart"></param>
        /// <exception cref="ArgumentNullException">
        /// chart is a null reference.
        /// </exception>
        public CursorStatisticsViewModel(ChartControl chart)
        {
            if (chart == null)
            {
                throw new ArgumentNullException("chart");
            }

            // The chart is stored before UpdateCursorProperty runs because that method reads every
            // cursor value and brush from it.
            this.Chart = chart;
            // IsUIChanged is still false here, so the position setters store the chart's values
            // without sending them back to the chart.
            UpdateCursorProperty();

            // Both cursor kinds start hidden; since the fields are already false, these setters
            // return early and do not call the chart.
            this.IsVeritalEnable = false;
            this.IsHorizontalEnable = false;
            // From here on, position changes made through the properties are forwarded to the
            // chart until a caller clears this flag.
            this.IsUIChanged = true;

            this.AnalogData = new ObservableCollection<AnalogStatisticsViewModel>();
            this.DigitalData = new ObservableCollection<DigitalStatisticsViewModel>();
        }

        /// <summary>
        /// Gets/sets the t1 position.
        /// </summary>
        /// <value>
        /// The t1 position.
        /// </value>
        public double T1Position
        {
            get
            {
                return _t1Position;
            }

            set
            {
                // This early return keeps an unchanged value from reaching SetProperty and from
                // calling back into the chart.
                if (_t1Position == value)
                {
                    return;
                }

                // The chart is told only when SetProperty reports that the value actually changed.
                if (SetProperty(ref _t1Position, value))
                {
                    OnT1PositionChanged();
                }
            }
        }

        /// <summary>
        /// Gets/sets the t2 position.
        /// </summary>
        /// <value>
        /// The t2 position.
        /// </value>
        public double T2Position
        {
            get
            {
                return _t2Position;
            }

            set
            {
                if (_t2Position == value)
                {
                    return;
                }

                if (SetProperty(ref _t2Position, value))
                {
                    OnT2PositionChanged();
                }
            }
        }

        /// <summary>
        /// Gets/sets the t maximum.
        /// </summary>
        /// <value>
        /// The t maximum.
        /// </value>
        public double TMaximum
        {
            get
            {
                return _tMaximum;
            }

            set
            {
                if (_tMaximum == value)
                {
                    return;
                }

                SetProperty(ref _tMaximum, value);
            }
        }

        /// <summary>
        /// Gets/sets the t minimum.
        /// </summary>
        /// <value>
        /// The t minimum.
        /// </value>
        public double TMinimum
        {
            get
            {
                return _tMinimum;
            }

            set
            {
                if (_tMinimum == value)
                {
                    return;
                }

                SetProperty(ref _tMinimum, value);
            }
        }

        /// <summary>
        /// Gets/sets the v1 position.
        /// </summary>
        /// <value>
        /// The v1 position.
        /// </value>
        public double V1Position
        {
            get
            {
                return _v1Position;
            }

            set
            {
                if (_v1Position == value)
                {
                    return;
                }

                if (SetProperty(ref _v1Position, value))
                {
                    OnV1PositionChanged();
                }
            }
        }

        /// <summary>
        /// Gets/sets the v2 position.
        /// </summary>
        /// <value>
        /// The v2 position.
        /// </value>
        public double V2Position
        {
            get
            {
                return _v2Position;
            }

            set
            {
                if (_v2Position == value)
                {
                    return;
                }

                if (SetProperty(ref _v2Position, value))
                {
                    OnV2PositoinChanged();
                }
            }
        }

        /// <summary>
        /// Gets/sets the v maximum.
        /// </summary>
        /// <value>
        /// The v maximum.
        /// </value>
        public double VMaximum
        {
            get
            {
                return _vMaximum;
            }

            set
            {
                if (_vMaximum == value)
                {
                    return;
                }

                SetProperty(ref _vMaximum, value);
            }
        }

        /// <summary>
        /// Gets/sets the v minimum.
        /// </summary>
        /// <value>
        /// The v minimum.
        /// </value>
        public double VMinimum
        {
            get
            {
                return _vMinimum;
            }

            set
            {
                if (_vMinimum == value)
                {
                    return;
                }

                SetProperty(ref _vMinimum, value);
            }
        }

        /// <summary>
        /// Gets/sets the t1 brush.
        /// </summary>
        /// <value>
        /// The t1 brush.
        /// </value>
        public Brush T1Brush
        {
            get
            {
                return _t1Brush;
            }

            set
            {
                // Brushes are compared with object.Equals, so a different brush instance that
                // compares equal is not pushed to the chart.
                if (object.Equals(_t1Brush, value))
                {
                    return;
                }

                if (SetProperty(ref _t1Brush, value))
                {
                    OnT1BrushChanged();
                }
            }
        }

        /// <summary>
        /// Gets/sets the t2 brush.
        /// </summary>
        /// <value>
        /// The t2 brush.
        /// </value>
        public Brush T2Brush
        {
            get
            {
                return _t2Brush;
            }

            set
            {
                if (object.Equals(_t2Brush, value))
                {
                    return;
                }

                if (SetProperty(ref _t2Brush, value))
                {
                    OnT2BrushChanged();
                }
            }
        }

        /// <summary>
        /// Gets/sets the v1 brush.
        /// </summary>
        /// <value>
        /// The v1 brush.
        /// </value>
        public Brush V1Brush
        {
            get
            {
                return _v1Brush;
            }

            set
            {
                if (object.Equals(_v1Brush, value))
                {
                    return;
                }

                if (SetProperty(ref _v1Brush, value))
                {
                    OnV1BrushChanged();
                }
            }
        }

        /// <summary>
        /// Gets/sets the v2 brush.
        /// </summary>
        /// <value>
        /// The v2 brush.
        /// </value>
        public Brush V2Brush
        {
            get
            {
                return _v2Brush;
            }

            set
            {
                if (object.Equals(_v2Brush, value))
                {
                    return;
                }

                if (SetProperty(ref _v2Brush, value))
                {
                    OnV2BrushChanged();
                }
            }
        }

        /// <summary>
        /// whether to display the cursor of vertical.
        /// </summary>
        public bool IsVeritalEnable
        {
            get
            {
                return _isVeritalEnable;
            }

            set
            {
                if (_isVeritalEnable == value)
                {
                    return;
                }

                if (SetProperty(ref _isVeritalEnable, value))
                {
                    OnIsVerticalEnableChanged();
                }
            }
        }

        /// <summary>
        /// whether to display the cursor of horizontal.
        /// </summary>
        public bool IsHorizontalEnable
        {
            get
            {
                return _isHorizontalEnable;
            }

            set
            {
                if (_isHorizontalEnable == value)
                {
                    return;
                }

                if (SetProperty(ref _isHorizontalEnable, value))
                {
                    OnIsHorizontalEnableChanged();
                }
            }
        }

        /// <summary>
        /// Gets/sets the Interval of t1
        /// </summary>
        public double DependentInterval
        {
            get
            {
                return _dependentInterval;
            }

            set
            {
                if (_dependentInterval == value)
                {
                    return;
                }

                SetProperty(ref _dependentInterval, value);
            }
        }

        /// <summary>
        /// Gets/sets the Frequence of t1
        /// </summary>
        public double DependentFrequence
        {
            get
            {
                return _dependentFrequence;
            }

            set
            {
                if (_dependentFrequence == value)
                {
                    return;
                }

                SetProperty(ref _dependentFrequence, value);
            }
        }

        /// <summary>
        /// Gets/sets the index of velocity channel.
        /// </summary>
        /// <value>
        /// The index of velocity channel.
        /// </value>
        public int VelocityChannelIndex
        {
            get
            {
                return _velocityChannelIndex;
            }

            set
            {
                if (_velocityChannelIndex == value)
                {
                    return;
                }
                SetProperty(ref _velocityChannelIndex, value);
            }
        }

        /// <summary>
        /// Gets/sets the index of error channel.
        /// </summary>
        /// <value>
        /// The index of error channel.
        /// </value>
        public int ErrorChannelIndex
        {
            get
            {
                return _errorChannelIndex;
            }

            set
            {
                if (_errorChannelIndex == value)
                {
                    return;
                }
                SetProperty(ref _errorChannelIndex, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enable INP time culation.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is enable INP time culation; otherwise, <c>false</c>.
        /// </value>
        public bool IsINPTimeCulEnable
        {
            get
            {
                return _isINPTimeCulEnable;
            }

            set
            {
                if (_isINPTimeCulEnable == value)
                {
                    return;
                }
                SetProperty(ref _isINPTimeCulEnable, value);
            }
        }

        /// <summary>
        /// Gets or sets the INP position.
        /// </summary>
        /// <value>
        /// The INP position.
        /// </value>
        public uint INPPosition
        {
            get
            {
                return _iNPPosition;
            }

            set
            {
                if (_iNPPosition == value)
                {
                    return;
                }
                SetProperty(ref _iNPPosition, value);
            }
        }

        /// <summary>
        /// Gets/sets the sample cycle.
        /// </summary>
        public double SampleCycle
        {
            get
            {
                return _sampleCycle;
            }

            set
            {
                if (_sampleCycle == value)
                {
                    return;
                }

                SetProperty(ref _sampleCycle, value);
            }
        }

        /// <summary>
        /// Gets or sets the INP time.
        /// </summary>
        /// <value>
        /// The INP time.
        /// </value>
        public double INPTime
        {
            get
            {
                return _iNPTime;
            }

            set
            {
                if (_iNPTime == value)
                {
                    return;
                }

                SetProperty(ref _iNPTime, value);
            }
        }

        /// <summary>
        /// Gets or sets the INP message.
        /// </summary>
        /// <value>
        /// The INP message.
        /// </value>
        public string INPMessage
        {
            get
            {
                return _iNPMessage;
            }

            set
            {
                if (string.Equals(_iNPMessage, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _iNPMessage, value);
            }
        }

        /// <summary>
        /// Gets or sets the analog statistics view model collection.
        /// analog channel data
        /// </summary>
        /// <value>
        /// The statistics.
        /// </value>
        public ObservableCollection<AnalogStatisticsViewModel> AnalogData
        {
            get
            {
                return _analogData;
            }

            set
            {
                // The collection is compared by reference, so replacing it with itself raises no
                // change notification.
                if (object.Equals(AnalogData, value))
                {
                    return;
                }

                _analogData = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the digital statistics view model collection.
        /// </summary>
        /// <value>
        /// The statistics.
        /// </value>
        public ObservableCollection<DigitalStatisticsViewModel> DigitalData
        {
            get
            {
                return _digitalData;
            }

            set
            {
                if (object.Equals(DigitalData, value))
                {
                    return;
                }

                _digitalData = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the chart.
        /// </summary>
        /// <value>
        /// The chart.
        /// </value>
        public ChartControl Chart { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the right pin is pinned.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is pinned; otherwise, <c>false</c>.
        /// </value>
        public bool Pin
        {
            get
            {
                return _pin;
            }

            set
            {
                if (_pin == value)
                {
                    return;
                }

                SetProperty(ref _pin, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the UI Changed
        /// </summary>
        /// <value>
        ///   <c>true</c> if the UI changed; otherwise it's changed from chart part, <c>false</c>.
        /// </value>
        public bool IsUIChanged
        {
            get
            {
                return mIsUIChanged;
            }

            set
            {
                if (mIsUIChanged == value)
                {
                    return;
                }

                mIsUIChanged = value;
                OnPropertyChanged();
            }
        }

        //
        // This is a callback method.
        // Passed value to chart.
        //
        private void OnT1PositionChanged()
        {
            // When the value came from the chart (IsUIChanged false), it is not sent back, which
            // avoids a loop between the chart and the view model.
            if (IsUIChanged)
            {
                this.Chart?.SetT1(T1Position);
            }
        }

        //
        // This is a callback method.
        // Passed value to chart.
        //
        private void OnT2PositionChanged()
        {
            if (IsUIChanged)
            {
                this.Chart?.SetT2(T2Position);
            }
        }

        //
        // This is a callback method.
        // Passed value to chart.
        //
        private void OnV1PositionChanged()
        {
            if (IsUIChanged)
            {
                this.Chart?.SetV1(V1Position);
            }
        }

        //
        // This is a callback method.
        // Passed value to chart.
        //
        private void OnV2PositoinChanged()
        {
            if (IsUIChanged)
            {
                this.Chart?.SetV2(V2Position);
            }
        }

        //
        // This is a callback method.
        // Passed value to chart.
        //
        private void OnT1BrushChanged()
        {
            this.Chart?.SetT1Brush(T1Brush);
        }

        //
        // This is a callback method.
        // Passed value to chart.
        //
        private void OnT2BrushChanged()
        {
            this.Chart?.SetT2Brush(T2Brush);
        }

        //
        // This is a callback method.
        // Passed value to chart.
        //
        private void OnV1BrushChanged()
        {
            this.Chart?.SetV1Brush(V1Brush);
        }

        //
        // This is a callback method.
        // Passed value to chart.
        //
        private void OnV2BrushChanged()
        {
            this.Chart?.SetV2Brush(V2Brush);
        }

        //
        // This is a callback method.
        // Passed value to chart.
        //
        private void OnIsVerticalEnableChanged()
        {
            this.Chart?.SetValueCursorVisiable(IsVeritalEnable);
        }

        //
        // This is a callback method.
        // Passed value to chart.
        //
        private void OnIsHorizontalEnableChanged()
        {
            this.Chart?.SetTimeCursorVisiable(IsHorizontalEnable);
        }

        /// <summary>
        /// calculate the INP time
        /// </summary>
        /// <param name="t1"> index of location at time cursor1/</param>
        /// <param name="t2">index of location at time cursor2</param>
        public void CalculateINPTime(int t1, int t2)
        {
            // A negative index means a cursor lies before the first sample; in that case the
            // previous INPTime and INPMessage are left as they were.
            if (t1 < 0 || t2 < 0)
            {
                return;
            }

            // The second argument is always 0 here; only the velocity and error channel indexes
            // vary.
            var vel = Chart.GetAnalogData(VelocityChannelIndex, 0);
            var err = Chart.GetAnalogData(ErrorChannelIndex, 0);

            if (vel == null || err == null)
            {
                return;
            }
            // Only the span covered by both traces is used, so a shorter error trace limits the
            // range for the velocity trace as well.
            var length = Math.Min(vel.Count, err.Count);
            // An index equal to length is allowed, because the copy stops before index start +
            // size and so stays in range.
            if (t1 > length || t2 > length)
            {
                return;
            }

            var start = Math.Min(t1, t2);
            // The cursors may be in either order. For example, t1 = 120 and t2 = 100 gives start
            // 100 and size 20, covering samples 100 to 119.
            var size = Math.Abs(t2 - t1);
            var velocities = new int[size];
            var errors = new int[size];
            vel.CopyTo(start, velocities, 0, size);
            err.CopyTo(start, errors, 0, size);
            // Only the magnitude of the error is passed on, so the in-position band given by
            // INPPosition applies on both sides of zero.
            for (int i = 0; i < errors.Length; i++)
            {
                errors[i] = Math.Abs(errors[i]);
            }

            // The result is a count of samples and is turned into time by multiplying by
            // SampleCycle.
            INPTime = Interop.CalculateINPTime(velocities, errors, INPPosition, size) * this.SampleCycle;
            // A negative result means no in-position point was found between the cursors, and the
            // message asks the user to move the cursors or change the range.
            if (INPTime < 0)
            {
                INPMessage = "没有检测到\"到位信号\"，请重新调整游标位置或到位范围";
            }
            else
            {
                INPMessage = "";
            }
        }

        /// <summary>
        /// calculate the INP time.
        /// </summary>
        public void CalculateINPTime()
        {
            if (VelocityChannelIndex >= 0 && ErrorChannelIndex >= 0)
            {
                // A cursor time divided by the sample interval gives a sample index, and the (int)
                // cast truncates it. For example, 2.5 ms / 0.125 ms gives index 20.
                var t1 = Chart.GetT1Value() / Chart.GetTimeInterval();
                var t2 = Chart.GetT2Value() / Chart.GetTimeInterval();

                CalculateINPTime((int)t1, (int)t2);
            }
        }

        /// <summary>
        /// Update the properties from chart.
        /// </summary>
        public void UpdateCursorProperty()
        {
            // Brushes are read first, then axis limits, then positions, so the limits are already
            // set when the positions arrive.
            T1Brush = Chart.GetT1Brush();
            T2Brush = Chart.GetT2Brush();
            V1Brush = Chart.GetV1Brush();
            V2Brush = Chart.GetV2Brush();

            TMaximum = Chart.GetTMax();
            TMinimum = Chart.GetTMin();

            VMaximum = Chart.GetVMax();
            VMinimum = Chart.GetVMin();

            T1Position = Chart.GetT1();
            T2Position = Chart.GetT2();

            V1Position = Chart.GetV1();
            V2Position = Chart.GetV2();
        }

        /// <summary>
        /// Fills the statistics with one item for each shown channel, holding its values at the
        /// cursors in the newest capture.
        /// </summary>
        public void UpdateStatistics(IEnumerable<AnalogChannelViewModel> analogChannels, IEnumerable<DigitalChannelViewModel> digitalChannels)
        {
            // A cursor's sample number is its time over the time interval, as CalculateINPTime
            // reads it.
            var t1 = (int)(Chart.GetT1Value() / Chart.GetTimeInterval());
            var t2 = (int)(Chart.GetT2Value() / Chart.GetTimeInterval());

            AnalogData.Clear();
            foreach (AnalogChannelViewModel channel in analogChannels.Where(c => c.IsSelected))
            {
                var item = new AnalogStatisticsViewModel { V1 = Chart.GetV1Value(channel.Index), V2 = Chart.GetV2Value(channel.Index) };
                FillStatistics(item, channel.Index, channel.CurrentAxis, channel.SelectedChannelFunction?.Name, channel.Color, Chart.GetAnalogData(channel.Index, 0), t1, t2);
                AnalogData.Add(item);
            }

            DigitalData.Clear();
            foreach (DigitalChannelViewModel channel in digitalChannels.Where(c => c.IsSelected))
            {
                var item = new DigitalStatisticsViewModel();
                FillStatistics(item, channel.Index, channel.CurrentAxis, channel.SelectedChannelFunction?.Name, channel.Color, Chart.GetDigitalData(channel.Index, 0), t1, t2);
                DigitalData.Add(item);
            }
        }

        //
        // A cursor outside the capture reads 0.
        //
        private static void FillStatistics(DigitalStatisticsViewModel item, int index, int axis, string name, string color, List<int> data, int t1, int t2)
        {
            item.Index = index;
            item.Axis = axis;
            item.Name = name;
            item.Brush = MainViewModel.StringToBrush(color);
            item.T1 = t1 >= 0 && t1 < data.Count ? data[t1] : 0;
            item.T2 = t2 >= 0 && t2 < data.Count ? data[t2] : 0;
        }

        /// <summary>
        /// the position of index20; used to culation INP time.
        /// </summary>
        private uint _iNPPosition = 20;

        private double _t1Position;
        private double _t2Position;
        private double _tMaximum;
        private double _tMinimum;
        private double _v1Position;
        private double _v2Position;
        private double _vMaximum;
        private double _vMinimum;
        private Brush _t1Brush;
        private Brush _t2Brush;
        private Brush _v1Brush;
        private Brush _v2Brush;
        private bool _isVeritalEnable;
        private bool _isHorizontalEnable;
        private double _dependentInterval;
        private double _dependentFrequence;
        private ObservableCollection<AnalogStatisticsViewModel> _analogData;
        private ObservableCollection<DigitalStatisticsViewModel> _digitalData;
        private int _velocityChannelIndex;
        private int _errorChannelIndex;
        private bool _isINPTimeCulEnable;
        private double _sampleCycle;
        private double _iNPTime;
        private string _iNPMessage;
        private bool _pin;
        private bool mIsUIChanged;
    }
}

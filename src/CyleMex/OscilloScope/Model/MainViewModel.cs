/*
 * Holds the state that an oscilloscope view binds to and pushes changes to that state onto a
 * ChartControl. The constructor builds axes, analog channels and digital channels from the
 * driver's capabilities. The channel collections are watched before they are filled, so each
 * channel added also gets a chart channel. Sampling goes through Sample, which reads frames from
 * the scope service in AddFrame and keeps SampleHistory in step with the chart's histories. Sample
 * configurations live in SampleConfigList beside the parallel SampleConfigNames. Initialize must
 * run before one is selected, and leaving the first, quick config writes the current settings back
 * into it.
 */
using CyleMex.Blackbox;
using CyleMex.Blackbox.ViewModel;
using CyleMex.Controls;
using CyleMex.Drive;
using CyleMex.OscilloScope.Chart;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Collections.Specialized;
using System.Windows.Threading;


namespace CyleMex.OscilloScope.Model
{
    public class MainViewModel : INotifyPropertyChanged
    {
        #region Members

        /// <summary>
        /// Axis colours, indexed by axis number minus one and turned into hex strings with
        /// ToString("X6"). The constructor indexes this array for every axis, so an axisCount above
        /// its 8 entries throws IndexOutOfRangeException.
        /// </summary>
        private int[] axisColors = { 0x000000, 0x0000FF, 0xCC3333, 0xFF0033, 0x663366, 0xCCCC99, 0x666666, 0xCC9999 };
        /// <summary>
        /// Indexed by channel position, so its 16 entries bound supportAnalogChannelCount in the
        /// same way.
        /// </summary>
        private int[] analogColors = { 0xFF9900, 0x000000, 0x33CC33, 0x990033, 0x336699, 0xFF0033, 0x99CC66, 0xCC3333, 0xCCCCCC, 0x003366, 0x993333, 0xCCCC00, 0x663366, 0xCCCC99, 0x666666, 0xCC9999 };
        /// <summary>
        /// Indexed by digital channel position, so its 16 entries bound supportDigitalChannelCount.
        /// </summary>
        private int[] digitalColors = { 0x003300, 0xFF0033, 0x333399, 0xCCCC00, 0x336699, 0xFF0033, 0x99CC66, 0xCC3333, 0xCCCCCC, 0x003366, 0x993333, 0xCCCC00, 0x663366, 0xCCCC99, 0x666666, 0xCC9999 };
        public const string MUTEX_Ixtetra4000 = "{B2775502-23A7-468E-807D-C57119DC0711}";
        private ChartControl chart;
        private OscilloScopeInternal scopeService;
        private ObservableCollection<TextViewModel> configNames;
        private ObservableCollection<SampleConfig> configList;
        /// <summary>
        /// Starts at -1, so the assignment of 0 in Initialize counts as a change and loads the
        /// quick config.
        /// </summary>
        private int selectedConfigIndex = -1;
        /// <summary>
        /// Index of the config loaded last. When it is 0, leaving that selection first writes the
        /// current settings back into SampleConfigList[0].
        /// </summary>
        private int _preSelectedSampleConfigIndex;
        /// <summary>
        /// Maps a group number to the zero-based axis indices in that group. It is built from the
        /// constructor's groups list and searched by GetGroupIndex.
        /// </summary>
        private Dictionary<int, List<int>> axisGroups;
        private SampleViewModel sampleSetup;
        /// <summary>
        /// -1 means no global axis choice yet. OnSelectAxisIndexChanged ignores any value outside
        /// Axises.
        /// </summary>
        private int selectedAxisIndex = -1;
        private ObservableCollection<AnalogChannelViewModel> analogChannels;
        private ObservableCollection<DigitalChannelViewModel> digitalChannels;
        private TriggerViewModel triggerSetup;
        private ObservableCollection<SampleHistoryViewModel> sampleHistory;
        private ObservableCollection<ValueNameViewModel<Double>> timeRangeItems;
        private AnalogChannelViewModel analogChannel;
        private ValueNameViewModel<Double> selectedTimeRangeItem;
        private Boolean historyOverlap;
        private Boolean isReadOnly;
        private Boolean isRunning;
        /// <summary>
        /// True so that channels start editable. IsRunning changes it through OnIsRunningChanged.
        /// </summary>
        private Boolean canEdit = true;
        private Boolean isGlobalSelectAxisEnable;
        private Boolean isSampleConfigVisible;
        private Boolean isParameterEnable;
        private Boolean isCSVExportEnable;
        private Boolean enableRefreshHistory;
        private DriverInfo info;
        private Double sampleProgress;
        private Boolean progressVisiable;
        private String progressTips;
        private Boolean triggerSetupVisiable;
        private Boolean versionVisiable;
        private Boolean isSampleConditionChanged;
        private Boolean disableAutoAdapt;
        private SampleConfigManager sampleConfigManager;
        private string sampleSetupTabText;
        private string sampleSetupText;
        private string triggerConditionText;
        private string analogChannelText;
        private string digitalChannelText;
        private string channelSetupTabText;
        private string historySampleTabText;
        private string overlapHistoryText;
        private string clearText;
        private string deleteText;
        private string yScaleSelectionText;
        private string timeScaleSelectionText;
        private string sampleText;
        private string cursorText;
        private string resetSampleSetupText;
        private string autoAdaptText;
        private string keepCurrentScaleText;
        private string sampleConfiguration;
        private string settings;
        private string comment;
        private string remarkText;
        private SampleVersionViewModel sampleVersion;
        /// <summary>
        /// The driver's full analog function list. GetGroupFunctions hands out copies of the subset
        /// that belongs to one axis group.
        /// </summary>
        private ObservableCollection<AnalogChannelFunction> functions;
        /// <summary>
        /// Created anew each time Continuous sampling starts. The stop branch of Sample stops
        /// whichever timer the last start created.
        /// </summary>
        private DispatcherTimer sampleTimer;
        public static string MutexName { get; set; }
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event EventHandler<ChannelColorChangedEventArgs> ChannelColorChanged;
        public void RaiseChannelColorChanged(ChannelColorChangedEventArgs args)
        {
            // With no subscribers the event is null and raising it is skipped.
            if (this.ChannelColorChanged == null) return;
            this.ChannelColorChanged(this, args);
        }
        /// <summary>
        /// Raised when a frame has gone onto the chart.
        /// </summary>
        public event EventHandler FrameAdded;
        #endregion
        #region Initialization
        /// <summary>
        /// Leaves the chart, the service and every collection unset, so members that read them fail
        /// on such an instance. Axises and DigitalFunctions can never be assigned here.
        /// </summary>
        public MainViewModel()
        {

        }
        /// <summary>
        /// Unpacks each capability from info and hands it to the full constructor. Info must
        /// therefore be non-null: its properties are read before that constructor's null checks
        /// run.
        /// </summary>
        public MainViewModel(ChartControl chart,
                        OscilloScopeInternal scopeService,
                        SampleConfigManager sampleConfigManager,
                        DriverInfo info)
            : this(chart,
                    scopeService,
                    sampleConfigManager,
                    info,
                    info.AxisCount,
                    info.SingleSamplingRate,
                    info.SupportContinueSample,
                    info.SupportChannelTrigger,
                    info.SupportPositionTrigger,
                    info.TriggerSources,
                    info.TriggerModes,
                    info.AnalogChannelFuntions,
                    info.SupportAnalogChannelCount,
                    info.DigitalChannelFuntions,
                    info.SupportDigitalChannelCount,
                    info.AxisGroups)
        {
        }
        public MainViewModel(ChartControl chart,
                            OscilloScopeInternal scopeService,
                            SampleConfigManager sampleConfigManager,
                            DriverInfo info,
                            Int32 axisCount,
                            Double singleSampleRating,
                            Boolean supportContinueSample,
                            Boolean supportChannelTrigger,
                            Boolean supportPositoinTrigger,
                            IEnumerable<TriggerSource> triggerSources,
                            IEnumerable<TriggerMode> triggerModes,
                            IEnumerable<AnalogChannelFunction> analogChannelFuntions,
                            Int32 supportAnalogChannelCount,
                            IEnumerable<DigitalChannelFunction> digitalChannelFuntions,
                            Int32 supportDigitalChannelCount,
                            List<Tuple<Int32, Int32>> groups)//groups:Analoh axises and Groups
        {
            if (chart == null)
            {
                throw new ArgumentNullException("chart");
            }
            if (scopeService == null)
            {
                throw new ArgumentNullException("scopeService");
            }
            // Chart is assigned before any channel is added, because the CollectionChanged
            // handlers call Chart on every Add.
            Chart = chart;
            ScopeService = scopeService;
            this.sampleConfigManager = sampleConfigManager;
            // The capability values come in through the parameters, but Initialize later reads
            // DriverSeries and BusType from Info.
            Info = info;



            ObservableCollection<AxisViewModel> axises;
            ObservableCollection<Double> avaliableRanges;
            ObservableCollection<DigitalChannelFunction> digitalFuntions;

            this.axisGroups = new Dictionary<int, List<int>>();
            // Example: groups (0,0), (0,1) and (1,2) give {0: [0, 1], 1: [2]}. GetGroupIndex then
            // puts axes 1 and 2 in group 0 and axis 3 in group 1.
            foreach (var group in groups)
            {
                if (axisGroups.ContainsKey(group.Item1))
                    axisGroups[group.Item1].Add(group.Item2);
                else
                {
                    axisGroups.Add(group.Item1, new List<int>());
                    axisGroups[group.Item1].Add(group.Item2);
                }
            }


            AnalogChannels = new ObservableCollection<AnalogChannelViewModel>();
            DigitalChannels = new ObservableCollection<DigitalChannelViewModel>();
            SampleHistory = new ObservableCollection<SampleHistoryViewModel>();
            TimeRangeItems = new ObservableCollection<ValueNameViewModel<Double>>();

            SampleModel = new SampleViewModel(this, supportContinueSample, singleSampleRating);

            // Axes are numbered 1 to axisCount, and axis n takes its colour from axisColors[n -
            // 1].
            axises = new ObservableCollection<AxisViewModel>(Enumerable.Range(1, axisCount).Select(axis =>
            {
                return new AxisViewModel(axis, "#" + this.axisColors[axis - 1].ToString("X6"), false);
            }));


            // Every analog channel shares this list as its allowed ranges. SetChannelRange and
            // ScrollAnalogRange step through it by position, so its ascending order decides which
            // way a positive delta moves.
            avaliableRanges = new ObservableCollection<Double>()
            {
                0.5,
                1,
                2,
                5,
                10,
                20,
                50,
                100,
                200,
                500,
                1000,
                2000,
                5000,
                10000,
                20000,
                50000,
                100000,
                1000000
            };

            this.functions = new ObservableCollection<AnalogChannelFunction>(analogChannelFuntions);
            this.Axises = axises;
            // Subscribing before the loop means each Add reaches AnalogChannelsChanged, which
            // creates that channel on the chart. Subscribing after the loop would leave the chart
            // without them.
            AnalogChannels.CollectionChanged += AnalogChannelsChanged;
            for (Int32 i = 0; i < supportAnalogChannelCount; i++)
            {
                // Index is one-based (i + 1), while the colour comes from position i. Is32Bit
                // starts true here, but ResetSampleCondition later turns it off.
                AnalogChannels.Add(new AnalogChannelViewModel(this)
                {
                    IsSelected = true,
                    Is32Bit = true,
                    Index = i + 1,
                    Axises = axises,
                    Color = "#" + this.analogColors[i].ToString("X6"),
                    AvaliableRanges = avaliableRanges
                });
                AnalogChannels[i].SelectedAxisIndex = 0;
                AnalogChannels[i].RefreshChannelFunctions();
            }

            digitalFuntions = new ObservableCollection<DigitalChannelFunction>(digitalChannelFuntions);
            // Same ordering as the analog case: DigitalChannelChanged creates each chart channel
            // and hooks AxisChanged as the channel is added.
            DigitalChannels.CollectionChanged += DigitalChannelChanged;

            for (Int32 i = 0; i < supportDigitalChannelCount; i++)
            {
                DigitalChannels.Add(new DigitalChannelViewModel(this)
                {
                    IsSelected = true,
                    Index = i + 1,
                    Axises = axises,
                    ChannelFunctions = digitalFuntions,
                    Color = "#" + this.digitalColors[i].ToString("X6"),
                    Range = 2,
                    Offset = (supportDigitalChannelCount - 1 - i) * 2
                });
                DigitalChannels[i].SelectedAxisIndex = 0;
            }
            DigitalFunctions = digitalFuntions;
            // With no analog channels, FirstOrDefault yields null, which equals the unset field.
            // The setter then skips OnAnalogChannelChanged, which would dereference it.
            AnalogChannel = AnalogChannels.FirstOrDefault();
            DisableAutoAdapt = false;

            TriggerSetup = new TriggerViewModel(this, axisCount, triggerSources, triggerModes, supportChannelTrigger, supportPositoinTrigger);

            SampleSetupTabText = StringResource.SampleSetupTabText;
            SampleSetupText = StringResource.SampleSetupText;
            TriggerConditionText = StringResource.TriggerConditionText;
            AnalogChannelText = StringResource.AnalogChannelText;
            DigitalChannelText = StringResource.DigitalChannelText;
            ChannelSetupTabText = StringResource.ChannelSetupTabText;
            HistorySampleTabText = StringResource.HistorySampleText;
            OverlapHistoryText = StringResource.OverlapScopeText;
            ClearText = StringResource.ClearText;
            DeleteText = StringResource.DeleteText;
            YScaleSelectionText = StringResource.ValueScaleChText;
            TimeScaleSelectionText = StringResource.TimeRangeText;
            SampleText = StringResource.SampleText;
            CursorText = StringResource.CursorText;
            ResetSampleSetupText = StringResource.ResetSampleSetupText;
            AutoAdaptText = StringResource.AutoAdaptText;
            KeepCurrentScaleText = StringResource.KeepChannelScaleText;
            SampleConfiguration = StringResource.SampleConfiguration;
            Settings = StringResource.Settings;
            Comment = StringResource.Comment;
            RemarkText = StringResource.RemarkText;

            // Stays -1 until a config loads, so the first selection never writes back into
            // SampleConfigList[0].
            this._preSelectedSampleConfigIndex = -1;
            this.IsSampleConfigVisible = true;
            this.IsGlobalSelectAxisEnable = axisCount > 1;

            this.SampleVersion = new SampleVersionViewModel();
            this.SampleVersion.MainVersionString = info.MainVersion;
            this.SampleVersion.SoftwareVersionString = VersionConverter.GetSoftwareVersionString(info.FirmwareVersion);
            this.SampleVersion.HardwareVersionString = VersionConverter.GetHardwareVersionString(info.HardwareVersion);
            this.SampleVersion.ProtocolVersionString = VersionConverter.GetProtocolVersionString(info.CoprocessorVersion);
            this.SampleVersion.CpldVersionString = VersionConverter.GetCpldVersionString(info.CpldFpgaVersion);
        }
        public ChartControl Chart
        {
            get
            {
                return chart;
            }

            set
            {
                if (!object.Equals(chart, value))
                {
                    chart = value;
                    OnPropertyChanged(nameof(Chart));
                }
            }
        }
        public OscilloScopeInternal ScopeService
        {
            get
            {
                return scopeService;
            }

            set
            {
                if (!object.Equals(scopeService, value))
                {
                    scopeService = value;
                    OnPropertyChanged(nameof(ScopeService));
                }
            }
        }
        public ObservableCollection<TextViewModel> SampleConfigNames
        {
            get
            {
                return configNames;
            }

            set
            {
                if (!object.Equals(SampleConfigNames, value))
                {
                    configNames = value;
                    OnPropertyChanged(nameof(SampleConfigNames));
                }
            }
        }
        public ObservableCollection<SampleConfig> SampleConfigList
        {
            get
            {
                return configList;
            }

            set
            {
                if (!object.Equals(SampleConfigList, value))
                {
                    configList = value;
                    OnPropertyChanged(nameof(SampleConfigList));
                }
            }
        }
        public Int32 SelectedSampleConfigIndex
        {
            get
            {
                return selectedConfigIndex;
            }

            set
            {
                // The handler runs before PropertyChanged, so bindings refreshed by the
                // notification already see the loaded config's settings.
                if (selectedConfigIndex != value)
                {
                    selectedConfigIndex = value;
                    OnSelectedSampleConfigIndexChanged();
                    OnPropertyChanged(nameof(SelectedSampleConfigIndex));
                }
            }
        }
        public SampleViewModel SampleModel
        {
            get
            {
                return sampleSetup;
            }

            set
            {
                if (!object.Equals(sampleSetup, value))
                {
                    sampleSetup = value;
                    OnPropertyChanged(nameof(SampleModel));
                }
            }
        }
        /// <summary>
        /// Get-only, so the collection every channel was given in the constructor stays the one
        /// exposed here.
        /// </summary>
        public ObservableCollection<AxisViewModel> Axises
        {
            get;
        }
        public Int32 SelectAxisIndex
        {
            get
            {
                return selectedAxisIndex;
            }

            set
            {
                // There is no equality check. Assigning the current value again still pushes that
                // axis to every channel and to the trigger source.
                selectedAxisIndex = value;
                OnSelectAxisIndexChanged();
                OnPropertyChanged(nameof(SelectAxisIndex));
            }
        }
        public ObservableCollection<DigitalChannelFunction> DigitalFunctions
        {
            get;
        }
        public ObservableCollection<AnalogChannelViewModel> AnalogChannels
        {
            get
            {
                return analogChannels;
            }

            set
            {
                if (!object.Equals(AnalogChannels, value))
                {
                    analogChannels = value;
                    OnPropertyChanged(nameof(AnalogChannels));
                }
            }
        }
        public ObservableCollection<DigitalChannelViewModel> DigitalChannels
        {
            get
            {
                return digitalChannels;
            }

            set
            {
                if (!object.Equals(DigitalChannels, value))
                {
                    digitalChannels = value;
                    OnPropertyChanged(nameof(DigitalChannels));
                }
            }
        }
        public TriggerViewModel TriggerSetup
        {
            get
            {
                return triggerSetup;
            }

            set
            {
                if (!object.Equals(triggerSetup, value))
                {
                    triggerSetup = value;

                    OnPropertyChanged(nameof(TriggerSetup));
                }
            }
        }
        public ObservableCollection<SampleHistoryViewModel> SampleHistory
        {
            get
            {
                return sampleHistory;
            }

            set
            {
                if (!object.Equals(SampleHistory, value))
                {
                    sampleHistory = value;
                    OnPropertyChanged(nameof(SampleHistory));
                }
            }
        }
        public ObservableCollection<ValueNameViewModel<Double>> TimeRangeItems
        {
            get
            {
                return timeRangeItems;
            }

            set
            {
                if (!object.Equals(TimeRangeItems, value))
                {
                    timeRangeItems = value;
                    OnPropertyChanged(nameof(TimeRangeItems));
                }
            }
        }
        public AnalogChannelViewModel AnalogChannel
        {
            get
            {
                return analogChannel;
            }

            set
            {
                // OnAnalogChannelChanged runs before the notification, so the chart's scale
                // channel is switched before bindings update.
                if (!object.Equals(analogChannel, value))
                {
                    analogChannel = value;
                    OnAnalogChannelChanged();
                    OnPropertyChanged(nameof(AnalogChannel));
                }
            }
        }
        public ValueNameViewModel<Double> SelectedTimeRangeItem
        {
            get
            {
                return selectedTimeRangeItem;
            }

            set
            {
                if (!object.Equals(SelectedTimeRangeItem, value))
                {
                    selectedTimeRangeItem = value;
                    OnSelectedTimeRangeItem();
                    OnPropertyChanged(nameof(SelectedTimeRangeItem));
                }
            }
        }
        public Boolean HistoryOverlap
        {
            get
            {
                return historyOverlap;
            }

            set
            {
                if (historyOverlap != value)
                {
                    historyOverlap = value;
                    OnHistoryOverlapChanged();
                    OnPropertyChanged(nameof(HistoryOverlap));
                }
            }
        }
        public Boolean IsReadOnly
        {
            get
            {
                return isReadOnly;
            }

            set
            {
                if (isReadOnly != value)
                {
                    isReadOnly = value;
                    OnPropertyChanged(nameof(IsReadOnly));
                }
            }
        }
        public Boolean IsRunning
        {
            get
            {
                return isRunning;
            }

            set
            {
                if (isRunning != value)
                {
                    isRunning = value;
                    OnIsRunningChanged();
                    OnPropertyChanged(nameof(IsRunning));
                }
            }
        }
        public Boolean CanEdit
        {
            get
            {
                return canEdit;
            }

            set
            {
                if (canEdit != value)
                {
                    canEdit = value;
                    OnCanEditChanged();
                    OnPropertyChanged(nameof(CanEdit));
                }
            }
        }
        public Boolean IsGlobalSelectAxisEnable
        {
            get
            {
                return isGlobalSelectAxisEnable;
            }

            set
            {
                if (isGlobalSelectAxisEnable != value)
                {
                    isGlobalSelectAxisEnable = value;
                    OnPropertyChanged(nameof(IsGlobalSelectAxisEnable));
                }
            }
        }
        public Boolean IsSampleConfigVisible
        {
            get
            {
                return isSampleConfigVisible;
            }

            set
            {
                if (isSampleConfigVisible != value)
                {
                    isSampleConfigVisible = value;
                    OnPropertyChanged(nameof(IsSampleConfigVisible));
                }
            }
        }
        public Boolean IsParameterEnable
        {
            get
            {
                return isParameterEnable;
            }

            set
            {
                if (isParameterEnable != value)
                {
                    isParameterEnable = value;
                    OnPropertyChanged(nameof(IsParameterEnable));
                }
            }
        }
        public Boolean IsCSVExportEnable
        {
            get
            {
                return isCSVExportEnable;
            }

            set
            {
                if (isCSVExportEnable != value)
                {
                    isCSVExportEnable = value;
                    OnPropertyChanged(nameof(IsCSVExportEnable));
                }
            }
        }
        public Boolean EnableRefreshHistory
        {
            get
            {
                return enableRefreshHistory;
            }

            set
            {
                if (enableRefreshHistory != value)
                {
                    enableRefreshHistory = value;
                    OnPropertyChanged(nameof(EnableRefreshHistory));
                }
            }
        }
        public DriverInfo Info
        {
            get
            {
                return info;
            }

            set
            {
                if (!object.Equals(info, value))
                {
                    info = value;
                    OnPropertyChanged(nameof(Info));
                }
            }
        }
        public Double SampleProgress
        {
            get
            {
                return sampleProgress;
            }

            set
            {
                if (sampleProgress != value)
                {
                    sampleProgress = value;
                    OnPropertyChanged(nameof(SampleProgress));
                }
            }
        }
        public Boolean ProgressVisiable
        {
            get
            {
                return progressVisiable;
            }

            set
            {
                if (progressVisiable != value)
                {
                    progressVisiable = value;
                    OnPropertyChanged(nameof(ProgressVisiable));
                }
            }
        }
        public String ProgressTips
        {
            get
            {
                return progressTips;
            }

            set
            {
                if (!String.Equals(progressTips, value, StringComparison.Ordinal))
                {
                    progressTips = value;
                    OnPropertyChanged(nameof(ProgressTips));
                }
            }
        }
        public Boolean TriggerSetupVisiable
        {
            get
            {
                return triggerSetupVisiable;
            }

            set
            {
                if (triggerSetupVisiable != value)
                {
                    triggerSetupVisiable = value;
                    OnPropertyChanged(nameof(TriggerSetupVisiable));
                }
            }
        }
        public Boolean VersionVisiable
        {
            get
            {
                return versionVisiable;
            }

            set
            {
                if (versionVisiable != value)
                {
                    versionVisiable = value;
                    OnPropertyChanged(nameof(VersionVisiable));
                }
            }
        }
        public Boolean IsSampleConditionChanged
        {
            get
            {
                return isSampleConditionChanged;
            }

            set
            {
                if (isSampleConditionChanged != value)
                {
                    isSampleConditionChanged = value;
                    OnPropertyChanged(nameof(IsSampleConditionChanged));
                }
            }
        }
        public Boolean DisableAutoAdapt
        {
            get
            {
                return disableAutoAdapt;
            }

            set
            {
                if (disableAutoAdapt != value)
                {
                    disableAutoAdapt = value;
                    OnPropertyChanged(nameof(DisableAutoAdapt));
                }
            }
        }
        public SampleConfigManager ConfigManager
        {
            get
            {
                return this.sampleConfigManager;
            }
        }
        public string SampleSetupTabText
        {
            get
            {
                return sampleSetupTabText;
            }

            set
            {
                if (!String.Equals(sampleSetupTabText, value, StringComparison.Ordinal))
                {
                    sampleSetupTabText = value;
                    OnPropertyChanged(nameof(SampleSetupTabText));
                }
            }
        }
        public string SampleSetupText
        {
            get
            {
                return sampleSetupText;
            }

            set
            {
                if (!String.Equals(sampleSetupText, value, StringComparison.Ordinal))
                {
                    sampleSetupText = value;
                    OnPropertyChanged(nameof(SampleSetupText));
                }
            }
        }
        public string TriggerConditionText
        {
            get
            {
                return triggerConditionText;
            }

            set
            {
                if (!String.Equals(triggerConditionText, value, StringComparison.Ordinal))
                {
                    triggerConditionText = value;
                    OnPropertyChanged(nameof(TriggerConditionText));
                }
            }
        }
        public string AnalogChannelText
        {
            get
            {
                return analogChannelText;
            }

            set
            {
                if (!String.Equals(analogChannelText, value, StringComparison.Ordinal))
                {
                    analogChannelText = value;
                    OnPropertyChanged(nameof(AnalogChannelText));
                }
            }
        }
        public string DigitalChannelText
        {
            get
            {
                return digitalChannelText;
            }

            set
            {
                if (!String.Equals(digitalChannelText, value, StringComparison.Ordinal))
                {
                    digitalChannelText = value;
                    OnPropertyChanged(nameof(DigitalChannelText));
                }
            }
        }
        public string ChannelSetupTabText
        {
            get
            {
                return channelSetupTabText;
            }

            set
            {
                if (!String.Equals(channelSetupTabText, value, StringComparison.Ordinal))
                {
                    channelSetupTabText = value;
                    OnPropertyChanged(nameof(ChannelSetupTabText));
                }
            }
        }
        public string HistorySampleTabText
        {
            get
            {
                return historySampleTabText;
            }

            set
            {
                if (!String.Equals(historySampleTabText, value, StringComparison.Ordinal))
                {
                    historySampleTabText = value;
                    OnPropertyChanged(nameof(HistorySampleTabText));
                }
            }
        }
        public string OverlapHistoryText
        {
            get
            {
                return overlapHistoryText;
            }

            set
            {
                if (!String.Equals(overlapHistoryText, value, StringComparison.Ordinal))
                {
                    overlapHistoryText = value;
                    OnPropertyChanged(nameof(OverlapHistoryText));
                }
            }
        }
        public string ClearText
        {
            get
            {
                return clearText;
            }

            set
            {
                if (!String.Equals(clearText, value, StringComparison.Ordinal))
                {
                    clearText = value;
                    OnPropertyChanged(nameof(ClearText));
                }
            }
        }
        public string DeleteText
        {
            get
            {
                return deleteText;
            }

            set
            {
                if (!String.Equals(deleteText, value, StringComparison.Ordinal))
                {
                    deleteText = value;
                    OnPropertyChanged(nameof(DeleteText));
                }
            }
        }
        public string YScaleSelectionText
        {
            get
            {
                return yScaleSelectionText;
            }

            set
            {
                if (!String.Equals(yScaleSelectionText, value, StringComparison.Ordinal))
                {
                    yScaleSelectionText = value;
                    OnPropertyChanged(nameof(YScaleSelectionText));
                }
            }
        }
        public string TimeScaleSelectionText
        {
            get
            {
                return timeScaleSelectionText;
            }

            set
            {
                if (!String.Equals(timeScaleSelectionText, value, StringComparison.Ordinal))
                {
                    timeScaleSelectionText = value;
                    OnPropertyChanged(nameof(TimeScaleSelectionText));
                }
            }
        }
        public string SampleText
        {
            get
            {
                return sampleText;
            }

            set
            {
                if (!String.Equals(sampleText, value, StringComparison.Ordinal))
                {
                    sampleText = value;
                    OnPropertyChanged(nameof(SampleText));
                }
            }
        }
        public string CursorText
        {
            get
            {
                return cursorText;
            }

            set
            {
                if (!String.Equals(cursorText, value, StringComparison.Ordinal))
                {
                    cursorText = value;
                    OnPropertyChanged(nameof(CursorText));
                }
            }
        }
        public string ResetSampleSetupText
        {
            get
            {
                return resetSampleSetupText;
            }

            set
            {
                if (!String.Equals(resetSampleSetupText, value, StringComparison.Ordinal))
                {
                    resetSampleSetupText = value;
                    OnPropertyChanged(nameof(ResetSampleSetupText));
                }
            }
        }
        public string AutoAdaptText
        {
            get
            {
                return autoAdaptText;
            }

            set
            {
                if (!String.Equals(autoAdaptText, value, StringComparison.Ordinal))
                {
                    autoAdaptText = value;
                    OnPropertyChanged(nameof(AutoAdaptText));
                }
            }
        }
        public string KeepCurrentScaleText
        {
            get
            {
                return keepCurrentScaleText;
            }

            set
            {
                if (!String.Equals(keepCurrentScaleText, value, StringComparison.Ordinal))
                {
                    keepCurrentScaleText = value;
                    OnPropertyChanged(nameof(KeepCurrentScaleText));
                }
            }
        }
        public string SampleConfiguration
        {
            get
            {
                return sampleConfiguration;
            }

            set
            {
                if (!String.Equals(sampleConfiguration, value, StringComparison.Ordinal))
                {
                    sampleConfiguration = value;
                    OnPropertyChanged(nameof(SampleConfiguration));
                }
            }
        }
        public string Settings
        {
            get
            {
                return settings;
            }

            set
            {
                if (!String.Equals(settings, value, StringComparison.Ordinal))
                {
                    settings = value;
                    OnPropertyChanged(nameof(Settings));
                }
            }
        }
        public string Comment
        {
            get
            {
                return comment;
            }

            set
            {
                if (!String.Equals(comment, value, StringComparison.Ordinal))
                {
                    comment = value;
                    OnPropertyChanged(nameof(Comment));
                }
            }
        }
        public string RemarkText
        {
            get
            {
                return remarkText;
            }

            set
            {
                if (!String.Equals(remarkText, value, StringComparison.Ordinal))
                {
                    remarkText = value;
                    OnPropertyChanged(nameof(RemarkText));
                }
            }
        }
        public SampleVersionViewModel SampleVersion
        {
            get
            {
                return this.sampleVersion;
            }
            set
            {
                if (!Equals(this.sampleVersion, value))
                {
                    this.sampleVersion = value;
                    OnPropertyChanged(nameof(SampleVersion));
                }
            }
        }
        #endregion
        #region Command Line
        /*通道拉伸*/
        [Obsolete]
        public void SetChannelRange(Int32 channelIndex, Int32 rangeIndexDelta)
        {
            // channelIndex is a zero-based position in AnalogChannels, unlike the one-based
            // channel Index. A position at or past Count is ignored.
            if (channelIndex >= AnalogChannels.Count)
            {
                return;
            }
            AnalogChannelViewModel channel = AnalogChannels[channelIndex];
            // Example with the constructor's ranges: Range 2 sits at position 2, and delta +3
            // reaches position 5, which is 20. Delta -9 clamps to 0.5 and +30 clamps to 1000000. A
            // Range not in the list resets to the first entry and the delta is dropped.
            Int32 index = channel.AvaliableRanges.IndexOf(channel.Range);
            if (index == -1)
            {
                channel.Range = channel.AvaliableRanges[0];
                return;
            }
            index = index + rangeIndexDelta;
            if (index < 0)
            {
                index = 0;
            }
            else
            {
                index = Math.Min(index, channel.AvaliableRanges.Count - 1);
            }
            channel.Range = channel.AvaliableRanges[index];
        }
        #endregion
        #region Refresh UI
        /// <summary>
        /// Init time range for a sample config
        /// </summary>
        public void InitTimeRange()
        {
            // Needs at least six TimeRangeItems, as InitTimeRanges provides. The calls after the
            // assignment repeat what the setter does, so the chart is set even when the same item
            // was already selected.
            SelectedTimeRangeItem = TimeRangeItems[5];
            Chart.SetPointRange(SelectedTimeRangeItem.Value);
            Chart.SetTimeInterval(SampleModel.SelectedSampleRating);
        }
        /// <summary>
        /// Init value range for a sample config
        /// </summary>
        public void InitChannelConfig(double range, double offset)
        {
            // Every analog channel gets the same range and offset, both in its view model and on
            // the chart by channel Index.
            foreach (AnalogChannelViewModel channel in AnalogChannels)
            {
                channel.Range = range;
                channel.Offset = offset;
                Chart.SetAnalogRange(channel.Index, range);
                Chart.SetAnalogOffset(channel.Index, offset);
            }
        }
        protected virtual void OnAnalogChannelChanged()
        {
            // Requires a non-null AnalogChannel. The chosen channel becomes the chart's scale
            // channel and shows its ticks.
            Chart.SetScaleChannel(AnalogChannel.Index);
            AnalogChannel.EnableShowTick = true;
            if (!IsRunning)
            {
                Chart.Refresh(ChartRefreshOperation.Refresh);
            }
        }
        /// <summary>
        /// 更改时基量程
        /// </summary>
        private void OnSelectedTimeRangeItem()
        {
            // Both guards make a cleared chart or a cleared selection a no-op instead of an
            // exception.
            if (Chart == null)
            {
                return;
            }
            if (SelectedTimeRangeItem == null)
            {
                return;
            }
            Chart.SetPointRange(SelectedTimeRangeItem.Value);
            Chart.SetTimeInterval(SampleModel.SelectedSampleRating);
            if (!IsRunning)
            {
                Chart.Refresh(ChartRefreshOperation.Refresh);
            }
        }
        /// <summary>
        /// 更改模拟量通道量程
        /// </summary>
        public void ScrollAnalogRange(Int32 indexDelta)
        {
            // Clamped stepping on the current AnalogChannel. From Range 5 (position 3), delta -1
            // gives 2 and +20 clamps to 1000000. A Range not found in the list selects position 0
            // and ignores the delta.
            Int32 index = this.AnalogChannel.AvaliableRanges.IndexOf(AnalogChannel.Range);
            if (index >= 0)
            {
                index = index + indexDelta;
                if (index < 0)
                {
                    index = 0;
                }
                else
                {
                    index = Math.Min(index, AnalogChannel.AvaliableRanges.Count - 1);
                }
            }
            else
            {
                index = 0;
            }
            this.AnalogChannel.Range = this.AnalogChannel.AvaliableRanges[index];
        }
        /// <summary>
        /// 选择点数
        /// </summary>
        public void ScrollPointRange(Int32 indexDelta)
        {
            // With the default item at position 5 (50 points), delta -2 selects 10 and +10 clamps
            // to 500. With nothing selected, the first item is chosen. The setter then pushes the
            // new range to the chart.
            Int32 index = TimeRangeItems.IndexOf(SelectedTimeRangeItem);
            if (index >= 0)
            {
                index = index + indexDelta;
                if (index < 0)
                {
                    index = 0;
                }
                else
                {
                    index = Math.Min(index, TimeRangeItems.Count - 1);
                }
            }
            else
            {
                index = 0;
            }
            SelectedTimeRangeItem = TimeRangeItems[index];
        }
        public void ScrollAnalogChannel(Int32 indexDelta)
        {
            // Moves the selected analog channel by position, clamped to the list. Setting
            // AnalogChannel makes that channel the chart's scale channel. AnalogChannels must not
            // be empty.
            Int32 index = this.AnalogChannels.IndexOf(AnalogChannel);
            if (index >= 0)
            {
                index = index + indexDelta;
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
        #endregion
        #region Behavior
        public void DeleteHistoryItem()
        {
            // The histories are removed from the oldest on, so the chart index of each one still to
            // be removed stays as it is.
            for (Int32 index = SampleHistory.Count - 1; index >= 0; index--)
            {
                // Only histories whose Visible is set are deleted. For each one, every analog
                // channel's points are removed under both values of the last RemovePoints argument
                // before the chart drops its visibility entry.
                SampleHistoryViewModel history = SampleHistory[index];
                if (history.Visible)
                {
                    foreach (AnalogChannelViewModel channel in AnalogChannels)
                    {
                        Chart.RemovePoints(channel.Index, history.Index, true);
                        Chart.RemovePoints(channel.Index, history.Index, false);
                    }

                    Chart.RemoveHistoryVisiable(history.Index);
                    SampleHistory.Remove(history);
                }
            }
            // Renumbers the survivors so Index again equals list position. For example, keeping
            // old positions 0 and 3 out of four gives 0 and 1.
            for (Int32 index = 0; index < SampleHistory.Count; index++)
            {
                SampleHistory[index].Index = index;
            }
            Chart.Refresh();

        }
        public void ClearHistoryItem()
        {
            // Unlike DeleteHistoryItem, this empties the list and the chart regardless of
            // visibility.
            SampleHistory.Clear();
            Chart.Clear();
            Chart.Refresh();
        }
        /// <summary>
        /// Takes one frame in SingleFrameWithHighPrecision mode. In Continuous mode frames follow
        /// one another, a frame's time apart, until this is called again.
        /// </summary>
        public void Sample()
        {
            // A call while running acts as a stop. Only the Continuous branch leaves IsRunning
            // true, so only a timer started there is ever stopped here.
            if (IsRunning)
            {
                sampleTimer.Stop();
                IsRunning = false;
                return;
            }
            IsRunning = true;
            if (SampleModel.SelectedSampleMode == SampleMode.Continuous)
            {
                // The interval is SelectedSampleRating times DriveClient.FrameLength milliseconds:
                // a rating of 2 with a FrameLength of 100 would give 200 ms. DispatcherTimer ticks
                // on the dispatcher thread, and the first frame arrives one interval after Start.
                sampleTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(SampleModel.SelectedSampleRating * DriveClient.FrameLength) };
                sampleTimer.Tick += (sender, e) => AddFrame();
                sampleTimer.Start();
            }
            else
            {
                // Any mode other than Continuous reads one frame synchronously. IsRunning goes
                // true then false around it, which toggles CanEdit on every channel.
                AddFrame();
                IsRunning = false;
            }
        }
        /// <summary>
        /// Puts a frame from the drive onto the chart as its newest history, which the chart holds
        /// at index 0.
        /// </summary>
        private void AddFrame()
        {
            // Each pair names a channel by Index and IsAnalog and carries its samples, read at the
            // selected sample rating.
            foreach (var samples in ScopeService.ReadFrame(SampleModel.SelectedSampleRating))
            {
                Chart.AddPoints(samples.Key.Index, samples.Value, samples.Key.IsAnalog);
            }
            // Inserted at the front so that list position matches the chart's history index.
            SampleHistory.Insert(0, new SampleHistoryViewModel(this));
            // The chart drops its oldest history past HistoryCountMax, and so does the list.
            if (SampleHistory.Count > ChartChannel.HistoryCountMax)
            {
                SampleHistory.RemoveAt(SampleHistory.Count - 1);
            }
            // Each history moved one place on the chart, so the chart is told again which of
            // them are shown.
            for (Int32 index = 0; index < SampleHistory.Count; index++)
            {
                // Example: if the histories at 0 and 1 were shown before the insert, they now sit
                // at 1 and 2, and their Visible values are sent for indices 1 and 2.
                SampleHistory[index].Index = index;
                Chart.SetHistoryVisiable(index, SampleHistory[index].Visible);
            }
            SampleHistory[0].Visible = true;
            // This hides the older histories without HistoryOverlap, and refreshes the chart.
            OnHistoryOverlapChanged();
            // Raised only after the chart and SampleHistory agree, so handlers see the new frame
            // in both.
            FrameAdded?.Invoke(this, EventArgs.Empty);
        }
        public void ResetSampleCondition()
        {
            // Restores fixed defaults: single high-precision mode, rating 1, and the trigger mode
            // whose Value is 0, left unchanged if no mode has it.
            SampleModel.SelectedSampleMode = SampleMode.SingleFrameWithHighPrecision;
            SampleModel.SelectedSampleRating = 1;

            foreach (TriggerMode mode in TriggerSetup.TriggerModes)
            {
                if (mode.Value == 0)
                {
                    TriggerSetup.SelectedTriggerMode = mode;
                    break;
                }
            }

            // Picks the first entry of each trigger source list, so neither list may be empty.
            TriggerSetup.SelectedTriggerSource0 = TriggerSetup.TriggerSources0[0];
            TriggerSetup.SelectedTriggerSource1 = TriggerSetup.TriggerSources1[0];
            TriggerSetup.TriggerThreshold = 30;
            TriggerSetup.Position = 20;

            foreach (AnalogChannelViewModel channel in AnalogChannels)
            {
                channel.SelectedAxisIndex = 0;
                channel.Is32Bit = false;

                // Channels 1 to 6 each get a fixed function number. A number missing from a
                // channel's function list leaves its function unchanged, and channels past 6 keep
                // theirs.
                if (channel.Index == 1)
                {
                    SetAnalogChannelFunction(channel, 73);
                }
                if (channel.Index == 2)
                {
                    SetAnalogChannelFunction(channel, 3);
                }
                if (channel.Index == 3)
                {
                    SetAnalogChannelFunction(channel, 65);
                }
                if (channel.Index == 4)
                {
                    SetAnalogChannelFunction(channel, 129);
                }
                if (channel.Index == 5)
                {
                    SetAnalogChannelFunction(channel, 5);
                }
                if (channel.Index == 6)
                {
                    SetAnalogChannelFunction(channel, 128);
                }
            }

            foreach (DigitalChannelViewModel channel in DigitalChannels)
            {
                channel.SelectedAxisIndex = 0;
                // Every digital channel moves to axis position 0 and to function number 0, if its
                // list has one.
                SetDigitalChannelFunction(channel, 0);
            }
        }
        public void InitTimeRanges(Double sampleRate)
        {
            TimeRangeItems.Clear();
            // Point counts per screen. Each gets a time label from GetStringWithUnit for the given
            // sampleRate.
            int[] timeRanges = new int[] { 1, 2, 5, 10, 20, 50, 100, 200, 500 };
            for (int i = 0; i < timeRanges.Length; i++)
            {
                TimeRangeItems.Add(new ValueNameViewModel<Double>(timeRanges[i], GetStringWithUnit(timeRanges[i], sampleRate)));
            }

            ResetDefaultTimeRange();
        }


        private String GetStringWithUnit(double rangePoint, double sampleRating)
        {
            // The label is points times rating, in ms below 1000 and in s from 1000 up. For
            // example, 20 points at 0.5 give "10ms", and 500 points at 5 give 2500, shown as
            // "2.5s".
            double realRange = rangePoint * sampleRating;
            if (realRange < 1000)
            {
                return string.Format("{0}ms", realRange);
            }
            return string.Format("{0}s", realRange / 1000);
        }

        public void ResetDefaultTimeRange()
        {
            // Position 5 (50 points) needs at least six items. The explicit call applies the range
            // to the chart even when the setter saw no change and skipped its own call.
            SelectedTimeRangeItem = TimeRangeItems[5];
            OnSelectedTimeRangeItem();
        }
        private void SetAnalogChannelFunction(AnalogChannelViewModel vm, Int32 functionNumber)
        {
            // The first function whose Number matches wins. With no match, SelectedChannelFunction
            // is left untouched.
            foreach (AnalogChannelFunction function in vm.ChannelFunctions)
            {
                if (function.Number == functionNumber)
                {
                    vm.SelectedChannelFunction = function;
                    return;
                }
            }
        }
        private void SetDigitalChannelFunction(DigitalChannelViewModel vm, Int32 functionNumber)
        {
            // Same first-match rule as SetAnalogChannelFunction, applied to digital functions.
            foreach (DigitalChannelFunction function in vm.ChannelFunctions)
            {
                if (function.Number == functionNumber)
                {
                    vm.SelectedChannelFunction = function;
                    return;
                }
            }
        }
        public void Clear()
        {
            // ObservableCollection.Clear raises a Reset action, which the channel collection
            // handlers pass over, so the chart is not asked to drop channels here.
            this.SampleModel.SampleModes.Clear();
            this.SampleModel.SampleRatings.Clear();
            this.TriggerSetup.TriggerSources0.Clear();
            this.TriggerSetup.TriggerSources1.Clear();
            this.AnalogChannels.Clear();
            this.DigitalChannels.Clear();
            this.SampleHistory.Clear();
        }
        #endregion
        #region Event Response
        private void OnHistoryOverlapChanged()
        {
            // With overlap on, each history keeps its own visibility. With it off, all are hidden
            // and only the newest, at position 0, is shown again. The chart redraws either way.
            Boolean overlap = HistoryOverlap;
            if (!overlap)
            {
                foreach (SampleHistoryViewModel history in SampleHistory)
                {
                    history.Visible = overlap;
                }
                if (SampleHistory.Count > 0)
                {
                    SampleHistory[0].Visible = true;
                }
            }
            Chart.Refresh(ChartRefreshOperation.Refresh);
        }
        private void OnIsRunningChanged()
        {
            // The chain IsRunning → CanEdit → OnCanEditChanged means starting a sample locks
            // editing on every channel and stopping unlocks it.
            CanEdit = !IsRunning;
        }

        private void OnCanEditChanged()
        {
            foreach (AnalogChannelViewModel channel in AnalogChannels)
            {
                channel.CanEdit = CanEdit;
            }
            foreach (DigitalChannelViewModel channel in DigitalChannels)
            {
                channel.CanEdit = CanEdit;
            }
        }
        private void AnalogChannelsChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            // An Add builds a chart channel from the view model's Index, Range, Offset and colour,
            // and a Remove drops it by Index. Other actions fall through untouched.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        foreach (AnalogChannelViewModel channelViewModel in e.NewItems)
                        {
                            Chart.AddAnalogChannel(channelViewModel.Index, channelViewModel.Range, channelViewModel.Offset, StringToBrush(channelViewModel.Color));
                        }
                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                    {
                        foreach (AnalogChannelViewModel channelViewModel in e.OldItems)
                        {
                            Chart.RemoveAnalogChannel(channelViewModel.Index);
                        }
                        break;
                    }
            }
        }
        private void OnSelectAxisIndexChanged()
        {
            Int32 index = this.SelectAxisIndex;
            // Out-of-range values, including the initial -1, change nothing.
            if (index < 0 || index >= this.Axises.Count)
            {
                return;
            }
            foreach (AnalogChannelViewModel channel in AnalogChannels)
            {
                channel.SelectedAxisIndex = index;
            }
            foreach (DigitalChannelViewModel channel in DigitalChannels)
            {
                channel.SelectedAxisIndex = index;
            }
            // Takes the trigger source at the same position as the axis, so TriggerSources0 needs
            // at least as many entries as Axises.
            this.TriggerSetup.SelectedTriggerSource0 = this.TriggerSetup.TriggerSources0[index];
        }
        private void HandleDigitalAxisChanged(Object sender, AxisViewModel e)
        {
            // When the axis chosen by one digital channel has CanSelectAll, every other digital
            // channel follows it there. The sender is skipped because it already holds that axis.
            // e.Axis is one-based, as the constructor numbers axes from 1, hence the minus one.
            if (e.CanSelectAll)
            {
                foreach (DigitalChannelViewModel channel in this.DigitalChannels)
                {
                    if (!ReferenceEquals(channel, sender))
                    {
                        channel.SelectedAxisIndex = e.Axis - 1;
                    }
                }
            }
        }
        private void DigitalChannelChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (DigitalChannelViewModel channel in e.NewItems)
                {
                    this.Chart.AddDigitalChannel(channel.Index, channel.Range, channel.Offset, StringToBrush(channel.Color));
                    // Subscribed once per added channel, so the handler above reaches every
                    // channel added through the collection.
                    channel.AxisChanged += this.HandleDigitalAxisChanged;
                }
            }
        }
        public static System.Windows.Media.Brush StringToBrush(String color)
        {
            // Parses the hex after '#', then reads the bytes from BitConverter in the machine's
            // byte order. On little-endian, "#123456" yields 0x56, 0x34 and 0x12, and the brush
            // becomes FromRgb(0x12, 0x34, 0x56). Text that is not hex makes Convert.ToInt32 throw
            // FormatException.
            Byte[] colorBytes = System.BitConverter.GetBytes(System.Convert.ToInt32(color.TrimStart(new char[] { '#' }), 16));
            if (colorBytes.Length < 3)
            {
                return System.Windows.Media.Brushes.Black;
            }
            return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(colorBytes[2], colorBytes[1], colorBytes[0]));
        }
        #endregion
        public IEnumerable<AnalogChannelFunction> GetGroupFunctions(int axisIndex)
        {
            // axisIndex is one-based. Where and Select run lazily, so copies are made each time
            // the result is enumerated. An axis in no group yields -1, which matches only
            // functions whose GroupIndex is -1.
            int groupIndex = this.GetGroupIndex(axisIndex);
            return this.functions.Where(x => x.GroupIndex == groupIndex).Select(x => x.Copy());
        }

        public int GetGroupIndex(int axisIndex)
        {
            // Converts to the zero-based axis indices stored in axisGroups. With the constructor
            // example, 3 becomes 2, which is found in group 1. The first group met that contains
            // the axis wins, and -1 means none does.
            axisIndex--;
            int result = -1;
            foreach (KeyValuePair<int, List<int>> kv in this.axisGroups)
            {
                if (kv.Value.Contains(axisIndex))
                {
                    result = kv.Key;
                    break;
                }
            }
            return result;
        }

        private bool ValidateRange(int low, int high, int value)
        {
            // Inclusive at both ends. With an empty list, high is -1 and no value passes.
            return value >= low && value <= high;
        }

        private void OnSelectedSampleConfigIndexChanged()
        {
            // A selection outside the list, such as -1, loads nothing and keeps the remembered
            // index. Moving from 0 to 2 saves into config 0 and then loads 2, while moving from 2
            // to 0 just loads 0.
            if (this.ValidateRange(0, this.SampleConfigList.Count - 1, this.SelectedSampleConfigIndex))
            {
                if (this._preSelectedSampleConfigIndex == 0)
                {
                    this.SaveSampleConfigViewModel(this.SampleConfigList[0]);
                }
                this.RefreshSampleConfigViewModel();
                this._preSelectedSampleConfigIndex = this.SelectedSampleConfigIndex;
            }

        }
        public void Initialize()
        {
            // The quick config always sits at position 0, ahead of the configs stored for this
            // driver series and bus type. SampleConfigNames mirrors this list position by
            // position.
            this.SampleConfigList = new ObservableCollection<SampleConfig>();
            this.SampleConfigList.Add(SampleConfig.QuickConfig);
            IEnumerable<SampleConfig> configs = this.sampleConfigManager.GetSampleConfig(this.Info.DriverSeries, this.Info.BusType);
            foreach (SampleConfig config in configs)
            {
                this.SampleConfigList.Add(config);
            }

            var query = from sc in this.SampleConfigList select new TextViewModel(sc.Name);
            this.SampleConfigNames = new ObservableCollection<TextViewModel>(query);
            // Changing from -1 loads config 0 through OnSelectedSampleConfigIndexChanged.
            this.SelectedSampleConfigIndex = 0;
        }
        public void AddSampleConfig(SampleConfig sc)
        {
            // Both lists grow together, so a name's position keeps pointing at its config.
            this.SampleConfigList.Add(sc);
            this.SampleConfigNames.Add(new TextViewModel(sc.Name));
        }

        public void DeleteSampleConfig(SampleConfig sc)
        {
            // A config not in the list is ignored; otherwise the same position is removed from
            // both lists.
            int index = this.SampleConfigList.IndexOf(sc);
            if (index < 0)
            {
                return;
            }
            this.SampleConfigList.RemoveAt(index);
            this.SampleConfigNames.RemoveAt(index);
        }

        public void UpdateSampleConfig()
        {
            // Requires a valid selection. It writes the current settings into the selected config,
            // then passes the whole list to the manager for this series and bus type.
            SampleConfig sc = this.SampleConfigList[this.SelectedSampleConfigIndex];
            this.SaveSampleConfigViewModel(sc);
            this.ConfigManager.Save(this.SampleConfigList, this.Info.DriverSeries, this.Info.BusType);
        }

        public void RefreshSampleConfigNames()
        {
            for (int index = 0; index < this.SampleConfigNames.Count; index++)
            {
                // Copies names only for positions present in both lists.
                if (index < this.SampleConfigList.Count)
                {
                    this.SampleConfigNames[index].Name = this.SampleConfigList[index].Name;
                }
            }
        }

        public void SaveSampleConfigViewModel(SampleConfig config)
        {
            config.SampleMode = (int)this.SampleModel.SelectedSampleMode;
            // Stores the rating's position in SampleRatings, not the rating itself. This is -1 if
            // the rating is missing, and RefreshSampleConfigViewModel maps -1 back to the first
            // rating.
            config.SampleInteval = this.SampleModel.SampleRatings.IndexOf(this.SampleModel.SelectedSampleRating);
            config.TriggerSource = this.TriggerSetup.SelectedTriggerSource0.Value;
            config.TriggerCondition = this.TriggerSetup.SelectedTriggerSource1.Value;
            config.TriggerMode = this.TriggerSetup.SelectedTriggerMode.Value;
            config.TriggerThreshold = this.TriggerSetup.TriggerThreshold;
            config.TriggerPostion = this.TriggerSetup.Position;

            foreach (AnalogChannelViewModel channel in this.AnalogChannels)
            {
                // Channel Index is one-based and config entries are zero-based. Channels beyond
                // the config's entries are not saved, and Axis is stored one-based.
                int chIndex = channel.Index - 1;
                if (config.AnalogConfig.Count > chIndex)
                {
                    config.AnalogConfig[chIndex].Axis = channel.SelectedAxisIndex + 1;
                    config.AnalogConfig[chIndex].Is32Bit = channel.Is32Bit;
                    config.AnalogConfig[chIndex].Function = channel.SelectedChannelFunction.Number;
                }
            }
            foreach (DigitalChannelViewModel channel in this.DigitalChannels)
            {
                int chIndex = channel.Index - 1;
                if (config.DigitalConfig.Count > chIndex)
                {
                    config.DigitalConfig[chIndex].Axis = channel.SelectedAxisIndex + 1;
                    config.DigitalConfig[chIndex].Function = channel.SelectedChannelFunction.Number;
                }
            }
        }
        public void RefreshSampleConfigViewModel()
        {
            SampleConfig config = this.SampleConfigList[this.SelectedSampleConfigIndex];
            this.SampleModel.SelectedSampleMode = (SampleMode)config.SampleMode;

            double selectedSampleRating;
            // A stored position out of range falls back to the first rating, or to 0 if
            // SampleRatings is empty.
            if (config.SampleInteval < 0 || config.SampleInteval >= this.SampleModel.SampleRatings.Count)
            {
                selectedSampleRating = this.SampleModel.SampleRatings.FirstOrDefault();
            }
            else
            {
                selectedSampleRating = this.SampleModel.SampleRatings[config.SampleInteval];
            }
            this.SampleModel.SelectedSampleRating = selectedSampleRating;

            // Trigger sources and the trigger mode are matched by Value. With no match, the
            // current selection stays.
            for (int index = 0; index < this.TriggerSetup.TriggerSources0.Count; index++)
            {
                if (this.TriggerSetup.TriggerSources0[index].Value == config.TriggerSource)
                {
                    this.TriggerSetup.SelectedTriggerSource0 = this.TriggerSetup.TriggerSources0[index];
                    break;
                }
            }

            for (int index = 0; index < this.TriggerSetup.TriggerSources1.Count; index++)
            {
                if (this.TriggerSetup.TriggerSources1[index].Value == config.TriggerCondition)
                {
                    this.TriggerSetup.SelectedTriggerSource1 = this.TriggerSetup.TriggerSources1[index];
                    break;
                }
            }
            for (int index = 0; index < this.TriggerSetup.TriggerModes.Count; index++)
            {
                if (this.TriggerSetup.TriggerModes[index].Value == config.TriggerMode)
                {
                    this.TriggerSetup.SelectedTriggerMode = this.TriggerSetup.TriggerModes[index];
                    break;
                }
            }

            this.TriggerSetup.TriggerThreshold = config.TriggerThreshold;
            // The stored position is narrowed to ushort, so values outside 0 to 65535 wrap.
            this.TriggerSetup.Position = (ushort)config.TriggerPostion;

            foreach (AnalogChannelViewModel channel in this.AnalogChannels)
            {
                int chIndex = channel.Index - 1;
                if (config.AnalogConfig.Count > chIndex)
                {
                    // Axis goes back to zero-based. The function starts at the first in the list
                    // and is replaced by the one whose Number matches, so an unknown stored number
                    // leaves the first. ChannelFunctions must not be empty.
                    channel.SelectedAxisIndex = config.AnalogConfig[chIndex].Axis - 1;
                    channel.Is32Bit = config.AnalogConfig[chIndex].Is32Bit;
                    channel.SelectedChannelFunction = channel.ChannelFunctions[0];
                    for (int f = 0; f < channel.ChannelFunctions.Count; f++)
                    {
                        if (channel.ChannelFunctions[f].Number == config.AnalogConfig[chIndex].Function)
                        {
                            channel.SelectedChannelFunction = channel.ChannelFunctions[f];
                            break;
                        }
                    }
                }
                else
                {
                    // A channel with no config entry keeps its axis and width but falls back to
                    // the first function.
                    channel.SelectedChannelFunction = channel.ChannelFunctions[0];
                }
            }

            foreach (DigitalChannelViewModel channel in this.DigitalChannels)
            {
                // Same rules as the analog loop: one-based Index against zero-based entries, a
                // first-function default, and a match by Number.
                int chIndex = channel.Index - 1;
                if (config.DigitalConfig.Count > chIndex)
                {
                    channel.SelectedAxisIndex = config.DigitalConfig[chIndex].Axis - 1;
                    channel.SelectedChannelFunction = channel.ChannelFunctions[0];
                    for (int f = 0; f < channel.ChannelFunctions.Count; f++)
                    {
                        if (channel.ChannelFunctions[f].Number == config.DigitalConfig[chIndex].Function)
                        {
                            channel.SelectedChannelFunction = channel.ChannelFunctions[f];
                            break;
                        }
                    }
                }
                else
                {
                    channel.SelectedChannelFunction = channel.ChannelFunctions[0];
                }
            }
        }

    }
}

/*
 * Supplies fixed English display texts through static get-only properties, each initialized once
 * when the class is first used, plus two lookup arrays for trigger sources and edges.
 */
namespace CyleMex
{
    /// <summary>
    /// The display texts shared by the Blackbox viewer and the oscilloscope. TriggerSources and
    /// TriggerEdges are indexed by the trigger source and edge numbers.
    /// </summary>
    public static class StringResource
    {
        public static string EmptyText { get; } = "(None)";

        public static string SampleSetupTabText { get; } = "Sample";

        public static string SampleSetupText { get; } = "Sample setup";

        public static string TriggerConditionText { get; } = "Trigger condition";

        public static string AnalogChannelText { get; } = "Analog channels";

        public static string DigitalChannelText { get; } = "Digital channels";

        public static string ChannelSetupText { get; } = "Channel setup";

        public static string ValueScaleChText { get; } = "Value scale";

        public static string TimeRangeText { get; } = "Time range";

        public static string CursorText { get; } = "Cursor";

        public static string AutoAdaptText { get; } = "Auto adapt";

        /// <summary>
        /// The unit matches SampleViewModel, whose offered periods are in milliseconds.
        /// </summary>
        public static string SampleIntervalText { get; } = "Sample interval (ms)";

        public static string DataCoverModeText { get; } = "Data cover mode";

        public static string TriggerModeText { get; } = "Trigger mode";

        public static string ErrorCodeText { get; } = "Error code";

        public static string TriggerPositonText { get; } = "Trigger position";

        public static string TriggerSourceText { get; } = "Trigger source";

        public static string TriggerThresholdText { get; } = "Trigger threshold";

        public static string TriggerEdgeText { get; } = "Trigger edge";

        public static string UndefinedText { get; } = "Undefined";

        /// <summary>
        /// TriggerViewModel joins this with the axis number, giving "Axis 1", "Axis 2" and so on
        /// for the axis trigger sources.
        /// </summary>
        public static string AxisText { get; } = "Axis";

        public static string ChannelSetupTabText { get; } = "Channels";

        public static string HistorySampleText { get; } = "History";

        public static string OverlapScopeText { get; } = "Overlap";

        public static string ClearText { get; } = "Clear";

        public static string DeleteText { get; } = "Delete";

        public static string SampleText { get; } = "Sample";

        public static string ResetSampleSetupText { get; } = "Reset";

        public static string KeepChannelScaleText { get; } = "Keep current scale";

        public static string SampleConfiguration { get; } = "Sample configuration";

        /// <summary>
        /// SampleConfig.QuickConfig takes its name from here, but
        /// SampleConfigManager.GetSampleConfig overwrites that name with the one stored in the
        /// file.
        /// </summary>
        public static string QuickConfigText { get; } = "Quick configuration";

        public static string Settings { get; } = "Settings";

        public static string Comment { get; } = "Comment";

        public static string RemarkText { get; } = "Remark";

        /// <summary>
        /// Entry 0 stands for no source, so a source number n reads entry n; any number outside 0
        /// to 4 throws IndexOutOfRangeException on lookup.
        /// </summary>
        public static string[] TriggerSources { get; } = { "None", "Analog channel 1", "Analog channel 2", "Digital channel 1", "Digital channel 2" };

        /// <summary>
        /// Get-only stops the array from being replaced but not its elements from being written,
        /// and any such write is seen by every reader; edge numbers 0 to 2 are valid.
        /// </summary>
        public static string[] TriggerEdges { get; } = { "Rising edge", "Falling edge", "Both edges" };
    }
}

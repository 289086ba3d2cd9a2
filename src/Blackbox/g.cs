/*
 * Holds one shared, read-only PropertyChangedEventArgs instance per property name, so code that
 * raises PropertyChanged can pass a ready object instead of allocating new event arguments on
 * every change. Each field is created once, when the type is first used, and its PropertyName is
 * the field's own name written as a string literal. PropertyChangedEventArgs exposes PropertyName
 * only for reading, so one instance can be handed to any number of handlers and threads. The class
 * is internal and static and holds nothing but these fields, so only code in this assembly can
 * reach them.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Blackbox
{
	/// <summary>
	/// The GeneratedCode attribute names PropertyChanged.Fody as the producer of this class, and
	/// DebuggerNonUserCode makes the debugger step over it. The StructLayout attribute concerns the
	/// layout of instance fields, and the class declares only static ones.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), GeneratedCode("PropertyChanged.Fody", "3.4.0.0"), DebuggerNonUserCode]
	static internal class g
	{
		/// <summary>
		/// A handler or binding that listens for a property compares its name with PropertyName.
		/// The string in each field must therefore equal the property name exactly, including case,
		/// or that property's change notifications go unmatched.
		/// </summary>
		internal readonly static System.ComponentModel.PropertyChangedEventArgs AnalogChannel = new System.ComponentModel.PropertyChangedEventArgs("AnalogChannel");
		/// <summary>
		/// AnalogChannels and DigitalChannels, AnalogChannelSources and DigitalChannelSources,
		/// AnalogChannelText and DigitalChannelText, and AnalogData and DigitalData form pairs that
		/// differ only by prefix. AnalogChannel has no digital counterpart here. Each entry still
		/// needs its own instance, because one PropertyChangedEventArgs carries exactly one name.
		/// </summary>
		internal readonly static System.ComponentModel.PropertyChangedEventArgs AnalogChannels = new System.ComponentModel.PropertyChangedEventArgs("AnalogChannels");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs AnalogChannelSources = new System.ComponentModel.PropertyChangedEventArgs("AnalogChannelSources");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs AnalogChannelText = new System.ComponentModel.PropertyChangedEventArgs("AnalogChannelText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs AnalogData = new System.ComponentModel.PropertyChangedEventArgs("AnalogData");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs AutoAdaptText = new System.ComponentModel.PropertyChangedEventArgs("AutoAdaptText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs ChannelSetupText = new System.ComponentModel.PropertyChangedEventArgs("ChannelSetupText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Chart = new System.ComponentModel.PropertyChangedEventArgs("Chart");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Color = new System.ComponentModel.PropertyChangedEventArgs("Color");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs CursorText = new System.ComponentModel.PropertyChangedEventArgs("CursorText");
		/// <summary>
		/// Cycle, DataCoverMode, DataCoverModeRemark, DataSet, Edge, EdgeRemark, ErrorCode, Level,
		/// Source, SourceRemark, TriggerMode and TriggerModeRemark have the same names as
		/// properties of BlackboxItem. BlackboxItem, as shown, uses plain auto-properties and
		/// declares no PropertyChanged event of its own.
		/// </summary>
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Cycle = new System.ComponentModel.PropertyChangedEventArgs("Cycle");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs DataCoverMode = new System.ComponentModel.PropertyChangedEventArgs("DataCoverMode");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs DataCoverModeRemark = new System.ComponentModel.PropertyChangedEventArgs("DataCoverModeRemark");
		/// <summary>
		/// The Text and Remark variants, such as DataCoverModeText, are separate names. An event
		/// raised with DataCoverMode tells listeners nothing about DataCoverModeText unless that
		/// instance is raised as well.
		/// </summary>
		internal readonly static System.ComponentModel.PropertyChangedEventArgs DataCoverModeText = new System.ComponentModel.PropertyChangedEventArgs("DataCoverModeText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs DataSet = new System.ComponentModel.PropertyChangedEventArgs("DataSet");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs DependentFrequence = new System.ComponentModel.PropertyChangedEventArgs("DependentFrequence");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs DependentInterval = new System.ComponentModel.PropertyChangedEventArgs("DependentInterval");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs DigitalChannels = new System.ComponentModel.PropertyChangedEventArgs("DigitalChannels");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs DigitalChannelSources = new System.ComponentModel.PropertyChangedEventArgs("DigitalChannelSources");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs DigitalChannelText = new System.ComponentModel.PropertyChangedEventArgs("DigitalChannelText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs DigitalData = new System.ComponentModel.PropertyChangedEventArgs("DigitalData");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Edge = new System.ComponentModel.PropertyChangedEventArgs("Edge");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs EdgeRemark = new System.ComponentModel.PropertyChangedEventArgs("EdgeRemark");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs EdgeText = new System.ComponentModel.PropertyChangedEventArgs("EdgeText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs ErrorCode = new System.ComponentModel.PropertyChangedEventArgs("ErrorCode");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs ErrorCodeText = new System.ComponentModel.PropertyChangedEventArgs("ErrorCodeText");
		/// <summary>
		/// ErrorCodeVisiable, IsVeritalEnable, TriggerPositonText and Visiable must keep exactly
		/// these spellings. A binding path written with these names matches only these strings, so
		/// changing one literal alone leaves its listeners waiting on a name that is never raised.
		/// </summary>
		internal readonly static System.ComponentModel.PropertyChangedEventArgs ErrorCodeVisiable = new System.ComponentModel.PropertyChangedEventArgs("ErrorCodeVisiable");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Index = new System.ComponentModel.PropertyChangedEventArgs("Index");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs IsAnalog = new System.ComponentModel.PropertyChangedEventArgs("IsAnalog");
		/// <summary>
		/// IsHorizontalEnable and IsVeritalEnable are independent entries, so raising one never
		/// notifies listeners of the other.
		/// </summary>
		internal readonly static System.ComponentModel.PropertyChangedEventArgs IsHorizontalEnable = new System.ComponentModel.PropertyChangedEventArgs("IsHorizontalEnable");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs IsSelected = new System.ComponentModel.PropertyChangedEventArgs("IsSelected");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs IsVeritalEnable = new System.ComponentModel.PropertyChangedEventArgs("IsVeritalEnable");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Level = new System.ComponentModel.PropertyChangedEventArgs("Level");
		/// <summary>
		/// Max, Mean, Min, Offset, Range, Unit and Value are short, general names. One instance
		/// serves every class in this assembly that raises a property of that name, whichever type
		/// declares it.
		/// </summary>
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Max = new System.ComponentModel.PropertyChangedEventArgs("Max");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Mean = new System.ComponentModel.PropertyChangedEventArgs("Mean");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Min = new System.ComponentModel.PropertyChangedEventArgs("Min");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Name = new System.ComponentModel.PropertyChangedEventArgs("Name");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Offset = new System.ComponentModel.PropertyChangedEventArgs("Offset");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs OffsetText = new System.ComponentModel.PropertyChangedEventArgs("OffsetText");
		/// <summary>
		/// PointRange, PointRangeCollection and ValueRangeCollection are three different names, and
		/// raising one does not notify listeners of the others.
		/// </summary>
		internal readonly static System.ComponentModel.PropertyChangedEventArgs PointRange = new System.ComponentModel.PropertyChangedEventArgs("PointRange");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs PointRangeCollection = new System.ComponentModel.PropertyChangedEventArgs("PointRangeCollection");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Range = new System.ComponentModel.PropertyChangedEventArgs("Range");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs SampleCondition = new System.ComponentModel.PropertyChangedEventArgs("SampleCondition");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs SampleIntervalText = new System.ComponentModel.PropertyChangedEventArgs("SampleIntervalText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs SampleSetupTabText = new System.ComponentModel.PropertyChangedEventArgs("SampleSetupTabText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs SampleSetupText = new System.ComponentModel.PropertyChangedEventArgs("SampleSetupText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs ScaleText = new System.ComponentModel.PropertyChangedEventArgs("ScaleText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Source = new System.ComponentModel.PropertyChangedEventArgs("Source");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs SourceRemark = new System.ComponentModel.PropertyChangedEventArgs("SourceRemark");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs SourceText = new System.ComponentModel.PropertyChangedEventArgs("SourceText");
		/// <summary>
		/// T1, T1Brush, T2, T2Brush, V1, V1Brush, V2 and V2Brush also name dependency properties of
		/// MouseClickCursorAdorner. That adorner reports its changes through the dependency
		/// property system, not through these instances, and the Position variants have no
		/// counterpart there.
		/// </summary>
		internal readonly static System.ComponentModel.PropertyChangedEventArgs T1 = new System.ComponentModel.PropertyChangedEventArgs("T1");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs T1Brush = new System.ComponentModel.PropertyChangedEventArgs("T1Brush");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs T1Position = new System.ComponentModel.PropertyChangedEventArgs("T1Position");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs T2 = new System.ComponentModel.PropertyChangedEventArgs("T2");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs T2Brush = new System.ComponentModel.PropertyChangedEventArgs("T2Brush");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs T2Position = new System.ComponentModel.PropertyChangedEventArgs("T2Position");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs TimeRangeText = new System.ComponentModel.PropertyChangedEventArgs("TimeRangeText");
		/// <summary>
		/// The fields run in alphabetical order that ignores case, which is why TMaximum comes
		/// after TimeRangeText. A repeated field name would not compile, and the order makes an
		/// existing entry easy to find before adding one.
		/// </summary>
		internal readonly static System.ComponentModel.PropertyChangedEventArgs TMaximum = new System.ComponentModel.PropertyChangedEventArgs("TMaximum");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs TMinimum = new System.ComponentModel.PropertyChangedEventArgs("TMinimum");
		/// <summary>
		/// The trigger entries split into base values (TriggerCondition, TriggerMode,
		/// TriggerPosition) and display strings ending in Text or Remark. Each is notified on its
		/// own.
		/// </summary>
		internal readonly static System.ComponentModel.PropertyChangedEventArgs TriggerCondition = new System.ComponentModel.PropertyChangedEventArgs("TriggerCondition");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs TriggerConditionText = new System.ComponentModel.PropertyChangedEventArgs("TriggerConditionText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs TriggerEdgeText = new System.ComponentModel.PropertyChangedEventArgs("TriggerEdgeText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs TriggerMode = new System.ComponentModel.PropertyChangedEventArgs("TriggerMode");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs TriggerModeRemark = new System.ComponentModel.PropertyChangedEventArgs("TriggerModeRemark");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs TriggerModeText = new System.ComponentModel.PropertyChangedEventArgs("TriggerModeText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs TriggerPosition = new System.ComponentModel.PropertyChangedEventArgs("TriggerPosition");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs TriggerPositonText = new System.ComponentModel.PropertyChangedEventArgs("TriggerPositonText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs TriggerSourceText = new System.ComponentModel.PropertyChangedEventArgs("TriggerSourceText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs TriggerThresholdText = new System.ComponentModel.PropertyChangedEventArgs("TriggerThresholdText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Unit = new System.ComponentModel.PropertyChangedEventArgs("Unit");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs V1 = new System.ComponentModel.PropertyChangedEventArgs("V1");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs V1Brush = new System.ComponentModel.PropertyChangedEventArgs("V1Brush");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs V1Position = new System.ComponentModel.PropertyChangedEventArgs("V1Position");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs V2 = new System.ComponentModel.PropertyChangedEventArgs("V2");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs V2Brush = new System.ComponentModel.PropertyChangedEventArgs("V2Brush");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs V2Position = new System.ComponentModel.PropertyChangedEventArgs("V2Position");
		/// <summary>
		/// ValidValue and Value are distinct entries, so a listener for Value is not told when
		/// ValidValue changes.
		/// </summary>
		internal readonly static System.ComponentModel.PropertyChangedEventArgs ValidValue = new System.ComponentModel.PropertyChangedEventArgs("ValidValue");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Value = new System.ComponentModel.PropertyChangedEventArgs("Value");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs ValueRangeCollection = new System.ComponentModel.PropertyChangedEventArgs("ValueRangeCollection");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs ValueScaleChText = new System.ComponentModel.PropertyChangedEventArgs("ValueScaleChText");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs VDifference = new System.ComponentModel.PropertyChangedEventArgs("VDifference");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs Visiable = new System.ComponentModel.PropertyChangedEventArgs("Visiable");
		/// <summary>
		/// VMaximum and VMinimum mirror TMaximum and TMinimum under the V prefix. Like every entry
		/// here, each is a separate notification.
		/// </summary>
		internal readonly static System.ComponentModel.PropertyChangedEventArgs VMaximum = new System.ComponentModel.PropertyChangedEventArgs("VMaximum");
		internal readonly static System.ComponentModel.PropertyChangedEventArgs VMinimum = new System.ComponentModel.PropertyChangedEventArgs("VMinimum");
	}
}

#pragma warning restore 1591

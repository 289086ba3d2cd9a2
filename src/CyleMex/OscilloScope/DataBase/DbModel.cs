/*
 * Serializable records that describe a saved capture: driver and device versions, channel
 * sampling, trigger settings, history and per-channel data info. The ModelConvert extension
 * methods build SampleInfo and TriggerInfo values from the live channel and trigger view models,
 * to be stored in a DbModel. A new DbModel gets the current time, a parsed version, empty
 * collections and a default TriggerInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyleMex.OscilloScope.Model;

namespace CyleMex.OscilloScope.DataBase
{
    [Serializable]
    public class TriggerInfo
    {
        /// <summary>
        /// The default sets threshold and position to 0, and both sources and the mode to index -1
        /// with the undefined text, as an unset placeholder.
        /// </summary>
        public TriggerInfo() 
            : this(0, new TriggerSource(-1, StringResource.UndefinedText), new TriggerSource(-1, StringResource.UndefinedText), new TriggerMode(-1, StringResource.UndefinedText), 0)
        {
        }

        public TriggerInfo(int triggerThreshold, TriggerSource triggerSource0, TriggerSource triggerSource1, TriggerMode triggerMode, ushort position)
        {
            TriggerThreshold = triggerThreshold;
            TriggerSource0 = triggerSource0;
            TriggerSource1 = triggerSource1;
            TriggerMode = triggerMode;
            Position = position;
        }
        public int TriggerThreshold { get; set; }
        public TriggerSource TriggerSource0 { get; set; }
        public TriggerSource TriggerSource1 { get; set; }
        public TriggerMode TriggerMode { get; set; }
        public ushort Position { get; set; }
    }

    [Serializable]
    public class DbModel
    {
        public DbModel()
            : this("1.0")
        {
        }
        public DbModel(string version)
        {
            // This is local time from DateTime.Now, taken when the object is built, not when it is
            // saved.
            Time = DateTime.Now;
            // new Version throws on a null or malformed string such as "abc", so the versioned
            // constructor fails before the collections are created.
            Version = new Version(version);
            // The lists, dictionaries and TriggerInfo start empty or at their defaults, so a fresh
            // model never holds null collections.
            AnalogSampleInfos = new List<SampleInfo>();
            DigitalSampleInfos = new List<SampleInfo>();
            TriggerInfo = new TriggerInfo();
            // Position triggering is assumed supported unless a caller clears this flag.
            SupportPositionTrigger = true;
            HistoryInfos = new List<Tuple<int, DateTime>>();
            AnalogDataInfos = new Dictionary<int, DataInfo>();
            DigitalDataInfos = new Dictionary<int, DataInfo>();
        }

        public DateTime Time { get; set; }

        #region 改变DataBase文件结构后,需要更改Version属性
        public Version Version { get; set; }
        #endregion

        public String DriverName { get; set; }
        public int DriverCode { get; set; }

        #region 设备版本信息
        public String MainVersion { get; set; }
        public int FirmwareVersion { get; set; }
        public short CoprocessorVersion { get; set; }
        public short CpldFpgaVersion { get; set; }
        public short HardwareVersion { get; set; }
        #endregion

        #region 通道采样信息
        public SampleMode SampleMode { get; set; }
        public double SampleInterval { get; set; }
        public List<SampleInfo> AnalogSampleInfos { get; set; }
        public List<SampleInfo> DigitalSampleInfos { get; set; }
        #endregion

        #region 触发信息
        public TriggerInfo TriggerInfo { get; set; }
        public bool SupportPositionTrigger { get; set; }
        #endregion

        #region 文件信息
        public List<Tuple<int, DateTime>> HistoryInfos { get; set; }
        public Dictionary<int, DataInfo> AnalogDataInfos { get; set; }
        public Dictionary<int, DataInfo> DigitalDataInfos { get; set; }
        #endregion
    }

    public static class ModelConvert
    {
        public static SampleInfo ToSampleInfo(this AnalogChannelViewModel model)
        {
            // Analog channels keep their real 32-bit flag, ShowClass and Scale from the selected
            // channel function.
            return new SampleInfo(model.Index, model.CurrentAxis, model.Is32Bit,
                model.SelectedChannelFunction.Number, model.SelectedChannelFunction.Name, model.SelectedChannelFunction.ShowClass, model.SelectedChannelFunction.FuntionType, model.SelectedChannelFunction.Scale);
        }

        public static SampleInfo ToSampleInfo(this DigitalChannelViewModel model)
        {
            // Digital channels store a fixed 32-bit flag of false, an empty ShowClass and a Scale
            // of 0, and take only number, name and function type from the selection.
            return new SampleInfo(model.Index, model.CurrentAxis, false,
                model.SelectedChannelFunction.Number, model.SelectedChannelFunction.Name, "", model.SelectedChannelFunction.FuntionType, 0);
        }

        public static TriggerInfo ToTriggerInfo(this TriggerViewModel model)
        {
            // The arguments follow the TriggerInfo constructor order: threshold, first source,
            // second source, mode, then position.
            return new TriggerInfo(model.TriggerThreshold, model.SelectedTriggerSource0, model.SelectedTriggerSource1,
                model.SelectedTriggerMode, model.Position);
        }
    }
}

using System.Collections.Generic;
using System.Linq;

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// A channel's stored setting: its axis, from 1, and its function number.
    /// </summary>
    public class ChannelConfig
    {
        public int Axis { get; set; }

        public int Function { get; set; }

        /// <summary>
        /// Gets/sets whether an analog channel samples 32 bits.
        /// </summary>
        public bool Is32Bit { get; set; }
    }

    /// <summary>
    /// A stored sample configuration: the sample and trigger setup, and one entry a channel at
    /// the channel's Index - 1.
    /// </summary>
    public class SampleConfig
    {
        /// <summary>
        /// The most analog or digital channels a drive can have.
        /// </summary>
        private const int ChannelCountMax = 16;

        /// <summary>
        /// The quick configuration, which the sample configuration list always shows first.
        /// </summary>
        public static SampleConfig QuickConfig { get; } = new SampleConfig
        {
            Name = StringResource.QuickConfigText,
            AnalogConfig = Enumerable.Range(0, ChannelCountMax).Select(i => new ChannelConfig { Axis = 1 }).ToList(),
            DigitalConfig = Enumerable.Range(0, ChannelCountMax).Select(i => new ChannelConfig { Axis = 1 }).ToList()
        };

        public string Name { get; set; }

        public int SampleMode { get; set; }

        /// <summary>
        /// Gets/sets the position of the sampling period in the offered periods.
        /// </summary>
        public int SampleInteval { get; set; }

        public int TriggerSource { get; set; }

        public int TriggerCondition { get; set; }

        public int TriggerMode { get; set; }

        public int TriggerThreshold { get; set; }

        public int TriggerPostion { get; set; }

        public List<ChannelConfig> AnalogConfig { get; set; } = new List<ChannelConfig>();

        public List<ChannelConfig> DigitalConfig { get; set; } = new List<ChannelConfig>();
    }
}

using System;
using System.Collections.Generic;

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// Provide the driver information.
    /// </summary>
    public class DriverInfo
    {
        /// <summary>
        /// Gets or sets the name of the serial port
        /// like: COM1, COM2 etc.
        /// </summary>
        /// <value>
        /// Serial port name.
        /// </value>
        public string SerialPort { get; set; }
        /// <summary>
        /// Gets or sets the driver name.
        /// </summary>
        /// <value>
        /// Driver name.
        /// </value>
        public string DriverName { get; set; }
        /// <summary>
        /// Gets or sets the driver code.
        /// </summary>
        /// <value>
        /// Driver code.
        /// </value>
        public int DriverCode { get; set; }
        /// <summary>
        /// Gets or sets the driver series.
        /// </summary>
        /// <value>
        /// Driver series.
        /// </value>
        public int DriverSeries { get; set; }
        /// <summary>
        /// Gets or sets the type of the bus.
        /// </summary>
        /// <value>
        /// The type of the bus.
        /// </value>
        public int BusType { get; set; }
        /// <summary>
        /// Gets or sets the main version.
        /// </summary>
        /// <value>
        /// The main version.
        /// </value>
        public string MainVersion { get; set; }
        /// <summary>
        /// Gets or sets the axis count.
        /// </summary>
        /// <value>
        /// The axis count.
        /// </value>
        public int AxisCount { get; set; }
        /// <summary>
        /// Gets or sets the firmware version.
        /// </summary>
        /// <value>
        /// The firmware version.
        /// </value>
        public int FirmwareVersion { get; set; }
        /// <summary>
        /// Gets or sets the coprocessor version.
        /// </summary>
        /// <value>
        /// Coprocessor version.
        /// </value>
        public short CoprocessorVersion { get; set; }
        /// <summary>
        /// Gets or sets the CPLD/FPGA version.
        /// </summary>
        /// <value>
        /// CPLD/FPGA versio.
        /// </value>
        public short CpldFpgaVersion { get; set; }
        /// <summary>
        /// Gets or sets the hardware version.
        /// </summary>
        /// <value>
        /// The hardware version.
        /// </value>
        public short HardwareVersion { get; set; }
        /// <summary>
        /// Gets or sets the supportanalogchannel count.
        /// </summary>
        /// <value>
        /// The supportanalogchannel count.
        /// </value>
        public int SupportAnalogChannelCount { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [support32 bit].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [support32 bit]; otherwise, <c>false</c>.
        /// </value>
        public bool Support32Bit { get; set; }
        /// <summary>
        /// Gets or sets the trigger threshold.
        /// </summary>
        /// <value>
        /// The trigger threshold.
        /// </value>
        public double TriggerThreshold { get; set; }
        /// <summary>
        /// Gets or sets the minimum trigger threshold.
        /// </summary>
        /// <value>
        /// The minimum trigger threshold.
        /// </value>
        public double MinimumTriggerThreshold { get; set; }
        /// <summary>
        /// Gets or sets the maximum trigger threshold.
        /// </summary>
        /// <value>
        /// The maximum trigger threshold.
        /// </value>
        public double MaximumTriggerThreshold { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [support continue sample].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [support continue sample]; otherwise, <c>false</c>.
        /// </value>
        public bool SupportContinueSample { get; set; }
        /// <summary>
        /// Gets or sets the single sampling rate.
        /// </summary>
        /// <value>
        /// The single sampling rate.
        /// </value>
        public double SingleSamplingRate { get; set; }
        /// <summary>
        /// Gets or sets the mutil sampling rate.
        /// </summary>
        /// <value>
        /// The mutil sampling rate.
        /// </value>
        public double MutilSamplingRate { get; set; }
        /// <summary>
        /// Gets or sets the analog channel funtions.
        /// </summary>
        /// <value>
        /// The analog channel funtions.
        /// </value>
        public IList<AnalogChannelFunction> AnalogChannelFuntions { get; set; } = new List<AnalogChannelFunction>();
        /// <summary>
        /// Gets or sets the digital channel funtions.
        /// </summary>
        /// <value>
        /// The digital channel funtions.
        /// </value>
        public IList<DigitalChannelFunction> DigitalChannelFuntions { get; set; } = new List<DigitalChannelFunction>();
        /// <summary>
        /// Gets or sets a value indicating whether [support channel trigger].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [support channel trigger]; otherwise, <c>false</c>.
        /// </value>
        public bool SupportChannelTrigger { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [support position trigger].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [support position trigger]; otherwise, <c>false</c>.
        /// </value>
        public bool SupportPositionTrigger { get; set; }
        /// <summary>
        /// Gets or sets the supportdigitalchannel count.
        /// </summary>
        /// <value>
        /// The supportdigitalchannel count.
        /// </value>
        public int SupportDigitalChannelCount { get; set; } = 4;
        /// <summary>
        /// Gets or sets the trigger sources.
        /// </summary>
        /// <value>
        /// The trigger sources.
        /// </value>
        public IList<TriggerSource> TriggerSources { get; set; } = new List<TriggerSource>();
        /// <summary>
        /// Gets or sets the trigger modes.
        /// </summary>
        /// <value>
        /// The trigger modes.
        /// </value>
        public IList<TriggerMode> TriggerModes { get; set; } = new List<TriggerMode>();
        /// <summary>
        /// Gets or sets the axis groups.
        /// </summary>
        /// <value>
        /// The axis groups.
        /// </value>
        public List<Tuple<int, int>> AxisGroups { get; set; }
    }
}

// Stand-in for the servo drive's connection: the drive is a device, and this program has no
// driver for it. It keeps whether the drive is connected and every channel setting written to
// it, so that a setting can be read back as the drive would hold it.
using System.Collections.Generic;

namespace CyleMex.Drive
{
    /// <summary>
    /// One scope channel's setting on the drive.
    /// </summary>
    public class ChannelSetting
    {
        public ChannelSetting(int axis, int function)
        {
            Axis = axis;
            Function = function;
        }

        public int Axis { get; }

        public int Function { get; }
    }

    /// <summary>
    /// The connection to the drive.
    /// </summary>
    public class DriveClient
    {
        private readonly Dictionary<(bool, int), ChannelSetting> channels = new Dictionary<(bool, int), ChannelSetting>();

        public bool IsConnected { get; set; }

        /// <summary>
        /// Writes the axis and function of an analog or digital scope channel.
        /// </summary>
        public void WriteChannel(bool isAnalog, int index, int axis, int function)
        {
            channels[(isAnalog, index)] = new ChannelSetting(axis, function);
        }

        /// <summary>
        /// Reads a channel's setting back; null when it was never written.
        /// </summary>
        public ChannelSetting ReadChannel(bool isAnalog, int index)
        {
            ChannelSetting setting;
            return channels.TryGetValue((isAnalog, index), out setting) ? setting : null;
        }
    }
}

// Stand-in for the servo drive's connection: the drive is a device, and this program has no
// driver for it. It keeps whether the drive is connected and every channel setting written to
// it, so that a setting can be read back as the drive would hold it, and it samples a frame of
// those channels, computed from each channel's function, the sampling period and its own clock.
using System;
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
        /// <summary>
        /// The number of samples a frame holds for each channel.
        /// </summary>
        public const int FrameLength = 1000;

        private readonly Dictionary<(bool, int), ChannelSetting> channels = new Dictionary<(bool, int), ChannelSetting>();

        // The drive's sample clock: the number of samples taken so far, on which the next frame
        // goes on.
        private long clock;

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

        /// <summary>
        /// Samples a frame: FrameLength samples of every channel written, keyed by whether the
        /// channel is analog and its index. An analog function gives a sine of 1000 whose period
        /// is (function + 1) * 2 ms; a digital one gives a bit that toggles every
        /// (function + 1) * 10 ms.
        /// </summary>
        /// <param name="samplingPeriod">The time between two samples, in ms.</param>
        public Dictionary<(bool IsAnalog, int Index), List<int>> ReadFrame(double samplingPeriod)
        {
            var frame = new Dictionary<(bool IsAnalog, int Index), List<int>>();
            foreach (KeyValuePair<(bool, int), ChannelSetting> channel in channels)
            {
                int function = channel.Value.Function;
                var samples = new List<int>(FrameLength);
                for (int i = 0; i < FrameLength; i++)
                {
                    double time = (clock + i) * samplingPeriod;
                    samples.Add(channel.Key.Item1
                        ? (int)Math.Round(1000 * Math.Sin(2 * Math.PI * time / ((function + 1) * 2)))
                        : (int)(time / ((function + 1) * 10)) % 2);
                }
                frame[channel.Key] = samples;
            }
            clock += FrameLength;
            return frame;
        }
    }
}

using CyleMex.Drive;
using System;
using System.Collections.Generic;

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// The scope's side of the drive connection: it writes the channel settings to the drive and
    /// takes frames from it.
    /// </summary>
    public class OscilloScopeInternal
    {
        public OscilloScopeInternal(DriveClient client)
        {
            if (client == null)
            {
                throw new ArgumentNullException(nameof(client));
            }

            Client = client;
        }

        public DriveClient Client { get; }

        /// <summary>
        /// Writes the analog channel's axis and function to the drive.
        /// </summary>
        public void SetChannel(AnalogChannelViewModel channel)
        {
            Client.WriteChannel(true, channel.Index, channel.CurrentAxis, channel.SelectedChannelFunction.Number);
        }

        /// <summary>
        /// Writes the digital channel's axis and function to the drive.
        /// </summary>
        public void SetChannel(DigitalChannelViewModel channel)
        {
            Client.WriteChannel(false, channel.Index, channel.CurrentAxis, channel.SelectedChannelFunction.Number);
        }

        /// <summary>
        /// Takes a frame from the drive and hands back the samples of each channel, keyed by
        /// whether it is analog and its index.
        /// </summary>
        /// <param name="samplingPeriod">The sampling period, in ms.</param>
        public Dictionary<(bool IsAnalog, int Index), List<int>> ReadFrame(double samplingPeriod)
        {
            return Client.ReadFrame(samplingPeriod);
        }
    }
}

/*
 * Starts the oscilloscope application by building the drive client, the per-user configuration
 * store and the drive's self-description, then setting up the main view model from them. It also
 * builds a Blackbox viewer over a fixed capture and runs both inside the main window. The
 * description and the capture come from two local methods that fill in fixed values, and the model
 * is initialized before the window is created and run.
 */
using CyleMex.Blackbox;
using CyleMex.Blackbox.Models;
using CyleMex.Drive;
using CyleMex.OscilloScope.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CyleMex.OscilloScope
{
    /// <summary>
    /// The program's start: connects to the drive, sets the scope up for it and shows the main
    /// window.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF requires the UI thread to be a single-threaded apartment, so Main must keep this
        /// attribute.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var application = new System.Windows.Application();
            var client = new DriveClient { IsConnected = true };
            // The folder sits under the user's roaming application data; SampleConfigManager
            // creates it on the first save, so it need not exist here.
            var configManager = new SampleConfigManager(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CyleMex", "OscilloScope"));
            DriverInfo info = ReadDriverInfo();
            var main = new MainViewModel(new ChartControl(), new OscilloScopeInternal(client), configManager, info);
            main.Initialize();

            var blackbox = new BlackboxView(ReadBlackboxItem(), 4,
                new[] { new ChannelSource(0, "Speed", false, false), new ChannelSource(1, "Position", false, false) },
                4, new[] { new ChannelSource(2, "DI", true, false) });
            // Run shows the window and blocks until the application shuts down.
            application.Run(new MainWindow(main, blackbox));
        }

        /// <summary>
        /// What the connected drive reports of itself.
        /// </summary>
        private static DriverInfo ReadDriverInfo()
        {
            // TriggerSources, TriggerModes and DigitalChannelFuntions use collection initializers
            // without new, which call Add on lists that DriverInfo must already create; the later
            // AnalogChannelFuntions.Add calls rely on the same.
            var info = new DriverInfo
            {
                DriverName = "Servo drive",
                DriverSeries = 1,
                BusType = 0,
                MainVersion = "1.00",
                FirmwareVersion = 0x010203,
                HardwareVersion = 0x0101,
                CoprocessorVersion = 0x0200,
                CpldFpgaVersion = 0x0105,
                AxisCount = 2,
                AxisGroups = new List<Tuple<int, int>> { Tuple.Create(0, 0), Tuple.Create(1, 1) },
                SupportAnalogChannelCount = 4,
                SupportDigitalChannelCount = 4,
                SingleSamplingRate = 0.125,
                SupportContinueSample = true,
                SupportChannelTrigger = true,
                SupportPositionTrigger = true,
                TriggerSources = { new TriggerSource(0, "Speed feedback"), new TriggerSource(1, "Torque"), new TriggerSource(2, "Position error") },
                TriggerModes = { new TriggerMode(0, "Rising edge"), new TriggerMode(1, "Falling edge") },
                DigitalChannelFuntions =
                {
                    new DigitalChannelFunction(0, "Servo ready", FunctionType.Digital),
                    new DigitalChannelFunction(1, "Servo on", FunctionType.Digital),
                    new DigitalChannelFunction(2, "Alarm", FunctionType.Digital),
                    new DigitalChannelFunction(3, "In position", FunctionType.Digital)
                }
            };
            // Each axis group offers the same functions.
            for (int group = 0; group < 2; group++)
            {
                // Each group adds the same six function numbers, so with two groups the list holds
                // twelve entries, told apart only by the group argument; the loop count matches
                // the two AxisGroups entries.
                info.AnalogChannelFuntions.Add(new AnalogChannelFunction(73, "Speed feedback", "rpm", FunctionType.Analog, 0, group));
                info.AnalogChannelFuntions.Add(new AnalogChannelFunction(3, "Speed command", "rpm", FunctionType.Analog, 0, group));
                info.AnalogChannelFuntions.Add(new AnalogChannelFunction(65, "Torque", "%", FunctionType.Analog, 1, group));
                info.AnalogChannelFuntions.Add(new AnalogChannelFunction(129, "Position error", "pulse", FunctionType.Analog, 0, group));
                info.AnalogChannelFuntions.Add(new AnalogChannelFunction(5, "Position command", "pulse", FunctionType.Analog, 0, group));
                info.AnalogChannelFuntions.Add(new AnalogChannelFunction(128, "Position feedback", "pulse", FunctionType.Analog, 0, group));
            }
            return info;
        }

        /// <summary>
        /// A capture as the drive's recorder hands it: a sine on source 0, a ramp on source 1, and
        /// on source 2 a counting word, whose bit n toggles every 2^n samples.
        /// </summary>
        private static BlackboxItem ReadBlackboxItem()
        {
            const int count = 1000;
            // The sine has amplitude 1000 and a period of 200 samples, so 1000 samples hold five
            // periods; i = 50 gives sin(π/2) and so 1000.
            int[] sine = Enumerable.Range(0, count).Select(i => (int)Math.Round(1000 * Math.Sin(2 * Math.PI * i / 200))).ToArray();
            int[] ramp = Enumerable.Range(0, count).Select(i => i * 5).ToArray();
            int[] word = Enumerable.Range(0, count).ToArray();
            // The array order makes the sine, ramp and word sources 0, 1 and 2, matching the
            // ChannelSource numbers passed to BlackboxView in Main.
            return new BlackboxItem(1, 0, 0, 3, 0, 1, 100, 0, 100, new[] { sine, ramp, word },
                "Stop when full", "Channel trigger", "Speed", "Rising edge");
        }
    }
}

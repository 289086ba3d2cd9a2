/*
 * Tests for the oscilloscope view models, run against a DriveClient wrapped in an
 * OscilloScopeInternal scope service. Channel view models send their axis and function to the
 * client only while it is connected and the screen is writable, and frames read back hold one
 * sample run per channel written. A sample configuration set up on one screen is saved through a
 * SampleConfigManager into a temporary folder, loaded again and applied to a second screen.
 * Further tests cover the config name list, the INP time calculation, conversion to stored models,
 * collection copying and version string formatting.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using CyleMex.Drive;
using CyleMex.OscilloScope.DataBase;
using CyleMex.OscilloScope.Model;
using Xunit;

namespace CyleMex.Tests
{
    public class OscilloScopeTests
    {
        /// <summary>
        /// Axes numbered 1 and 2. A channel with SelectedAxisIndex 1 is expected to report axis 2
        /// to the drive, and one left at the default reports axis 1.
        /// </summary>
        private static readonly ObservableCollection<AxisViewModel> Axes = new ObservableCollection<AxisViewModel>
        {
            new AxisViewModel(1, "#000000", false),
            new AxisViewModel(2, "#0000FF", false)
        };

        /// <summary>
        /// Shared function instances with numbers 0 and 5. Some tests use Assert.Same, so they
        /// expect these exact objects back.
        /// </summary>
        private static readonly ObservableCollection<DigitalChannelFunction> DigitalFunctions = new ObservableCollection<DigitalChannelFunction>
        {
            new DigitalChannelFunction(0, "Servo on", FunctionType.Digital),
            new DigitalChannelFunction(5, "Alarm", FunctionType.Digital)
        };

        /// <summary>
        /// Every channel built on the returned view model writes through this scope service to the
        /// given client.
        /// </summary>
        private static MainViewModel CreateMain(DriveClient client)
        {
            return new MainViewModel { ScopeService = new OscilloScopeInternal(client) };
        }

        [Fact]
        public void DigitalChannelSendsItsFunctionOnlyWhileConnectedAndWritable()
        {
            var client = new DriveClient();
            var main = CreateMain(client);
            var channel = new DigitalChannelViewModel(main) { Index = 3, Axises = Axes, SelectedAxisIndex = 1 };
            // Cleared so that the checks below see only the changes made from here on.
            main.IsSampleConditionChanged = false;

            // Chosen while the client is still disconnected, so nothing should reach the drive.
            channel.SelectedChannelFunction = DigitalFunctions[1];
            client.IsConnected = true;
            main.IsReadOnly = true;
            // Connected but read-only: channel 3 must stay unwritten and the change flag must stay
            // false.
            channel.SelectedChannelFunction = DigitalFunctions[0];
            Assert.Null(client.ReadChannel(false, 3));
            Assert.False(main.IsSampleConditionChanged);

            main.IsReadOnly = false;
            // Connected and writable, and a different function from the one chosen before. Channel
            // 3 should now hold axis number 2 and function number 5.
            channel.SelectedChannelFunction = DigitalFunctions[1];
            ChannelSetting setting = client.ReadChannel(false, 3);
            Assert.Equal(2, setting.Axis);
            Assert.Equal(5, setting.Function);
            Assert.True(main.IsSampleConditionChanged);
        }

        [Fact]
        public void FrameHoldsASampleRunOfEachChannelWrittenAndGoesOnFromTheLastFrame()
        {
            // Connected from the start, so each channel is written as soon as its function is set.
            var client = new DriveClient { IsConnected = true };
            var main = CreateMain(client);
            new AnalogChannelViewModel(main) { Index = 1, Axises = Axes }.SelectedChannelFunction =
                new AnalogChannelFunction(3, "Speed command", "rpm", FunctionType.Analog, 0, 0);
            new DigitalChannelViewModel(main) { Index = 2, Axises = Axes, SelectedChannelFunction = DigitalFunctions[0] };

            // Frames are keyed by (IsAnalog, Index). Ordering by IsAnalog puts false first, so
            // digital channel 2 is expected before analog channel 1.
            var first = main.ScopeService.ReadFrame(0.125);
            var second = main.ScopeService.ReadFrame(0.125);
            Assert.Equal(new[] { (false, 2), (true, 1) }, first.Keys.OrderBy(k => k.IsAnalog));
            Assert.All(first.Values, samples => Assert.Equal(DriveClient.FrameLength, samples.Count));
            // The digital run must contain both 0 and 1 and no other value.
            Assert.Equal(new[] { 0, 1 }, first[(false, 2)].Distinct().OrderBy(v => v));
            // The second frame carries on from where the first one ended, so the analog runs of
            // the two frames must differ.
            Assert.NotEqual(first[(true, 1)], second[(true, 1)]);
        }

        /// <summary>
        /// A screen whose drive reports a sampling period of 0, so that the sample rating stays as
        /// it is: a new one relabels the time ranges through the chart, which needs WPF.
        /// </summary>
        private static MainViewModel CreateScreen()
        {
            var main = new MainViewModel { ScopeService = new OscilloScopeInternal(new DriveClient()) };
            main.SampleModel = new SampleViewModel(main, true, 0);
            main.TriggerSetup = new TriggerViewModel(main, 2,
                new[] { new TriggerSource(0, "Speed"), new TriggerSource(1, "Torque") },
                new[] { new TriggerMode(0, "Rising"), new TriggerMode(1, "Falling") }, true, true);
            main.AnalogChannels = new ObservableCollection<AnalogChannelViewModel>();
            // ChannelFunctions is the shared DigitalFunctions list, so the reload test can expect
            // the very same function instance back.
            main.DigitalChannels = new ObservableCollection<DigitalChannelViewModel>
            {
                new DigitalChannelViewModel(main) { Index = 1, Axises = Axes, ChannelFunctions = DigitalFunctions, SelectedChannelFunction = DigitalFunctions[0] }
            };
            return main;
        }

        [Fact]
        public void SavedSampleConfigComesBackOnTheScreenWhenSelected()
        {
            var main = CreateScreen();
            // Every setting is moved away from the CreateScreen defaults, so a reload that did
            // nothing would fail the checks below.
            main.SampleModel.SelectedSampleMode = SampleMode.Continuous;
            main.TriggerSetup.SelectedTriggerSource0 = main.TriggerSetup.TriggerSources0[1];
            main.TriggerSetup.SelectedTriggerSource1 = main.TriggerSetup.TriggerSources1[1];
            main.TriggerSetup.SelectedTriggerMode = main.TriggerSetup.TriggerModes[1];
            main.TriggerSetup.TriggerThreshold = 40;
            main.TriggerSetup.Position = 300;
            main.DigitalChannels[0].SelectedAxisIndex = 1;
            main.DigitalChannels[0].SelectedChannelFunction = DigitalFunctions[1];
            var config = new SampleConfig { Name = "Mine" };
            // An empty entry for the screen's single digital channel, for the save to fill.
            config.DigitalConfig.Add(new ChannelConfig());
            // Copies the current screen state into config.
            main.SaveSampleConfigViewModel(config);

            var screen = CreateScreen();
            // A fresh folder for each run. The finally block deletes it even when an assertion
            // fails.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            try
            {
                var manager = new SampleConfigManager(folder);
                // The configs are stored under the pair 3, 1. Reading under 3, 2 must return
                // nothing, so the pair keeps stored sets apart.
                manager.Save(new[] { SampleConfig.QuickConfig, config }, 3, 1);
                // GetSampleConfig returns only "Mine", as the assertion below shows, so
                // QuickConfig is put at the front by hand.
                screen.SampleConfigList = new ObservableCollection<SampleConfig> { SampleConfig.QuickConfig };
                foreach (SampleConfig stored in manager.GetSampleConfig(3, 1))
                {
                    screen.SampleConfigList.Add(stored);
                }
                Assert.Equal(new[] { SampleConfig.QuickConfig.Name, "Mine" }, screen.SampleConfigList.Select(c => c.Name));
                Assert.Empty(manager.GetSampleConfig(3, 2));
            }
            finally
            {
                Directory.Delete(folder, true);
            }

            // The folder is already deleted, so applying the config must work from the loaded
            // object alone.
            screen.SelectedSampleConfigIndex = 1;
            Assert.Equal(SampleMode.Continuous, screen.SampleModel.SelectedSampleMode);
            // TriggerSources0 belongs to the view model, and its second entry is expected to carry
            // value 2.
            Assert.Equal(2, screen.TriggerSetup.SelectedTriggerSource0.Value);
            Assert.Equal("Torque", screen.TriggerSetup.SelectedTriggerSource1.Name);
            Assert.Equal(1, screen.TriggerSetup.SelectedTriggerMode.Value);
            Assert.Equal(40, screen.TriggerSetup.TriggerThreshold);
            Assert.Equal(300, screen.TriggerSetup.Position);
            Assert.Equal(1, screen.DigitalChannels[0].SelectedAxisIndex);
            Assert.Same(DigitalFunctions[1], screen.DigitalChannels[0].SelectedChannelFunction);
        }

        [Fact]
        public void ConfigNamesStayInStepWithTheConfigsAddedRenamedAndDeleted()
        {
            var main = CreateScreen();
            // Both lists start with QuickConfig in the same position, so names and configs line up
            // index by index.
            main.SampleConfigList = new ObservableCollection<SampleConfig> { SampleConfig.QuickConfig };
            main.SampleConfigNames = new ObservableCollection<TextViewModel> { new TextViewModel(SampleConfig.QuickConfig.Name) };
            var first = new SampleConfig { Name = "First" };
            var second = new SampleConfig { Name = "Second" };
            main.AddSampleConfig(first);
            main.AddSampleConfig(second);

            first.Name = "Renamed";
            // The name list is refreshed after the rename so that it shows "Renamed".
            main.RefreshSampleConfigNames();
            main.DeleteSampleConfig(second);
            // Deleting a config that was never added must leave both lists as they are.
            main.DeleteSampleConfig(new SampleConfig());
            Assert.Equal(new[] { SampleConfig.QuickConfig.Name, "Renamed" }, main.SampleConfigNames.Select(n => n.Name));
            Assert.Equal(new[] { SampleConfig.QuickConfig, first }, main.SampleConfigList);
        }

        [Fact]
        public void INPTimeRunsFromStandstillToStayingInPosition()
        {
            // The last argument limits how many samples are looked at, and the velocity first
            // reaches 0 at index 2. In the first case the position is within 20 (inclusive) from
            // index 5 to the end, giving 5 − 2 = 3. With only three samples, index 2 already holds
            // 3, giving 0. If position leaves the band at the end (21), or velocity never reaches
            // 0 within three samples, the result is -1.
            int[] velocities = { 9, 4, 0, 0, 0, 0, 0, 0 };
            Assert.Equal(3, Interop.CalculateINPTime(velocities, new[] { 90, 50, 30, 25, 21, 20, 3, 0 }, 20, 8));
            Assert.Equal(0, Interop.CalculateINPTime(velocities, new[] { 90, 5, 3, 25, 2, 0, 0, 0 }, 20, 3));
            Assert.Equal(-1, Interop.CalculateINPTime(velocities, new[] { 0, 0, 0, 0, 0, 0, 0, 21 }, 20, 8));
            Assert.Equal(-1, Interop.CalculateINPTime(new[] { 9, 4, 1, 0 }, new[] { 0, 0, 0, 0 }, 20, 3));
        }

        [Fact]
        public void ModelConvertStoresTheChannelAndTriggerSetupAndDbModelStartsUndefined()
        {
            var main = CreateMain(new DriveClient());
            var analog = new AnalogChannelViewModel(main) { Index = 2, Axises = Axes, Is32Bit = true };
            // The function's number, name and unit become Number, Name and ShowClass, and its
            // fifth argument 1 becomes Scale. Axis is 1 because the axis index was left at its
            // default.
            analog.SelectedChannelFunction = new AnalogChannelFunction(73, "Speed", "rpm", FunctionType.Analog, 1, 0);
            SampleInfo info = analog.ToSampleInfo();
            Assert.Equal(new object[] { 2, 1, true, 73, "Speed", "rpm", FunctionType.Analog, 1 },
                new object[] { info.Index, info.Axis, info.Is32Bit, info.Number, info.Name, info.ShowClass, info.FuntionType, info.Scale });

            var digital = new DigitalChannelViewModel(main) { Index = 4, Axises = Axes, SelectedChannelFunction = DigitalFunctions[1] };
            info = digital.ToSampleInfo();
            // A digital channel is expected to give an empty ShowClass, a Scale of 0 and Is32Bit
            // false.
            Assert.Equal(new object[] { 4, 1, false, 5, "", 0 },
                new object[] { info.Index, info.Axis, info.Is32Bit, info.Number, info.ShowClass, info.Scale });

            // With a single source of value 7, both trigger sources are expected to resolve to it.
            var trigger = new TriggerViewModel(main, 2, new[] { new TriggerSource(7, "Speed") }, new[] { new TriggerMode(1, "Falling") }, true, true)
            {
                TriggerThreshold = 12,
                Position = 34
            };
            TriggerInfo triggerInfo = trigger.ToTriggerInfo();
            Assert.Same(trigger.SelectedTriggerSource0, triggerInfo.TriggerSource0);
            Assert.Equal(7, triggerInfo.TriggerSource1.Value);
            Assert.Equal(1, triggerInfo.TriggerMode.Value);
            Assert.Equal(12, triggerInfo.TriggerThreshold);
            Assert.Equal(34, triggerInfo.Position);

            var model = new DbModel();
            // A new DbModel starts at version 1.0 with position trigger on and with undefined
            // trigger entries (value -1). Constructing one from the string "one" must throw.
            Assert.Equal(new Version(1, 0), model.Version);
            Assert.True(model.SupportPositionTrigger);
            Assert.Equal(-1, model.TriggerInfo.TriggerSource0.Value);
            Assert.Equal(StringResource.UndefinedText, model.TriggerInfo.TriggerMode.Name);
            Assert.Throws<ArgumentException>(() => new DbModel("one"));
        }

        [Fact]
        public void CopyClonesItemsAndRefusesOneThatCannotBeCloned()
        {
            var source = new ObservableCollection<Version> { new Version(1, 2) };
            // Copy clones each item, so the values match but the instances are new. Version
            // implements ICloneable and a plain object does not, so the second call throws.
            ObservableCollection<Version> copy = source.Copy();
            Assert.Equal(source, copy);
            Assert.NotSame(source[0], copy[0]);

            Assert.Throws<InvalidOperationException>(() => new ObservableCollection<object> { new object() }.Copy());
        }

        [Fact]
        public void VersionNumbersReadByteByByteFromTheHighestNonZero()
        {
            // Each byte becomes one number, starting at the highest non-zero byte. The short
            // 0xFF01 is negative, yet it reads as "255.1", so bytes are taken as unsigned. Zero
            // gives "0".
            Assert.Equal("1.2.3", VersionConverter.GetSoftwareVersionString(0x010203));
            Assert.Equal("1.0", VersionConverter.GetHardwareVersionString(0x0100));
            Assert.Equal("255.1", VersionConverter.GetCpldVersionString(unchecked((short)0xFF01)));
            Assert.Equal("0", VersionConverter.GetProtocolVersionString(0));
        }
    }
}

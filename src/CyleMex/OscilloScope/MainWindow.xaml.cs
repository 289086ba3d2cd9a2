/*
 * Wires the scope's main window to its MainViewModel: it hosts the view model's chart, puts the
 * Blackbox view on its tab and turns button clicks into calls on the view model. Cursor statistics
 * start only once the chart has loaded; from then on each cursor move or new frame refreshes them.
 * Every edit of the sample configuration list ends by saving the whole list through the config
 * manager.
 */
using CyleMex.Blackbox;
using CyleMex.OscilloScope.Model;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace CyleMex.OscilloScope
{
    /// <summary>
    /// The main window: the scope's chart and settings, and the Blackbox viewer on a second tab.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly MainViewModel main;
        /// <summary>
        /// Null until the chart's first Loaded event; OnCursorChanged is subscribed only after it
        /// is set.
        /// </summary>
        private CursorStatisticsViewModel cursors;

        public MainWindow(MainViewModel main, BlackboxView blackbox)
        {
            InitializeComponent();
            this.main = main;
            DataContext = main;
            chartHost.Content = main.Chart;
            main.Chart.MouseWheel += OnChartMouseWheel;
            blackboxTab.Content = blackbox;
            velocityChannel.ItemsSource = main.AnalogChannels;
            errorChannel.ItemsSource = main.AnalogChannels;
            // ChartControl creates its cursors in its own Loaded handler, which runs before this one.
            main.Chart.Loaded += (sender, e) =>
            {
                // Loaded is raised again each time the chart re-enters the visual tree, so this
                // guard keeps one statistics model and stops the handlers being subscribed twice.
                if (cursors != null)
                {
                    return;
                }
                // Both channel indices start at -1, which matches no position in AnalogChannels.
                cursors = new CursorStatisticsViewModel(main.Chart) { VelocityChannelIndex = -1, ErrorChannelIndex = -1 };
                cursorPanel.DataContext = cursors;
                main.Chart.CursorChanged += OnCursorChanged;
                main.FrameAdded += OnCursorChanged;
            };
        }

        private void OnCursorChanged(object sender, System.EventArgs e)
        {
            cursors.IsUIChanged = false;
            cursors.UpdateCursorProperty();
            cursors.IsUIChanged = true;
            cursors.UpdateStatistics(main.AnalogChannels, main.DigitalChannels);
            // The sample cycle is read from the current sampling rate just before each
            // calculation, so the settling time follows a rate changed since the last cursor move.
            if (cursors.IsINPTimeCulEnable)
            {
                cursors.SampleCycle = main.SampleModel.SelectedSampleRating;
                cursors.CalculateINPTime();
            }
        }

        private void OnSample(object sender, RoutedEventArgs e)
        {
            main.Sample();
        }

        private void OnSaveSampleConfig(object sender, RoutedEventArgs e)
        {
            main.UpdateSampleConfig();
        }

        private void OnAddSampleConfig(object sender, RoutedEventArgs e)
        {
            // A new configuration has a slot for each channel, as the quick configuration has.
            var config = new SampleConfig
            {
                Name = configName.Text,
                AnalogConfig = SampleConfig.QuickConfig.AnalogConfig.Select(c => new ChannelConfig()).ToList(),
                DigitalConfig = SampleConfig.QuickConfig.DigitalConfig.Select(c => new ChannelConfig()).ToList()
            };
            main.SaveSampleConfigViewModel(config);
            main.AddSampleConfig(config);
            SaveSampleConfigList();
        }

        private void OnRenameSampleConfig(object sender, RoutedEventArgs e)
        {
            // Unlike deletion, renaming also applies to the quick configuration at index 0.
            main.SampleConfigList[main.SelectedSampleConfigIndex].Name = configName.Text;
            main.RefreshSampleConfigNames();
            SaveSampleConfigList();
        }

        private void OnDeleteSampleConfig(object sender, RoutedEventArgs e)
        {
            // The quick configuration at index 0 stays, since the view model relies on its place.
            if (main.SelectedSampleConfigIndex <= 0)
            {
                return;
            }
            main.DeleteSampleConfig(main.SampleConfigList[main.SelectedSampleConfigIndex]);
            // Selection falls back to the quick configuration, which deletion never removes.
            main.SelectedSampleConfigIndex = 0;
            SaveSampleConfigList();
        }

        private void SaveSampleConfigList()
        {
            // The list is stored under main.Info's driver series and bus type.
            main.ConfigManager.Save(main.SampleConfigList, main.Info.DriverSeries, main.Info.BusType);
        }

        /// <summary>
        /// The chart leaves the wheel with Control, Alt and Control+Shift to its host: one step a
        /// notch, in the wheel's direction.
        /// </summary>
        private void OnChartMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Delta / 120 gives whole notches: a delta of 240 scrolls 2 steps, -120 scrolls 1 step
            // back, and 60 from a fine-grained wheel gives 0 and does nothing; plain or Shift-only
            // wheeling falls through to no call.
            switch (Keyboard.Modifiers)
            {
                case ModifierKeys.Control:
                    main.ScrollAnalogRange(e.Delta / Mouse.MouseWheelDeltaForOneLine);
                    break;
                case ModifierKeys.Alt:
                    main.ScrollPointRange(e.Delta / Mouse.MouseWheelDeltaForOneLine);
                    break;
                case ModifierKeys.Control | ModifierKeys.Shift:
                    main.ScrollAnalogChannel(e.Delta / Mouse.MouseWheelDeltaForOneLine);
                    break;
            }
        }

        private void OnResetSampleCondition(object sender, RoutedEventArgs e)
        {
            main.ResetSampleCondition();
        }

        private void OnDeleteHistory(object sender, RoutedEventArgs e)
        {
            main.DeleteHistoryItem();
        }

        private void OnClearHistory(object sender, RoutedEventArgs e)
        {
            main.ClearHistoryItem();
        }
    }
}

using CyleMex.Blackbox;
using CyleMex.OscilloScope.Model;
using System.Windows;

namespace CyleMex.OscilloScope
{
    /// <summary>
    /// The main window: the scope's chart and settings, and the Blackbox viewer on a second tab.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly MainViewModel main;
        private CursorStatisticsViewModel cursors;

        public MainWindow(MainViewModel main, BlackboxView blackbox)
        {
            InitializeComponent();
            this.main = main;
            DataContext = main;
            chartHost.Content = main.Chart;
            blackboxTab.Content = blackbox;
            velocityChannel.ItemsSource = main.AnalogChannels;
            errorChannel.ItemsSource = main.AnalogChannels;
            // ChartControl creates its cursors in its own Loaded handler, which runs before this one.
            main.Chart.Loaded += (sender, e) =>
            {
                if (cursors != null)
                {
                    return;
                }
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

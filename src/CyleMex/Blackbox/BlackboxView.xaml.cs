using CyleMex.Blackbox.Models;
using CyleMex.Blackbox.ViewModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CyleMex.Blackbox
{
    /// <summary>
    /// Shows a recorded capture: the chart, a source picker for each channel, the point range and
    /// the capture's sampling and trigger settings.
    /// </summary>
    public partial class BlackboxView : UserControl
    {
        private BlackboxViewModel viewModel;

        public BlackboxView(BlackboxItem data, int analogChannelCount, IEnumerable<ChannelSource> analogChannels,
            int digitalChannelCount, IEnumerable<ChannelSource> digitalChannels)
        {
            InitializeComponent();
            // Until its view model is built, the view binds to nothing of its host's.
            DataContext = null;
            // ChartControl creates its adorners in its own Loaded handler, which runs before this
            // one; the view model turns the legend on, so it is built only then, and only once.
            chart.Loaded += (sender, e) =>
            {
                if (viewModel != null)
                {
                    return;
                }
                viewModel = new BlackboxViewModel(chart, data, analogChannelCount, analogChannels, digitalChannelCount, digitalChannels);
                chart.SetZoomEnable(true);
                DataContext = viewModel;
            };
        }

        private void OnCursorChecked(object sender, RoutedEventArgs e)
        {
            bool visiable = cursorCheck.IsChecked == true;
            chart.SetTimeCursorVisiable(visiable);
            chart.SetValueCursorVisiable(visiable);
        }

        /// <summary>
        /// The chart leaves the wheel with Control, Alt and Control+Shift to its host: one step a
        /// notch, in the wheel's direction.
        /// </summary>
        private void OnChartMouseWheel(object sender, MouseWheelEventArgs e)
        {
            switch (Keyboard.Modifiers)
            {
                case ModifierKeys.Control:
                    viewModel.ScrollAnalogRange(e.Delta / Mouse.MouseWheelDeltaForOneLine);
                    break;
                case ModifierKeys.Alt:
                    viewModel.ScrollPointRange(e.Delta / Mouse.MouseWheelDeltaForOneLine);
                    break;
                case ModifierKeys.Control | ModifierKeys.Shift:
                    viewModel.ScrollAnalogChannel(e.Delta / Mouse.MouseWheelDeltaForOneLine);
                    break;
            }
        }
    }
}

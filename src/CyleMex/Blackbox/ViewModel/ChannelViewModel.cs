/*
 * Keeps one Blackbox chart channel and passes each change straight to the parent's ChartControl: a
 * new source swaps the channel's points and legend, a new range rescales an analog channel, and
 * selection shows or hides it. The handlers read parent.Chart, Index and IsAnalog, so these must
 * be set before anything they react to.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using PropertyChanged;
using CyleMex.Blackbox.Models;

namespace CyleMex.Blackbox.ViewModel
{
    /// <summary>
    /// One analog or digital channel of the Blackbox chart. PropertyChanged.Fody calls
    /// OnSourceChanged, OnRangeChanged and OnIsSelectedChanged whenever those are assigned.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class ChannelViewModel : INotifyPropertyChanged
    {
        private readonly BlackboxViewModel parent;

        public ChannelViewModel(BlackboxViewModel parent, int index, bool isSelected, ChannelSource source,
            double range, double offset, Brush color, bool isAnalog)
        {
            // parent, Index and IsAnalog come first because the assignments below run handlers
            // that use them; Source comes last, so its points land on a channel already scaled and
            // shown or hidden.
            this.parent = parent;
            this.Index = index;
            this.IsAnalog = isAnalog;
            this.Range = range;
            this.Offset = offset;
            this.Color = color;
            this.IsSelected = isSelected;
            this.Source = source;
        }

        /// <summary>
        /// The channel number on the chart, from 1.
        /// </summary>
        public int Index { get; set; }

        public bool IsSelected { get; set; }

        public ChannelSource Source { get; set; }

        public double Range { get; set; }

        public double Offset { get; set; }

        public Brush Color { get; set; }

        public bool IsAnalog { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Puts the source's samples on the chart as history 0 and names the channel in the legend;
        /// a Null source clears the channel.
        /// </summary>
        void OnSourceChanged()
        {
            ChartControl chart = parent.Chart;
            // Old points go first, so a new source replaces history 0 rather than adding to it.
            chart.RemovePoints(Index, 0, IsAnalog);
            if (Source == null || Source == ChannelSource.Null || Source == BitChannelSource.Null)
            {
                chart.RemoveLegend(Index, IsAnalog);
            }
            else
            {
                IEnumerable<int> row = parent.DataSet[Source.Number];
                BitChannelSource bit = Source as BitChannelSource;
                if (bit != null)
                {
                    // A bit source plots one bit of each sample as 0 or 1: with BitIndex 2, a
                    // sample of 12 (binary 1100) gives (12 >> 2) & 1 = 1, and 10 (binary 1010)
                    // gives 0.
                    row = row.Select(value => (value >> bit.BitIndex) & 1);
                }
                chart.AddPoints(Index, row.ToList(), IsAnalog);
                chart.AddLegend(Index, bit != null ? bit.ToString() : Source.Name, IsAnalog);
            }
            chart.Refresh(ChartRefreshOperation.Refresh);
        }

        void OnRangeChanged()
        {
            // On a digital channel the range is only stored; the chart gets nothing.
            if (IsAnalog)
            {
                parent.Chart.SetAnalogRange(Index, Range);
                parent.Chart.Refresh(ChartRefreshOperation.Refresh);
            }
        }

        void OnIsSelectedChanged()
        {
            if (IsAnalog)
            {
                parent.Chart.SetAnalogVisiable(Index, IsSelected);
            }
            else
            {
                parent.Chart.SetDigitalVisiable(Index, IsSelected);
            }
            parent.Chart.Refresh(ChartRefreshOperation.Refresh);
        }
    }
}

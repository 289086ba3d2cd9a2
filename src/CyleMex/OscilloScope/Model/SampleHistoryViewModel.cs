/*
 * Represents one stored chart history by its index and a visibility flag; changing the flag pushes
 * the new state to the parent's chart and, while the parent is not running, asks the chart to
 * redraw at once.
 */
using CyleMex.Blackbox;
using System;

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// One recorded history on the chart, which the user shows or hides.
    /// </summary>
    public class SampleHistoryViewModel : ModelBase
    {
        private readonly MainViewModel parent;
        private int _index;
        private bool _visible;

        public SampleHistoryViewModel(MainViewModel parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException(nameof(parent));
            }

            this.parent = parent;
        }

        /// <summary>
        /// Gets/sets the chart's history index.
        /// </summary>
        public int Index
        {
            get { return _index; }
            set { SetProperty(ref _index, value); }
        }

        public bool Visible
        {
            get
            {
                return _visible;
            }

            set
            {
                // SetProperty stores the value first, so Visible below already reads the new
                // state; nothing reaches the chart when the value is unchanged.
                if (SetProperty(ref _visible, value))
                {
                    parent.Chart.SetHistoryVisiable(Index, Visible);
                    if (!parent.IsRunning)
                    {
                        parent.Chart.Refresh(ChartRefreshOperation.Refresh);
                    }
                }
            }
        }
    }
}

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// The trigger setup: the axis and the drive's source that trigger, the mode, the threshold
    /// and the position.
    /// </summary>
    public class TriggerViewModel : ModelBase
    {
        private TriggerSource _selectedTriggerSource0;
        private TriggerSource _selectedTriggerSource1;
        private TriggerMode _selectedTriggerMode;
        private int _triggerThreshold;
        private ushort _position;

        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerViewModel"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="axisCount">The axis count; TriggerSources0 holds one source per axis, at the axis's index.</param>
        /// <param name="triggerSources">The drive's trigger sources.</param>
        /// <param name="triggerModes">The drive's trigger modes.</param>
        public TriggerViewModel(MainViewModel parent, int axisCount, IEnumerable<TriggerSource> triggerSources, IEnumerable<TriggerMode> triggerModes,
            bool supportChannelTrigger, bool supportPositionTrigger)
        {
            TriggerSources0 = new ObservableCollection<TriggerSource>(Enumerable.Range(1, axisCount)
                .Select(axis => new TriggerSource(axis, string.Format("{0} {1}", StringResource.AxisText, axis))));
            TriggerSources1 = new ObservableCollection<TriggerSource>(triggerSources);
            TriggerModes = new ObservableCollection<TriggerMode>(triggerModes);
            _selectedTriggerSource0 = TriggerSources0.FirstOrDefault();
            _selectedTriggerSource1 = TriggerSources1.FirstOrDefault();
            _selectedTriggerMode = TriggerModes.FirstOrDefault();
        }

        public ObservableCollection<TriggerSource> TriggerSources0 { get; }

        public ObservableCollection<TriggerSource> TriggerSources1 { get; }

        public ObservableCollection<TriggerMode> TriggerModes { get; }

        public TriggerSource SelectedTriggerSource0
        {
            get { return _selectedTriggerSource0; }
            set { SetProperty(ref _selectedTriggerSource0, value); }
        }

        public TriggerSource SelectedTriggerSource1
        {
            get { return _selectedTriggerSource1; }
            set { SetProperty(ref _selectedTriggerSource1, value); }
        }

        public TriggerMode SelectedTriggerMode
        {
            get { return _selectedTriggerMode; }
            set { SetProperty(ref _selectedTriggerMode, value); }
        }

        public int TriggerThreshold
        {
            get { return _triggerThreshold; }
            set { SetProperty(ref _triggerThreshold, value); }
        }

        public ushort Position
        {
            get { return _position; }
            set { SetProperty(ref _position, value); }
        }
    }
}

using System;
using System.Collections.ObjectModel;

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// The sample mode and sampling period the drive is set to.
    /// </summary>
    public class SampleViewModel : ModelBase
    {
        private readonly MainViewModel parent;
        private SampleMode _selectedSampleMode;
        private double _selectedSampleRating;

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleViewModel"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="supportContinueSample">if set to <c>true</c> the drive samples continuously too.</param>
        /// <param name="singleSampleRating">The drive's single sampling period, in ms.</param>
        public SampleViewModel(MainViewModel parent, bool supportContinueSample, double singleSampleRating)
        {
            if (parent == null)
            {
                throw new ArgumentNullException(nameof(parent));
            }

            this.parent = parent;
            SampleModes = new ObservableCollection<SampleMode> { SampleMode.SingleFrameWithHighPrecision };
            if (supportContinueSample)
            {
                SampleModes.Add(SampleMode.Continuous);
            }

            // The periods offered are the single period times 1, 2, 4 ... 128. None is selected
            // yet, so the first selection always labels the time ranges.
            SampleRatings = new ObservableCollection<double>();
            for (int rate = 1; rate <= 128; rate *= 2)
            {
                SampleRatings.Add(singleSampleRating * rate);
            }
        }

        public ObservableCollection<SampleMode> SampleModes { get; }

        public SampleMode SelectedSampleMode
        {
            get
            {
                return _selectedSampleMode;
            }

            set
            {
                SetProperty(ref _selectedSampleMode, value);
            }
        }

        public ObservableCollection<double> SampleRatings { get; }

        /// <summary>
        /// Gets/sets the sampling period, in ms; a new one relabels the time ranges.
        /// </summary>
        public double SelectedSampleRating
        {
            get
            {
                return _selectedSampleRating;
            }

            set
            {
                if (SetProperty(ref _selectedSampleRating, value))
                {
                    parent.InitTimeRanges(value);
                }
            }
        }
    }
}

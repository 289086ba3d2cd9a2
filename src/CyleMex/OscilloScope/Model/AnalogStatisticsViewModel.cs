namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// The cursor statistics of one analog channel; the item type of
    /// <see cref="CursorStatisticsViewModel.AnalogData"/>.
    /// </summary>
    public class AnalogStatisticsViewModel : DigitalStatisticsViewModel
    {
        private double mV1;
        private double mV2;

        /// <summary>
        /// Gets or sets the value at the v1 cursor.
        /// </summary>
        /// <value>
        /// The v1.
        /// </value>
        public double V1
        {
            get
            {
                return mV1;
            }

            set
            {
                if (mV1 == value)
                {
                    return;
                }

                mV1 = value;
                RaisePropertyChanged(nameof(V1));
            }
        }

        /// <summary>
        /// Gets or sets the value at the v2 cursor.
        /// </summary>
        /// <value>
        /// The v2.
        /// </value>
        public double V2
        {
            get
            {
                return mV2;
            }

            set
            {
                if (mV2 == value)
                {
                    return;
                }

                mV2 = value;
                RaisePropertyChanged(nameof(V2));
            }
        }
    }
}

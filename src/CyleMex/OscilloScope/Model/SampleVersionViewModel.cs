/*
 * Holds five version texts for display, each raising PropertyChanged through SetProperty only when
 * the new string differs from the stored one.
 */
namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// The version strings of the connected drive.
    /// </summary>
    public class SampleVersionViewModel : ModelBase
    {
        /// <summary>
        /// All five fields start null until a setter runs; strings compare by value, so assigning
        /// an equal text raises no notification.
        /// </summary>
        private string _mainVersionString;
        private string _softwareVersionString;
        private string _hardwareVersionString;
        private string _protocolVersionString;
        private string _cpldVersionString;

        public string MainVersionString
        {
            get { return _mainVersionString; }
            set { SetProperty(ref _mainVersionString, value); }
        }

        public string SoftwareVersionString
        {
            get { return _softwareVersionString; }
            set { SetProperty(ref _softwareVersionString, value); }
        }

        public string HardwareVersionString
        {
            get { return _hardwareVersionString; }
            set { SetProperty(ref _hardwareVersionString, value); }
        }

        public string ProtocolVersionString
        {
            get { return _protocolVersionString; }
            set { SetProperty(ref _protocolVersionString, value); }
        }

        /// <summary>
        /// Setting any one property notifies only its own name, which CallerMemberName supplies
        /// inside SetProperty.
        /// </summary>
        public string CpldVersionString
        {
            get { return _cpldVersionString; }
            set { SetProperty(ref _cpldVersionString, value); }
        }
    }
}

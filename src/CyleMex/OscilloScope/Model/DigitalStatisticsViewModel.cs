using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// Provide the property to view.
    /// </summary>
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    public class DigitalStatisticsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Each property raises PropertyChanged only when its value actually changes, so setting
        /// the same value again causes no view update.
        /// </summary>
        private int mIndex;
        private int mAxis;
        private string mName;
        private double mT1;
        private double mT2;
        private Brush mBrush;

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public int Index
        {
            get
            {
                return mIndex;
            }

            set
            {
                if (mIndex == value)
                {
                    return;
                }

                mIndex = value;
                RaisePropertyChanged(nameof(Index));
            }
        }

        /// <summary>
        /// Gets or sets the axis.
        /// </summary>
        /// <value>
        /// The axis.
        /// </value>
        public int Axis
        {
            get
            {
                return mAxis;
            }

            set
            {
                if (mAxis == value)
                {
                    return;
                }

                mAxis = value;
                RaisePropertyChanged(nameof(Axis));
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return mName;
            }

            set
            {
                // Names are compared ordinally, so a change of letter case counts as a new value.
                if (string.Equals(mName, value, StringComparison.Ordinal))
                {
                    return;
                }

                mName = value;
                RaisePropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Gets or sets the t1.
        /// </summary>
        /// <value>
        /// The t1.
        /// </value>
        public double T1
        {
            get
            {
                return mT1;
            }

            set
            {
                if (mT1 == value)
                {
                    return;
                }

                mT1 = value;
                RaisePropertyChanged(nameof(T1));
            }
        }

        /// <summary>
        /// Gets or sets the t2.
        /// </summary>
        /// <value>
        /// The t2.
        /// </value>
        public double T2
        {
            get
            {
                return mT2;
            }

            set
            {
                if (mT2 == value)
                {
                    return;
                }

                mT2 = value;
                RaisePropertyChanged(nameof(T2));
            }
        }

        /// <summary>
        /// Gets or sets the brush.
        /// </summary>
        /// <value>
        /// The brush.
        /// </value>
        public Brush Brush
        {
            get
            {
                return mBrush;
            }

            set
            {
                // Brush equality uses object.Equals, so assigning the same instance again raises
                // no notification.
                if (object.Equals(mBrush, value))
                {
                    return;
                }

                mBrush = value;
                RaisePropertyChanged(nameof(Brush));
            }
        }

        #region INotifyPropertyChanged members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged members
    }
}

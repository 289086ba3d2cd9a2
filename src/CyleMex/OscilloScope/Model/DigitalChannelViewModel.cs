using CyleMex.OscilloScope.Chart;
using CyleMex.Blackbox;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// Provide the digital channel property and function to view.
    /// </summary>
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    public class DigitalChannelViewModel : INotifyPropertyChanged
    {
        private readonly MainViewModel parent;

        private ObservableCollection<AxisViewModel> mAxises;
        private ObservableCollection<DigitalChannelFunction> mChannelFunctions;
        private bool mIsSelected;
        private int mIndex;
        private int mSelectedAxisIndex;
        private DigitalChannelFunction mSelectedChannelFunction;
        private double mRange;
        private double mOffset;
        private string mColor;
        private bool mCanEdit = true;

        /// <summary>
        /// Gets or sets the axises.
        /// </summary>
        /// <value>
        /// The axises.
        /// </value>
        public ObservableCollection<AxisViewModel> Axises
        {
            get
            {
                return mAxises;
            }

            set
            {
                // Axises is compared by reference. CurrentAxis and AxisText depend on it, so their
                // notifications are raised as well.
                if (object.Equals(Axises, value))
                {
                    return;
                }

                mAxises = value;
                RaisePropertyChanged(nameof(CurrentAxis));
                RaisePropertyChanged(nameof(AxisText));
                RaisePropertyChanged(nameof(Axises));
            }
        }

        /// <summary>
        /// Gets or sets the channel functions.
        /// </summary>
        /// <value>
        /// The channel functions.
        /// </value>
        public ObservableCollection<DigitalChannelFunction> ChannelFunctions
        {
            get
            {
                return mChannelFunctions;
            }

            set
            {
                if (object.Equals(ChannelFunctions, value))
                {
                    return;
                }

                mChannelFunctions = value;
                RaisePropertyChanged(nameof(ChannelFunctions));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelected
        {
            get
            {
                return mIsSelected;
            }

            set
            {
                if (mIsSelected == value)
                {
                    return;
                }

                mIsSelected = value;
                OnIsSelectedChanged();
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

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
        /// Gets or sets the index of the selected axis.
        /// </summary>
        /// <value>
        /// The index of the selected axis.
        /// </value>
        public int SelectedAxisIndex
        {
            get
            {
                return mSelectedAxisIndex;
            }

            set
            {
                if (mSelectedAxisIndex == value)
                {
                    return;
                }

                mSelectedAxisIndex = value;
                // CurrentAxis and AxisText are derived from SelectedAxisIndex, so the view is told
                // they changed before AxisChanged fires.
                RaisePropertyChanged(nameof(CurrentAxis));
                RaisePropertyChanged(nameof(AxisText));
                OnSelectedAxisChanged();
                RaisePropertyChanged(nameof(SelectedAxisIndex));
            }
        }

        /// <summary>
        /// Gets or sets the selected channel function.
        /// </summary>
        /// <value>
        /// The selected channel function.
        /// </value>
        public DigitalChannelFunction SelectedChannelFunction
        {
            get
            {
                return mSelectedChannelFunction;
            }

            set
            {
                if (object.Equals(mSelectedChannelFunction, value))
                {
                    return;
                }

                mSelectedChannelFunction = value;
                OnSelectedChannelFunctionChanged();
                RaisePropertyChanged(nameof(SelectedChannelFunction));
            }
        }

        /// <summary>
        /// Gets or sets the range.
        /// </summary>
        /// <value>
        /// The range.
        /// </value>
        public double Range
        {
            get
            {
                return mRange;
            }

            set
            {
                if (mRange == value)
                {
                    return;
                }

                mRange = value;
                RaisePropertyChanged(nameof(Range));
            }
        }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        public double Offset
        {
            get
            {
                return mOffset;
            }

            set
            {
                if (mOffset == value)
                {
                    return;
                }

                mOffset = value;
                RaisePropertyChanged(nameof(Offset));
            }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>
        /// The color.
        /// </value>
        public string Color
        {
            get
            {
                return mColor;
            }

            set
            {
                if (string.Equals(mColor, value, StringComparison.Ordinal))
                {
                    return;
                }

                mColor = value;

                OnColorChanged();
                RaisePropertyChanged(nameof(Color));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can edit.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can edit; otherwise, <c>false</c>.
        /// </value>
        public bool CanEdit
        {
            get
            {
                return mCanEdit;
            }

            set
            {
                if (mCanEdit == value)
                {
                    return;
                }

                mCanEdit = value;
                RaisePropertyChanged(nameof(CanEdit));
            }
        }

        /// <summary>
        /// Gets the current axis.
        /// </summary>
        /// <value>
        /// The current axis.
        /// </value>
        public int CurrentAxis
        {
            get
            {
                // An index outside Axises, including the -1 of a cleared selection, gives -1
                // instead of throwing. Axises must not be null at this point.
                if (SelectedAxisIndex < 0 || SelectedAxisIndex >= Axises.Count)
                {
                    return -1;
                }

                return Axises[SelectedAxisIndex].Axis;
            }
        }

        /// <summary>
        /// Gets the axis text.
        /// </summary>
        /// <value>
        /// The axis text.
        /// </value>
        public string AxisText
        {
            get
            {
                // When there is no valid axis, this text shows -1.
                return string.Format("{0} {1}", StringResource.AxisText, CurrentAxis);
            }
        }

        #region INotifyPropertyChanged members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged members

        #region events
        /// <summary>
        /// Occurs when [axis changed].
        /// </summary>
        public event EventHandler<AxisViewModel> AxisChanged;
        #endregion events

        #region setters
        //
        // This is a callback method.
        // Passed value to chart.
        //
        private void OnSelectedChannelFunctionChanged()
        {
            // The channel function is sent to the drive only when it is connected and the screen
            // is writable; otherwise only the local value changes.
            if (!parent.ScopeService.Client.IsConnected || parent.IsReadOnly)
            {
                return;
            }

            // Marking the sample condition as changed comes before sending it, so the parent knows
            // its sampling setup has changed.
            parent.IsSampleConditionChanged = true;
            parent.ScopeService.SetChannel(this);
        }

        /// <summary>
        /// Called when the selection changed; passes the visibility to chart.
        /// </summary>
        private void OnIsSelectedChanged()
        {
            parent.Chart.SetDigitalVisiable(Index, IsSelected);
            // While sampling is running, the chart is not refreshed here, because live data will
            // redraw it.
            if (!parent.IsRunning)
            {
                parent.Chart.Refresh(ChartRefreshOperation.Refresh);
            }
        }

        //
        // This is a callback method.
        // Raised select axis changed event.
        //
        private void OnSelectedAxisChanged()
        {
            // In read-only mode neither the sample-condition flag nor AxisChanged is touched.
            if (parent.IsReadOnly)
            {
                return;
            }

            parent.IsSampleConditionChanged = true;
            // IsSampleConditionChanged is still set when the index has no valid axis, but
            // listeners only get an event for a real axis.
            if (CurrentAxis < 0)
            {
                return;
            }

            AxisChanged?.Invoke(this, Axises[SelectedAxisIndex]);
        }

        //
        // This is a callback method.
        // Passed value to chart.
        //
        private void OnColorChanged()
        {
            // The colour string is converted into a brush twice, once for the event and once for
            // the chart, so these are two separate brush objects.
            var e = new ChannelColorChangedEventArgs(Index, MainViewModel.StringToBrush(Color), true);
            parent.RaiseChannelColorChanged(e);
            parent.Chart.SetDigitalBrush(Index, MainViewModel.StringToBrush(Color));
            if (!parent.IsRunning)
            {
                parent.Chart.Refresh(ChartRefreshOperation.Refresh);
            }
        }
        #endregion setters

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalChannelViewModel"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <exception cref="ArgumentNullException">
        /// parent is a null reference.
        /// </exception>
        public DigitalChannelViewModel(MainViewModel parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException(nameof(parent));
            }

            this.parent = parent;
        }
    }
}

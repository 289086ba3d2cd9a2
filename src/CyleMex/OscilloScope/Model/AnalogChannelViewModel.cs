using CyleMex.Blackbox;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// Provide the analog channel property and function to view.
    /// </summary>
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    public class AnalogChannelViewModel : INotifyPropertyChanged
    {
        private readonly MainViewModel parent;

        private ObservableCollection<AxisViewModel> mAxises;
        private ObservableCollection<AnalogChannelFunction> mChannelFunctions;
        private ObservableCollection<double> mAvaliableRanges;
        private bool mIsSelected;
        private int mIndex;
        private int mSelectedAxisIndex;
        private AnalogChannelFunction mSelectedChannelFunction;
        // The chart refuses a zero range, and the channel goes onto it with this one.
        private double mRange = 50;
        private double mOffset;
        private string mColor;
        private bool mCanEdit = true;
        private bool mIs32Bit;
        private bool mEnableShowTick;

        /// <summary>
        /// Gets or sets the axises.
        /// </summary>
        public ObservableCollection<AxisViewModel> Axises
        {
            get
            {
                return mAxises;
            }

            set
            {
                if (object.Equals(Axises, value))
                {
                    return;
                }

                mAxises = value;
                RaisePropertyChanged(nameof(CurrentAxis));
                RaisePropertyChanged(nameof(Axises));
            }
        }

        /// <summary>
        /// Gets or sets the channel functions, those of the current axis's group.
        /// </summary>
        public ObservableCollection<AnalogChannelFunction> ChannelFunctions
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
        /// Gets or sets the ranges the channel offers.
        /// </summary>
        public ObservableCollection<double> AvaliableRanges
        {
            get
            {
                return mAvaliableRanges;
            }

            set
            {
                if (object.Equals(AvaliableRanges, value))
                {
                    return;
                }

                mAvaliableRanges = value;
                RaisePropertyChanged(nameof(AvaliableRanges));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this channel is shown.
        /// </summary>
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
                RaisePropertyChanged(nameof(CurrentAxis));
                OnSelectedAxisChanged();
                RaisePropertyChanged(nameof(SelectedAxisIndex));
            }
        }

        /// <summary>
        /// Gets or sets the selected channel function.
        /// </summary>
        public AnalogChannelFunction SelectedChannelFunction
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
                OnRangeChanged();
                RaisePropertyChanged(nameof(Range));
            }
        }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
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
                OnOffsetChanged();
                RaisePropertyChanged(nameof(Offset));
            }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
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
        /// Gets or sets a value indicating whether the channel samples 32 bits.
        /// </summary>
        public bool Is32Bit
        {
            get
            {
                return mIs32Bit;
            }

            set
            {
                if (mIs32Bit == value)
                {
                    return;
                }

                mIs32Bit = value;
                RaisePropertyChanged(nameof(Is32Bit));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the value axis shows this channel's ticks.
        /// </summary>
        public bool EnableShowTick
        {
            get
            {
                return mEnableShowTick;
            }

            set
            {
                if (mEnableShowTick == value)
                {
                    return;
                }

                mEnableShowTick = value;
                RaisePropertyChanged(nameof(EnableShowTick));
            }
        }

        /// <summary>
        /// Gets the current axis; -1 when the selected index is outside Axises.
        /// </summary>
        public int CurrentAxis
        {
            get
            {
                if (SelectedAxisIndex < 0 || SelectedAxisIndex >= Axises.Count)
                {
                    return -1;
                }

                return Axises[SelectedAxisIndex].Axis;
            }
        }

        /// <summary>
        /// Offers the functions of the current axis's group, keeping the selected function where
        /// the group has one of the same number, else taking the first.
        /// </summary>
        public void RefreshChannelFunctions()
        {
            ChannelFunctions = new ObservableCollection<AnalogChannelFunction>(parent.GetGroupFunctions(CurrentAxis));
            SelectedChannelFunction = ChannelFunctions.FirstOrDefault(f => f.Number == SelectedChannelFunction?.Number)
                ?? ChannelFunctions.FirstOrDefault();
        }

        #region INotifyPropertyChanged members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion INotifyPropertyChanged members

        #region setters
        //
        // This is a callback method.
        // Passed value to the drive.
        //
        private void OnSelectedChannelFunctionChanged()
        {
            if (!parent.ScopeService.Client.IsConnected || parent.IsReadOnly)
            {
                return;
            }

            parent.IsSampleConditionChanged = true;
            parent.ScopeService.SetChannel(this);
        }

        //
        // This is a callback method.
        // The functions offered follow the axis group.
        //
        private void OnSelectedAxisChanged()
        {
            if (!parent.IsReadOnly)
            {
                parent.IsSampleConditionChanged = true;
            }

            RefreshChannelFunctions();
        }

        /// <summary>
        /// Called when the selection changed; passes the visibility to chart.
        /// </summary>
        private void OnIsSelectedChanged()
        {
            parent.Chart.SetAnalogVisiable(Index, IsSelected);
            RefreshChart();
        }

        private void OnRangeChanged()
        {
            parent.Chart.SetAnalogRange(Index, Range);
            RefreshChart();
        }

        private void OnOffsetChanged()
        {
            parent.Chart.SetAnalogOffset(Index, Offset);
            RefreshChart();
        }

        private void OnColorChanged()
        {
            var e = new ChannelColorChangedEventArgs(Index, MainViewModel.StringToBrush(Color), false);
            parent.RaiseChannelColorChanged(e);
            parent.Chart.SetAnalogBrush(Index, MainViewModel.StringToBrush(Color));
            RefreshChart();
        }

        private void RefreshChart()
        {
            // While sampling is running, live data redraws the chart.
            if (!parent.IsRunning)
            {
                parent.Chart.Refresh(ChartRefreshOperation.Refresh);
            }
        }
        #endregion setters

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalogChannelViewModel"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <exception cref="ArgumentNullException">
        /// parent is a null reference.
        /// </exception>
        public AnalogChannelViewModel(MainViewModel parent)
        {
            if (parent == null)
            {
                throw new ArgumentNullException(nameof(parent));
            }

            this.parent = parent;
        }
    }
}

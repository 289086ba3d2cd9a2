namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// One axis of the drive, as the channels offer it.
    /// </summary>
    public class AxisViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisViewModel"/> class.
        /// </summary>
        /// <param name="axis">The axis number, from 1.</param>
        /// <param name="color">The axis colour, as "#RRGGBB".</param>
        /// <param name="canSelectAll">if set to <c>true</c> choosing this axis on one digital channel chooses it on all.</param>
        public AxisViewModel(int axis, string color, bool canSelectAll)
        {
            Axis = axis;
            Color = color;
            CanSelectAll = canSelectAll;
        }

        public int Axis { get; }

        public string Color { get; }

        public bool CanSelectAll { get; }
    }
}

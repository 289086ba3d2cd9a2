using System;
using System.Windows.Media;

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// Raised by the main view model when channel color has been changed.
    /// </summary>
    /// <seealso cref="System.EventArgs" />
    public class ChannelColorChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChannelColorChangedEventArgs"/> class.
        /// </summary>
        public ChannelColorChangedEventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChannelColorChangedEventArgs"/> class.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="brush">The brush.</param>
        /// <param name="isDigital">if set to <c>true</c> [is digital].</param>
        public ChannelColorChangedEventArgs(int index, Brush brush, bool isDigital)
        {
            // IsDigital tells listeners whether Index refers to a digital channel or an analog
            // one.
            Index = index;
            Brush = brush;
            IsDigital = isDigital;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="ChannelColorChangedEventArgs"/> class.
        /// </summary>
        ~ChannelColorChangedEventArgs()
        {
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the brush.
        /// </summary>
        /// <value>
        /// The brush.
        /// </value>
        public Brush Brush { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is digital].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is digital]; otherwise, <c>false</c>.
        /// </value>
        public bool IsDigital { get; set; }
    }
}

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// Describing the analog channel function.
    /// </summary>
    public class AnalogChannelFunction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AnalogChannelFunction"/> class.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <param name="name">The name.</param>
        /// <param name="showClass">The show class.</param>
        /// <param name="funtionType">The funtion type.</param>
        /// <param name="scale">The scale: a sample divided by 10^scale is the value.</param>
        /// <param name="groupIndex">The index of the axis group that offers the function.</param>
        public AnalogChannelFunction(ushort number, string name, string showClass, FunctionType funtionType, int scale, int groupIndex)
        {
            Number = number;
            Name = name;
            ShowClass = showClass;
            FuntionType = funtionType;
            Scale = scale;
            GroupIndex = groupIndex;
        }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        public ushort Number { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the show class.
        /// </summary>
        public string ShowClass { get; set; }

        /// <summary>
        /// Gets or sets the funtion type.
        /// </summary>
        public FunctionType FuntionType { get; set; }

        /// <summary>
        /// Gets or sets the scale.
        /// </summary>
        public int Scale { get; set; }

        /// <summary>
        /// Gets or sets the index of the axis group that offers the function.
        /// </summary>
        public int GroupIndex { get; set; }

        /// <summary>
        /// Returns a new function with the same values.
        /// </summary>
        public AnalogChannelFunction Copy()
        {
            return (AnalogChannelFunction)MemberwiseClone();
        }
    }
}

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// Describing the digital channel function.
    /// </summary>
    public class DigitalChannelFunction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalChannelFunction"/> class.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <param name="name">The name.</param>
        /// <param name="funtionType">The funtion type.</param>
        public DigitalChannelFunction(ushort number, string name, FunctionType funtionType)
        {
            // The parameterless constructor leaves Name null and Number zero, so callers of it
            // must fill these in themselves.
            Number = number;
            Name = name;
            FuntionType = funtionType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalChannelFunction"/> class.
        /// </summary>
        public DigitalChannelFunction()
        {
        }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>
        /// The number.
        /// </value>
        public ushort Number { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the funtion type.
        /// </summary>
        /// <value>
        /// The funtion type.
        /// </value>
        public FunctionType FuntionType { get; set; }
    }
}

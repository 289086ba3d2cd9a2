using System;

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// A trigger source the drive offers.
    /// </summary>
    [Serializable]
    public class TriggerSource
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerSource"/> class.
        /// </summary>
        /// <param name="value">The number the drive knows the source by.</param>
        /// <param name="name">The name.</param>
        public TriggerSource(int value, string name)
        {
            Value = value;
            Name = name;
        }

        public int Value { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// A trigger mode the drive offers.
    /// </summary>
    [Serializable]
    public class TriggerMode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerMode"/> class.
        /// </summary>
        /// <param name="value">The number the drive knows the mode by.</param>
        /// <param name="name">The name.</param>
        public TriggerMode(int value, string name)
        {
            Value = value;
            Name = name;
        }

        public int Value { get; set; }

        public string Name { get; set; }
    }
}

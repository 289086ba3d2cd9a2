/*
 * Holds a channel's number, name and two support flags as settable properties, filled either by
 * the four-argument constructor or one property at a time.
 */
namespace CyleMex.Blackbox.Models
{
    public class ChannelSource
    {
        public ChannelSource()
        {
        }

        public ChannelSource(int number, string name, bool digitalBitSupport, bool needObjDicSupport)
        {
            Number = number;
            Name = name;
            DigitalBitSupport = digitalBitSupport;
            NeedObjDicSupport = needObjDicSupport;
        }

        public int Number { get; set; }

        public string Name { get; set; }

        public bool DigitalBitSupport { get; set; }

        public bool NeedObjDicSupport { get; set; }

        /// <summary>
        /// Null is a single shared instance with settable properties, so any change to it is seen
        /// by every reader of ChannelSource.Null.
        /// </summary>
        public static readonly ChannelSource Null = new ChannelSource(0, StringResource.EmptyText, false, false);
    }
}

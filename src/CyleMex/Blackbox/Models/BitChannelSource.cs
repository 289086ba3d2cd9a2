/*
 * Extends ChannelSource with BitIndex and DisplayIndex. ToString joins Name and DisplayIndex with
 * '>', so Name "A" and DisplayIndex 3 give "A>3".
 */
namespace CyleMex.Blackbox.Models
{
    public class BitChannelSource:ChannelSource
    {
        public BitChannelSource()
        {
        }

        public BitChannelSource(int number, string name, bool digitalBitSupport, bool needObjDicSupport
            , int bitIndex, int displayIndex) :base(number, name, digitalBitSupport, needObjDicSupport)
        {
            BitIndex = bitIndex;
            DisplayIndex = displayIndex;
        }

        public int DisplayIndex { get; set; }

        public int BitIndex { get; set; }

        public override string ToString()
        {
            return string.Format("{0}>{1}", Name, DisplayIndex);
        }

        /// <summary>
        /// The new modifier hides the base Null, giving a separate instance with zero indexes and
        /// StringResource.EmptyText as its name.
        /// </summary>
        public static new readonly BitChannelSource Null = new BitChannelSource(0, StringResource.EmptyText, false, false, 0 ,0);
    }
}

/*
 * Keeps one chart channel's display settings and its sample histories, where history 0 is the
 * newest list. AddPoints pushes a whole list to the front and drops the oldest lists beyond the
 * shared HistoryCountMax. AddPoint appends single samples to history 0. Samples are stored as
 * integers and read back through GetHistoryValue divided by 10 to the power Scale, so with Scale 2
 * a stored 1234 reads as 12.34.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace CyleMex.Controls
{
    public class ChartChannel
    {
        private int scale;
        private readonly List<List<int>> dataCache = new List<List<int>>();
        private double factor = 1;

        /// <summary>
        /// Leaves Range at 0, Brush null and Visiable false until they are set.
        /// </summary>
        public ChartChannel()
        {
        }

        public ChartChannel(int index, double range, double offset,Brush brush, bool isHex = false, int scale = 0)
        {
            // Zero is refused because ChartCoordinate.GetPoints divides by the channel's Range.
            if (range == 0.0)
            {
                throw new System.ArgumentOutOfRangeException("range");
            }
            this.Index = index;
            this.Range = range;
            this.Offset = offset;
            this.Visiable = true;
            this.Brush = brush ?? throw new System.ArgumentNullException("brush");
            this.IsHex = isHex;
            this.Scale = scale;
            this.factor = System.Math.Pow(10, scale);
        }

        public int Index { get; set; }

        public double Range { get; set; }

        public double Offset { get; set; }

        public Brush Brush { get; set; }

        public bool IsHex { get; set; }

        public bool Visiable { get; set; }

        /// <summary>
        /// The setter keeps factor in step with scale; a negative scale multiplies instead, e.g.
        /// Scale -1 turns a stored 5 into 50.
        /// </summary>
        public int Scale
        {
            get { return scale; }
            set 
            {
                this.scale = value;
                this.factor = System.Math.Pow(10, scale);
            }
        }

        public int HistoryCount
        {
            get
            {
                return this.dataCache.Count;
            }
        }

        /// <summary>
        /// Shared by all channels; histories that are already longer are trimmed by the next AddPoints.
        /// </summary>
        public static int HistoryCountMax { get; set; } = 10;

        // -----Publics-----
        public void AddPoint(int value)
        {
            // Creates history 0 on first use so single samples have a list to go into.
            if (this.dataCache.Count == 0)
            {
                this.dataCache.Add(new List<int>());
            }
            this.dataCache[0].Add(value);
        }

        public void AddPoints(List<int> values)
        {
            // When full, the oldest entries are dropped before the new list is inserted at index 0,
            // shifting all others up by one.
            while (this.dataCache.Count >= ChartChannel.HistoryCountMax)
            {
                this.dataCache.RemoveAt(this.dataCache.Count - 1);
            }
            // The caller's list object itself is stored, so later changes to it show up in this
            // history.
            this.dataCache.Insert(0, values);
        }

        public void RemovePoints(int historyIndex)
        {
            if (this.dataCache.Count - 1 < historyIndex)
            {
                return;
            }
            this.dataCache[historyIndex].Clear();
            // Histories after the removed one each move down one index.
            this.dataCache.RemoveAt(historyIndex);
        }

        public void Clear()
        {
            // Empties each list before dropping it, which also empties any list a caller still
            // holds from AddPoints or GetHistory.
            foreach (var item in this.dataCache)
            {
                item.Clear();
            }
            this.dataCache.Clear();
        }

        public int GetSize()
        {
            int count = 0;
            foreach (var item in this.dataCache)
            {
                count += item.Count;
            }
            return count;
        }

        /// <summary>
        /// Returns the stored list itself, not a copy; an out-of-range index yields a fresh empty
        /// list.
        /// </summary>
        public List<int> GetHistory(int index)
        {
            if (index < 0 || index >= this.HistoryCount)
            {
                return new List<int>();
            }
            return this.dataCache[index];
        }

        public double GetHistoryCount(int historyIndex)
        {
            if (historyIndex < 0 || historyIndex >= this.HistoryCount)
            {
                return 0;
            }
            return this.dataCache[historyIndex].Count;
        }

        public double GetHistoryValue(int historyIndex, int valueIndex)
        {
            if (historyIndex < 0 || historyIndex >= this.HistoryCount)
            {
                return 0;
            }

            // valueIndex is not range-checked here, so an index past the end of the list throws
            // ArgumentOutOfRangeException from the list.
            return this.dataCache[historyIndex][valueIndex] / this.factor;
        }
    }
}

/*
 * Carries a set of settings, remark strings and samples as plain settable properties, with no
 * validation or change notification. The full constructor copies its fourteen arguments into the
 * matching properties. The parameterless constructor leaves the numbers at zero and the strings
 * and DataSet null.
 */
namespace CyleMex.Blackbox.Models
{
    public class BlackboxItem
    {
        public BlackboxItem()
        {
        }

        /// <summary>
        /// Parameter order differs from property order: the four remark strings come after dataSet,
        /// so positional calls must follow this list.
        /// </summary>
        public BlackboxItem(double cycle, int cyclePrecision, int dataCoverMode, int triggerMode, int errorCode,
            int source, int level, int edge, int position, int[][] dataSet, string dataCoverModeRemark,
            string triggerModeRemark, string sourceRemark, string edgeRemark)
        {
            Cycle = cycle;
            CyclePrecision = cyclePrecision;
            DataCoverMode = dataCoverMode;
            TriggerMode = triggerMode;
            ErrorCode = errorCode;
            Source = source;
            Level = level;
            Edge = edge;
            Position = position;
            DataSet = dataSet;
            DataCoverModeRemark = dataCoverModeRemark;
            TriggerModeRemark = triggerModeRemark;
            SourceRemark = sourceRemark;
            EdgeRemark = edgeRemark;
        }

        public double Cycle { get; set; }

        public int CyclePrecision { get; set; }

        public int DataCoverMode { get; set; }

        public string DataCoverModeRemark { get; set; }

        public int TriggerMode { get; set; }

        public string TriggerModeRemark { get; set; }

        public int ErrorCode { get; set; }

        public int Source { get; set; }

        public string SourceRemark { get; set; }

        public int Level { get; set; }

        public int Edge { get; set; }

        public string EdgeRemark { get; set; }

        public int Position { get; set; }

        /// <summary>
        /// DataSet keeps the array reference it was given, so later changes to the caller's arrays
        /// show through this property.
        /// </summary>
        public int[][] DataSet { get; set; }
    }
}

/*
 * Holds the sampling settings of one capture for the view, next to the caption text shown for each
 * of them. The constructor copies its arguments into the properties one by one and reads every
 * caption from StringResource; after that the object is plain data, changed only through its
 * setters.
 */
using PropertyChanged;
using System.ComponentModel;

namespace CyleMex.Blackbox.ViewModel
{
    /// <summary>
    /// The sampling settings of a capture, as the view shows them. Fody weaves change notification
    /// into every auto-property.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class SampleConditionViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 采样周期
        /// </summary>
        public double Cycle { get; set; }
        /// <summary>
        /// 数据覆盖方式
        /// </summary>
        public int DataCoverMode { get; set; }
        /// <summary>
        /// 数据覆盖方式补充说明
        /// </summary>
        public string DataCoverModeRemark { get; set; }
        /// <summary>
        /// 触发方式
        /// </summary>
        public int TriggerMode { get; set; }
        /// <summary>
        /// 触发方式补充说明
        /// </summary>
        public string TriggerModeRemark { get; set; }
        /// <summary>
        /// 错误码
        /// </summary>
        public int ErrorCode { get; set; }
        /// <summary>
        /// 指示错误码是否显示
        /// </summary>
        public bool ErrorCodeVisiable { get; set; }
        /// <summary>
        /// 触发位置
        /// </summary>
        public int TriggerPosition { get; set; }

        /// <summary>
        /// Captions for the setting values above; they hold the StringResource text read when the
        /// object was built, so a later change of that resource text does not reach them until a
        /// new instance is made.
        /// </summary>
        public string SampleIntervalText { get; set; }

        public string DataCoverModeText { get; set; }

        public string TriggerModeText { get; set; }

        public string ErrorCodeText { get; set; }

        public string TriggerPositonText { get; set; }

        /// <summary>
        /// Arguments come in a different order from the properties: the two remarks and
        /// errorCodeVisiable follow errorCode, and position fills TriggerPosition, so callers must
        /// match this order rather than the property list.
        /// </summary>
        public SampleConditionViewModel(BlackboxViewModel parent, double cycle, int dataCoverMode, int triggerMode, int errorCode,
            string dataCoverModeRemark, string triggerModeRemark, bool errorCodeVisiable, int position)
        {
            this.Cycle = cycle;
            this.DataCoverMode = dataCoverMode;
            this.TriggerMode = triggerMode;
            this.ErrorCode = errorCode;
            this.DataCoverModeRemark = dataCoverModeRemark;
            this.TriggerModeRemark = triggerModeRemark;
            this.ErrorCodeVisiable = errorCodeVisiable;
            this.TriggerPosition = position;
            this.SampleIntervalText = StringResource.SampleIntervalText;
            this.DataCoverModeText = StringResource.DataCoverModeText;
            this.TriggerModeText = StringResource.TriggerModeText;
            this.ErrorCodeText = StringResource.ErrorCodeText;
            this.TriggerPositonText = StringResource.TriggerPositonText;
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}

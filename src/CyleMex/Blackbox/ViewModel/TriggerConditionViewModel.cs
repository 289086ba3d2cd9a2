/*
 * Holds view models for editing a trigger condition (source, threshold level and edge) and turns
 * the numeric source and edge codes into display text from StringResource. The Fody
 * PropertyChanged weaver adds change notification and calls OnSourceChanged and OnEdgeChanged
 * whenever Source or Edge changes. This keeps SourceText and EdgeText in step with the codes.
 * ValueNameViewModel pairs any value with a display name.
 */
using PropertyChanged;
using System.ComponentModel;

namespace CyleMex.Blackbox.ViewModel
{
    [AddINotifyPropertyChangedInterface]
    public class TriggerConditionViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 触发源
        /// </summary>
        public int Source { get; set; }
        /// <summary>
        /// 触发源对应的文本
        /// </summary>
        public string SourceText { get; set; }
        /// <summary>
        /// 触发源补充说明
        /// </summary>
        public string SourceRemark { get; set; }
        /// <summary>
        /// 触发阈值
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// 触发沿
        /// </summary>
        public int Edge { get; set; }
        /// <summary>
        /// 触发沿对应的文本
        /// </summary>
        public string EdgeText { get; set; }
        /// <summary>
        /// 沿补充说明
        /// </summary>
        public string EdgeRemark { get; set; }
        /// <summary>
        /// 指示该触发项对应的ui控件是否显示
        /// </summary>
        public bool Visiable { get; set; } = true;

        public string TriggerSourceText { get; set; }

        public string TriggerThresholdText { get; set; }

        public string TriggerEdgeText { get; set; }

        /// <summary>
        /// Leaves SourceText, EdgeText and the three caption texts null, and Visiable at its
        /// default of true.
        /// </summary>
        public TriggerConditionViewModel()
        {
        }

        public TriggerConditionViewModel(int source, int level, int edge, bool visiable, string sourceRemark, string edgeRemark)
        {
            this.Source = source;
            this.Level = level;
            this.Edge = edge;
            this.Visiable = visiable;
            this.SourceRemark = sourceRemark;
            this.EdgeRemark = edgeRemark;
            this.TriggerSourceText = StringResource.TriggerSourceText;
            this.TriggerThresholdText = StringResource.TriggerThresholdText;
            this.TriggerEdgeText = StringResource.TriggerEdgeText;

            // The woven setters only run these hooks when a value differs from the current one, so
            // a source or edge of 0 would otherwise leave its text null.
            OnSourceChanged();
            OnEdgeChanged();
        }
        void OnSourceChanged()
        {
            // Codes outside the table fall back to the number itself: with four entries in
            // TriggerSources, a Source of 7 or -1 shows as "7" or "-1".
            if (this.Source >= StringResource.TriggerSources.Length || this.Source < 0)
            {
                this.SourceText = this.Source.ToString();
                return;
            }
            this.SourceText = StringResource.TriggerSources[this.Source];
        }

        void OnEdgeChanged()
        {
            // Uses the same fallback as OnSourceChanged, applied to Edge and the TriggerEdges
            // table.
            if (this.Edge >= StringResource.TriggerEdges.Length || this.Edge < 0)
            {
                this.EdgeText = this.Edge.ToString();
                return;
            }
            this.EdgeText = StringResource.TriggerEdges[this.Edge];
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// Pairs a value with the text shown for it, and notifies when either one changes.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class ValueNameViewModel<T> : INotifyPropertyChanged
    {
        public T Value { get; set; }
        public string Name { get; set; }

        public ValueNameViewModel()
        {
        }

        public ValueNameViewModel(T value, string name)
        {
            this.Value = value;
            this.Name = name;
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}

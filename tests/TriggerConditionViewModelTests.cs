/*
 * Checks that TriggerConditionViewModel names its source and edge from the StringResource tables
 * while the value is a valid index, and shows the number as text otherwise. Changes raise
 * PropertyChanged.
 */
using CyleMex.Blackbox.ViewModel;
using Xunit;

namespace CyleMex.Tests
{
    public class TriggerConditionViewModelTests
    {
        [Fact]
        public void NamesSourceAndEdgeInsideTheTablesAndNumbersOutside()
        {
            var trigger = new TriggerConditionViewModel(1, 30, 1, true, "", "");
            Assert.Equal(StringResource.TriggerSources[1], trigger.SourceText);
            Assert.Equal(StringResource.TriggerEdges[1], trigger.EdgeText);
            Assert.Equal(StringResource.TriggerSourceText, trigger.TriggerSourceText);

            string changed = null;
            trigger.PropertyChanged += (sender, e) => changed = e.PropertyName;
            // Length is one past the last table entry, so the text falls back to the number. An
            // edge of -1 does the same.
            trigger.Source = StringResource.TriggerSources.Length;
            trigger.Edge = -1;
            Assert.Equal(StringResource.TriggerSources.Length.ToString(), trigger.SourceText);
            Assert.Equal("-1", trigger.EdgeText);
            Assert.NotNull(changed);

            // Moving back inside the table brings the name back.
            trigger.Source = 0;
            Assert.Equal(StringResource.TriggerSources[0], trigger.SourceText);
        }
    }
}

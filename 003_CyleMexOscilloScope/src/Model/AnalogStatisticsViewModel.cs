namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// The cursor statistics of one analog channel; the item type of
    /// <see cref="CursorStatisticsViewModel.AnalogData"/>.
    /// </summary>
    public class AnalogStatisticsViewModel : ModelBase
    {
    }
}

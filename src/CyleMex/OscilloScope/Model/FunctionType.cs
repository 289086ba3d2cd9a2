namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// The kind of channel a function is sampled on.
    /// </summary>
    public enum FunctionType
    {
        Analog,
        Digital
    }
}

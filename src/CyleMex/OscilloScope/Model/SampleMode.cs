namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// How the drive samples.
    /// </summary>
    public enum SampleMode
    {
        /// <summary>
        /// One frame at the drive's sampling period.
        /// </summary>
        SingleFrameWithHighPrecision,
        /// <summary>
        /// Frame after frame, offered when the drive supports continuous sampling.
        /// </summary>
        Continuous
    }
}

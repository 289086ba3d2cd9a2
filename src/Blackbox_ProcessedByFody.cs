/// <summary>
/// Holds two string constants that record the Fody and PropertyChanged version numbers.
/// </summary>
internal class Blackbox_ProcessedByFody
{
    internal const string FodyVersion = "6.5.1.0";
    internal const string PropertyChanged = "3.4.0.0";
}

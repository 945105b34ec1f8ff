/// <summary>
/// Holds a pair of integer values.
/// </summary>
internal struct IntPair
{
    /// <summary>
    /// The first value.
    /// </summary>
    public int First;

    /// <summary>
    /// The second value.
    /// </summary>
    public int Second;
}

/// <summary>
/// Holds two mutable integer counts that start at zero; being a struct, each copy keeps its own
/// counts.
/// </summary>
internal struct LineCounters
{
    public int Line1Count;

    public int Line2Count;

}

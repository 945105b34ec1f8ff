/// <summary>
/// Holds two integers in public mutable fields; assigning copies both values.
/// </summary>
internal struct IntPair
{
    public int First;
    public int Second;
}

/// <summary>
/// Stores two integers in public mutable fields; assignment copies both values.
/// </summary>
internal struct IntegerPair
{
    public int First;
    public int Second;
}

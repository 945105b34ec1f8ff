/// <summary>
/// Holds two int values in public mutable fields; as a struct, assignment copies both values.
/// </summary>
internal struct IntegerPair
{
    public int First;
    public int Second;
}

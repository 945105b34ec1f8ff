/// <summary>
/// Holds two plain integers as public mutable fields, with no behavior.
/// </summary>
internal struct IntegerPair
{
    public int First;

    public int Second;
}

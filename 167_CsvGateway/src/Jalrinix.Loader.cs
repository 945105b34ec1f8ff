/// <summary>
/// Mutable value type holding two integers, copied whenever it is assigned.
/// </summary>
internal struct IntPair
{
    public int First;
    public int Second;
}

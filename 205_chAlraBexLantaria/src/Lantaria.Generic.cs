/// <summary>
/// Holds two integers as a mutable value type that is copied on assignment.
/// </summary>
internal struct IntPair
{
    public int First;
    public int Second;
}

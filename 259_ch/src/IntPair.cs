/// <summary>
/// Mutable value type holding two public integers, copied whole on each assignment.
/// </summary>
internal struct IntPair
{
    public int First;
    public int Second;
}

/// <summary>
/// Mutable value type holding two integers, copied whole on assignment.
/// </summary>
internal struct ValuePair
{
    public int First;
    public int Second;
}

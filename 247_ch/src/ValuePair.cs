/// <summary>
/// Holds two public mutable ints together as a struct, copied on assignment.
/// </summary>
internal struct ValuePair
{
    public int First;
    public int Second;
}

/// <summary>
/// Holds two public mutable integers, copied as a pair whenever assigned.
/// </summary>
internal struct ValuePair
{
    public int First;
    public int Second;
}

/// <summary>
/// Holds two integers as one mutable value; assignment copies both, and each defaults to zero.
/// </summary>
internal struct ValuePair
{
    public int First;
    public int Second;
}

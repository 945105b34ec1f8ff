/// <summary>
/// Groups two public, mutable integers as one value; assignment copies both.
/// </summary>
internal struct IntPair
{
    public int Value1;
    public int Value2;
}

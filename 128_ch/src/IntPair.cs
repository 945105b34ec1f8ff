/// <summary>
/// Groups two writable integers into one value type; a default instance holds two zeros.
/// </summary>
internal struct IntPair
{
    public int First;
    public int Second;
}

/// <summary>
/// Mutable value type bundling two integers; assignment copies both fields.
/// </summary>
internal struct IntPair
{
    public int First;
    public int Second;
}

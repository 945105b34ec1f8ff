/// <summary>
/// Mutable value type holding two integers; assignment copies both fields.
/// </summary>
internal struct IntPair
{
    public int First;

    public int Second;
}

/// <summary>
/// Mutable value pair of two integers exposed as public fields.
/// </summary>
internal struct IntPair
{
    public int First, Second;
}

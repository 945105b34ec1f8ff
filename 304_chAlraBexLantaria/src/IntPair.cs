/// <summary>
/// Bundles two mutable public integers into one value type, copied on assignment.
/// </summary>
struct IntPair
{
    public int First;
    public int Second;
}

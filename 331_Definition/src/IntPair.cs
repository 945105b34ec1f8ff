/// <summary>
/// Mutable value type pairing two ints; assigning it copies both fields.
/// </summary>
internal struct IntPair
{
    public int First;

    public int Second;
}

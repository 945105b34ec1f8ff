/// <summary>
/// Mutable value pair of two ints with public fields, copied on assignment.
/// </summary>
internal struct IntegerPair
{
    public int First;

    public int Second;
}

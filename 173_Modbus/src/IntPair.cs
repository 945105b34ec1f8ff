/// <summary>
/// Groups two integers in public mutable fields of a value type, copied on each assignment.
/// </summary>
internal struct IntPair
{

    public int First;
    public int Second;
}

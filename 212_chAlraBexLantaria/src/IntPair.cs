/// <summary>
/// Mutable value type holding two public integers, copied whenever assigned.
/// </summary>
internal struct IntPair {
    public int First;
    public int Second;
}

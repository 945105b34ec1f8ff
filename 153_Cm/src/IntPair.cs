/// <summary>
/// Holds two public, mutable int fields in a value type, copied on assignment.
/// </summary>
internal struct IntPair {
    public int First;
    public int Second;
}

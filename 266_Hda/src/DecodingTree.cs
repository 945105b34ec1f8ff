/// <summary>
/// Holds a tree's Root node and a separate Current node reference, both null initially.
/// </summary>
internal sealed class DecodingTree {
    internal DecodingNode Root;
    internal DecodingNode Current;
    public DecodingTree() {
    }
}

/// <summary>
/// Binary tree node with a flag, a ushort key and two child links; TreeNodePair holds two nodes.
/// </summary>
internal sealed class TreeNode {
    internal bool Flag;
    internal ushort Key;

    internal TreeNode Left;

    internal TreeNode Right;
}

internal sealed class TreeNodePair {

    internal TreeNode First;
    internal TreeNode Second;
}

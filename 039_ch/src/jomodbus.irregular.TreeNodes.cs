/// <summary>
/// Defines a binary tree node holding a flag and a 16-bit value, plus a pair of node references.
/// </summary>
sealed class TreeNode
{
    internal bool Flag;
    internal ushort Value;
    internal TreeNode Left;
    internal TreeNode Right;
}

sealed class NodePair
{
    internal TreeNode First;
    internal TreeNode Second;
}

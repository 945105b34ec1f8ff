/// <summary>
/// Nodes carry no parent link; traversal only runs downward through Left and Right.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;

    internal ushort Value;

    internal TreeNode Left;

    internal TreeNode Right;
}

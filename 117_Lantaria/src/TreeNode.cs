/// <summary>
/// Node where leaves carry Value and inner nodes link Left and Right.
/// </summary>
internal sealed class TreeNode {

    internal bool IsLeaf;

    internal ushort Value;

    internal TreeNode Left;

    internal TreeNode Right;
}

/// <summary>
/// Binary tree node with two children, a leaf flag and a ushort value.
/// </summary>
internal sealed class TreeNode
{
    internal bool IsLeaf;

    internal ushort Value;

    internal TreeNode Left;

    internal TreeNode Right;

	public TreeNode()
	{
	}
}

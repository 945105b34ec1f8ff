/// <summary>
/// Tree node with leaf flag, symbol and two children; TreeNodePair holds two nodes.
/// </summary>
sealed class TreeNode
{
	internal bool IsLeaf;
	internal ushort Symbol;
	internal TreeNode Left, Right;
}
sealed class TreeNodePair
{
	internal TreeNode First, Second;
}

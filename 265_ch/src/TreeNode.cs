/// <summary>
/// Binary tree node: IsLeaf marks nodes holding a ushort Value, others link Left and Right.
/// </summary>
internal sealed class TreeNode
{
	internal bool IsLeaf;

	internal ushort Value;

	internal TreeNode Left;

	internal TreeNode Right;
}

/// <summary>
/// IsLeaf is not enforced against Left or Right being null.
/// </summary>
internal sealed class TreeNode
{
	internal bool IsLeaf;

	internal ushort Value;

	internal TreeNode Left;

	internal TreeNode Right;
}

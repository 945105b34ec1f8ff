/// <summary>
/// Binary node with Left and Right children, an IsLeaf flag and a ushort Symbol.
/// </summary>
internal sealed class TreeNode {
	internal bool IsLeaf;
	internal ushort Symbol;
	internal TreeNode Left;
	internal TreeNode Right;
}

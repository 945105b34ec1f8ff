/// <summary>
/// Holds two independent tree roots, each a TreeNode that may be a leaf or an inner node.
/// </summary>
internal sealed class TreePair
{
	internal TreeNode FirstRoot;

	internal TreeNode SecondRoot;
}

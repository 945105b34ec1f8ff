/// <summary>
/// Holds two tree roots, First and Second, together as one value.
/// </summary>
internal sealed class TreePair
{
	internal TreeNode First;

	internal TreeNode Second;
}

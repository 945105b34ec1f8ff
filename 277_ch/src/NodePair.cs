/// <summary>
/// Holds two node references together; either may be null.
/// </summary>
internal sealed class NodePair
{
	internal TreeNode First;

	internal TreeNode Second;
}

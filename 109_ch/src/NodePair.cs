/// <summary>
/// Holds two node references; either stays null until assigned.
/// </summary>
internal sealed class NodePair
{
	internal TreeNode First;

	internal TreeNode Second;
}

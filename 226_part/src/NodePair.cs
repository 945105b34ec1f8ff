/// <summary>
/// Plain holder pairing two TreeNode references, with no logic.
/// </summary>
internal sealed class NodePair
{
	internal TreeNode First;

	internal TreeNode Second;
}

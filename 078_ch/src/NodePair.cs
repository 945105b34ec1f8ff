/// <summary>
/// Plain holder that pairs two TreeNode references and has no logic.
/// </summary>
internal sealed class NodePair
{
	internal TreeNode First;

	internal TreeNode Second;
}

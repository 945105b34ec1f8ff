/// <summary>
/// Holds two TreeNode references together as one object.
/// </summary>
internal sealed class NodePair {
	internal TreeNode First;
	internal TreeNode Second;
}

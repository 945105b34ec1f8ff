/// <summary>
/// Plain holder pairing two TreeNode references as First and Second.
/// </summary>
internal sealed class NodePair {
internal TreeNode First;
internal TreeNode Second;
}

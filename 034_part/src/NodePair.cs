/// <summary>
/// Plain holder for two BinaryNode references, First and Second, which both start null.
/// </summary>
internal sealed class NodePair {
	internal BinaryNode First;
	internal BinaryNode Second;

	public NodePair() { }
}

/// <summary>
/// Holds two BinaryNode references, each of which may be null.
/// </summary>
internal sealed class NodePair
{
	internal BinaryNode First;

	internal BinaryNode Second;
}

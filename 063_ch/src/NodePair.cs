/// <summary>
/// Groups two BinaryNode references into one object as First and Second.
/// </summary>
internal sealed class NodePair
{
	internal BinaryNode First;

	internal BinaryNode Second;
}

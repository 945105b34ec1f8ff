/// <summary>
/// A tree node holding a leaf flag, a 16-bit value and two child links.
/// </summary>
internal sealed class BinaryNode
{
	internal bool IsLeaf;

	internal ushort Value;

	internal BinaryNode Left;

	internal BinaryNode Right;
}

/// <summary>
/// Binary tree node: IsLeaf marks a leaf, Value holds a 16-bit number, and Left and Right link to
/// child nodes.
/// </summary>
internal sealed class BinaryNode {

	internal bool IsLeaf;
	internal ushort Value;
	internal BinaryNode Left;
	internal BinaryNode Right;

	public BinaryNode() { }
}

namespace Lantaria.Server.Driver.Opc.Common
{
	/// <summary>
	/// A node of a tree.
	/// </summary>
	internal sealed class UShortTreeNode
	{
		/// <summary>
		/// Whether the node is red.
		/// </summary>
		internal bool IsRed;
		/// <summary>
		/// The key of the node.
		/// </summary>
		internal ushort Key;
		/// <summary>
		/// The left child node.
		/// </summary>
		internal UShortTreeNode Left;
		/// <summary>
		/// The right child node.
		/// </summary>
		internal UShortTreeNode Right;
	}
}

namespace Lantaria.Server.Driver.Opc.Common
{
	/// <summary>
	/// Holds the nodes of a tree.
	/// </summary>
	internal sealed class UShortTree
	{
		/// <summary>
		/// The root node.
		/// </summary>
		internal UShortTreeNode RootNode;
		/// <summary>
		/// The second node reference.
		/// </summary>
		internal UShortTreeNode OtherNode;
	}
}

using System.Drawing;
using System.Linq;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList
{
	/// <summary>
	/// Base class for a view displaying a tree of selection tree list nodes.
	/// </summary>
	public abstract class SelectionTreeListView : ISelectionTreeListView, ISelectionTreeListNodesParent
	{
		#region properties

		/// <summary>
		/// Gets the text of the view.
		/// </summary>
		public abstract string Text { get; }

		/// <summary>
		/// Gets the image of the view.
		/// </summary>
		public abstract Image Icon { get; }

		/// <summary>
		/// Gets the root nodes of the view.
		/// </summary>
		public ISelectionTreeListNode[] Nodes
		{
			// A new array is built on every call; the root nodes come from the subclass.
			get { return GetTreeRootNodes().Cast<ISelectionTreeListNode>().ToArray(); }
		}

		#endregion

		/// <summary>
		/// Gets the root nodes of the tree.
		/// </summary>
		/// <returns>Root nodes.</returns>
		protected abstract SelectionTreeListNode[] GetTreeRootNodes();
	}
}

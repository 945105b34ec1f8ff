using System.Drawing;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList
{
	public interface ISelectionTreeListView : ISelectionTreeListNodesParent
	{
		string Text { get; }

		Image Icon { get; }
	}
}

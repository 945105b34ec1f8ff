using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList
{
	public interface ISelectionTreeListNode : ISelectionTreeListNodesParent
	{
		string Text { get; }

		Image Icon { get; }

		object IconKey { get; }

		bool Expanded { get; set; }

		CheckState CheckState { get; set; }

		bool IsSameNode(ISelectionTreeListNode node);
	}
}

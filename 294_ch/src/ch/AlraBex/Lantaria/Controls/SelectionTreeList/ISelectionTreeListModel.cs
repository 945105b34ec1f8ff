using System;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList
{
	public interface ISelectionTreeListModel
	{
		event EventHandler SelectedItemsChanged;

		bool MultiSelect { get; set; }

		bool ShowCheckBoxes { get; set; }

		bool LeafSelectionOnly { get; set; }

		object[] SelectedItems { get; set; }

		object[] CheckedItems { get; set; }

		ISelectionTreeListView[] AvailableViews { get; }

		void NotifySelectedNodesChanged();
	}
}

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList
{
	public interface ISelectionTreeListUI
	{
		ISelectionTreeListNode[] SelectedNodes { get; set; }

		ISelectionTreeListNode[] CheckedNodes { set; }

		void UpdateAvailableViews();

		void UpdateMultiSelect();

		void UpdateCheckBoxSelection();

		void UpdateLeafSelection();

		void ScrollToFirstSelectedNode();
	}
}

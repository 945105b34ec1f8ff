namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList
{
	public interface ISelectionTreeListNodesParent
	{
		ISelectionTreeListNode[] Nodes { get; }
	}
}

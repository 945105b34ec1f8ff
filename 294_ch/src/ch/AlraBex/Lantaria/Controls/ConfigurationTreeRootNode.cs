using System.ComponentModel;
using DevExpress.XtraTreeList;

namespace ch.AlraBex.Lantaria.Controls
{
	public class ConfigurationTreeRootNode : TreeList.IVirtualTreeListData
	{
		private readonly BindingList<ConfigurationTreeNode> _children = new BindingList<ConfigurationTreeNode>();

		public IEnumerable<ConfigurationTreeNode> Children => _children;

		public void AddChild(ConfigurationTreeNode child)
		{
			_children.Add(child);
		}

		public void Clear()
		{
			_children.Clear();
		}

		public virtual void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
		{
			info.Children = _children;
		}

		public virtual void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
		{
		}

		public virtual void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
		{
		}
	}
}

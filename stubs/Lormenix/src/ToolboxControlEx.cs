// Stand-in for the form designer's toolbox: lists its toolbox items by category and lets them be dragged onto the
// designer's form
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Lormenix.FormDesigner
{
	public class ToolboxControlEx : TreeView
	{
		private readonly Dictionary<string, TreeNode> m_categories = new Dictionary<string, TreeNode>();

		public ToolboxControlEx()
		{
			ItemDrag += OnItemDrag;
		}

		public Designer Designer { get; set; }

		public Color FrameColor { get; set; }

		public Color GroupColor { get; set; }

		public Color ItemUnderMouseColor { get; set; }

		public string SelectedCategory { get; set; }

		public ToolboxItem SelectedItem { get; set; }

		public Color SelectedItemColor { get; set; }

		public Color SelectedItemUnderMouseColor { get; set; }

		public void AddToolboxItem(ToolboxItem toolboxItem, string category)
		{
			if (!m_categories.TryGetValue(category ?? string.Empty, out TreeNode categoryNode))
			{
				categoryNode = Nodes.Add(category);
				categoryNode.BackColor = GroupColor;
				m_categories.Add(category ?? string.Empty, categoryNode);
			}
			categoryNode.Nodes.Add(new TreeNode(toolboxItem.DisplayName) { Tag = toolboxItem });
		}

		private void OnItemDrag(object sender, ItemDragEventArgs e)
		{
			if ((e.Item as TreeNode)?.Tag is ToolboxItem toolboxItem)
			{
				SelectedItem = toolboxItem;
				DoDragDrop(toolboxItem, DragDropEffects.Copy);
			}
		}
	}
}

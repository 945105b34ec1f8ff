// Stand-in for DevExpress XtraBars: a bar item that drops down a list of strings and reports the clicked one
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class ListItemClickEventArgs : EventArgs
	{
		public ListItemClickEventArgs(int index)
		{
			Index = index;
		}

		public int Index { get; }
	}

	public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);

	public partial class BarListItem : BarItem
	{
		public event ListItemClickEventHandler ListItemClick;

		public List<string> Strings { get; } = new List<string>();

		public int DataIndex { get; set; } = -1;

		public bool ShowChecks { get; set; }

		public bool ShowNumbers { get; set; }

		protected virtual void OnListItemClick(ListItemClickEventArgs e)
		{
			ListItemClick?.Invoke(this, e);
		}

		protected virtual void OnPopup()
		{
		}

		internal override ToolStripItem CreateToolStripItem(BarItemLink link)
		{
			ToolStripDropDownButton button = new ToolStripDropDownButton(Caption, ImageOptions.Image) { Tag = link };
			button.DropDownOpening += delegate
			{
				OnPopup();
				FillItems(button.DropDownItems);
			};
			FillItems(button.DropDownItems);
			return button;
		}

		internal override ToolStripItem CreateMenuItem(BarItemLink link)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(Caption, ImageOptions.Image) { Tag = link };
			item.DropDownOpening += delegate
			{
				OnPopup();
				FillItems(item.DropDownItems);
			};
			FillItems(item.DropDownItems);
			return item;
		}

		private void FillItems(ToolStripItemCollection items)
		{
			items.Clear();
			for (int i = 0; i < Strings.Count; i++)
			{
				int index = i;
				string text = ShowNumbers ? (i + 1) + " " + Strings[i] : Strings[i];
				ToolStripMenuItem menuItem = new ToolStripMenuItem(text) { Checked = ShowChecks && i == DataIndex };
				menuItem.Click += delegate { OnListItemClick(new ListItemClickEventArgs(index)); };
				items.Add(menuItem);
			}
		}
	}
}

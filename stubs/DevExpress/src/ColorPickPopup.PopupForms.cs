// Stand-in for DevExpress XtraEditors: popup forms of popup editors, the colour pick editor's tabbed popup form (custom, web and system colours), the image list box and the time span editor's properties
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;

namespace DevExpress.XtraEditors.Popup
{
	public class PopupBaseForm : Form
	{
		public PopupBaseForm(PopupBaseEdit ownerEdit)
		{
			OwnerEdit = ownerEdit;
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Size = new Size(220, 200);
		}

		public PopupBaseEdit OwnerEdit { get; }
	}

	public class PopupColorPickEditForm : PopupBaseForm
	{
		public PopupColorPickEditForm(ColorPickEdit ownerEdit)
			: base(ownerEdit)
		{
			TabControl = new XtraTabControl { Dock = DockStyle.Fill };
			TabControl.TabPages.Add(CreatePage("Custom", ownerEdit.Properties.RecentColors.ToArray(), true));
			TabControl.TabPages.Add(CreatePage("Web", Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>().Select(Color.FromKnownColor).Where(c => !c.IsSystemColor && c.A == 255), false));
			TabControl.TabPages.Add(CreatePage("System", Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>().Select(Color.FromKnownColor).Where(c => c.IsSystemColor), false));
			Controls.Add(TabControl);
		}

		public XtraTabControl TabControl { get; }

		public RepositoryItemColorPickEdit Properties => ((ColorPickEdit)OwnerEdit).Properties;

		private XtraTabPage CreatePage(string text, IEnumerable<Color> colors, bool withDialog)
		{
			XtraTabPage page = new XtraTabPage { Text = text };
			ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
			foreach (Color color in colors)
			{
				list.Items.Add(color);
			}
			list.Click += delegate
			{
				if (list.SelectedItem is Color color)
				{
					Pick(color);
				}
			};
			page.Controls.Add(list);
			if (withDialog)
			{
				Button button = new Button { Text = "...", Dock = DockStyle.Bottom };
				button.Click += delegate
				{
					ColorPickEdit edit = (ColorPickEdit)OwnerEdit;
					using (ColorDialog dialog = new ColorDialog { Color = edit.Color, FullOpen = true })
					{
						dialog.CustomColors = Properties.RecentColors.ToColorDialogColors();
						if (dialog.ShowDialog(this) == DialogResult.OK)
						{
							Pick(dialog.Color);
						}
					}
				};
				page.Controls.Add(button);
			}
			return page;
		}

		private void Pick(Color color)
		{
			OwnerEdit.ClosePopup();
			((ColorPickEdit)OwnerEdit).Color = color;
		}
	}
}

namespace DevExpress.XtraEditors
{
	public enum HotTrackSelectMode
	{
		SelectItemOnHotTrack,
		SelectItemOnClick,
		SelectItemOnHotTrackEx
	}

	public class ImageListBoxItem
	{
		public string Description { get; set; }

		public int ImageIndex { get; set; } = -1;

		public object Tag { get; set; }

		public object Value { get; set; }

		public override string ToString()
		{
			return Description ?? Value?.ToString() ?? string.Empty;
		}
	}

	public class ImageListBoxControl : ListBox
	{
		public ImageListBoxControl()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			IntegralHeight = false;
		}

		public new event EventHandler SelectedValueChanged;

		public object ImageList { get; set; }

		public bool HotTrackItems { get; set; }

		public HotTrackSelectMode HotTrackSelectMode { get; set; }

		public new object SelectedValue => SelectedItem is ImageListBoxItem item ? item.Value : SelectedItem;

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			SelectedValueChanged?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < Items.Count)
			{
				object item = Items[e.Index];
				int x = e.Bounds.X;
				ImageList images = (ImageList as ImageCollection)?.ImageList ?? ImageList as ImageList;
				if (item is ImageListBoxItem imageItem && images != null && imageItem.ImageIndex >= 0 && imageItem.ImageIndex < images.Images.Count)
				{
					e.Graphics.DrawImage(images.Images[imageItem.ImageIndex], x, e.Bounds.Y);
					x += images.ImageSize.Width + 2;
				}
				TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, new Point(x, e.Bounds.Y), e.ForeColor);
			}
			e.DrawFocusRectangle();
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemTimeSpanEdit : RepositoryItemButtonEdit
	{
		public override string EditorTypeName => "TimeSpanEdit";

		public bool AllowEditDays { get; set; } = true;

		public bool AllowEditSeconds { get; set; } = true;
	}
}

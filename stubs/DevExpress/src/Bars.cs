// Stand-in for DevExpress.XtraBars: a bar manager that holds items, shows its bars as tool strips and raises ItemClick
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Painters;
using DevExpress.XtraBars.Styles;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public enum BarItemVisibility
	{
		Always,
		Never,
		OnlyInCustomizing,
		OnlyInRuntime,
		Independent
	}

	public enum BarDockStyle
	{
		None,
		Left,
		Top,
		Right,
		Bottom,
		Standalone
	}

	public enum BarItemPaintStyle
	{
		Standard,
		Caption,
		CaptionGlyph,
		CaptionInMenu
	}

	public enum BarCanDockStyle
	{
		None = 0,
		Floating = 1,
		Left = 2,
		Top = 4,
		Right = 8,
		Bottom = 16,
		Standalone = 32,
		All = 63
	}

	public class BarShortcut
	{
		public BarShortcut()
		{
		}

		public BarShortcut(Keys key)
		{
			Key = key;
		}

		public Keys Key { get; }

		public static BarShortcut Empty { get; } = new BarShortcut();
	}

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item, BarItemLink link)
		{
			Item = item;
			Link = link;
		}

		public BarItem Item { get; }

		public BarItemLink Link { get; }
	}

	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class BarItemImageOptions
	{
		public Image Image { get; set; }

		public Image LargeImage { get; set; }

		public int ImageIndex { get; set; } = -1;

		public int LargeImageIndex { get; set; } = -1;

		public object SvgImage { get; set; }
	}

	public partial class BarManagerCategory
	{
		public BarManagerCategory()
			: this(string.Empty, Guid.NewGuid())
		{
		}

		public BarManagerCategory(string name, Guid guid)
		{
			Name = name;
			Guid = guid;
		}

		public string Name { get; set; }

		public Guid Guid { get; set; }
	}

	public class BarManagerCategoryCollection : CollectionBase
	{
		public BarManagerCategory this[int index] => (BarManagerCategory)List[index];

		public int Add(BarManagerCategory category)
		{
			return List.Add(category);
		}

		public void AddRange(BarManagerCategory[] categories)
		{
			foreach (BarManagerCategory category in categories)
			{
				Add(category);
			}
		}
	}

	public partial class BarItem : Component
	{
		private string m_caption = string.Empty;
		private BarItemVisibility m_visibility;
		private bool m_enabled = true;

		public BarItem()
		{
			ImageOptions = new BarItemImageOptions();
			Appearance = new AppearanceObject();
		}

		public event ItemClickEventHandler ItemClick;

		public event ItemClickEventHandler ItemDoubleClick;

		internal event EventHandler Changed;

		public BarManager Manager { get; set; }

		public string Name { get; set; }

		public int Id { get; set; } = -1;

		public Guid CategoryGuid { get; set; }

		public object Tag { get; set; }

		public string Hint { get; set; }

		public BarShortcut ItemShortcut { get; set; }

		public BarItemImageOptions ImageOptions { get; }

		public AppearanceObject Appearance { get; }

		public BarItemPaintStyle PaintStyle { get; set; }

		public DevExpress.Utils.SuperToolTip SuperTip { get; set; }

		public Image Glyph
		{
			get { return ImageOptions.Image; }
			set { ImageOptions.Image = value; OnChanged(); }
		}

		public int ImageIndex
		{
			get { return ImageOptions.ImageIndex; }
			set { ImageOptions.ImageIndex = value; OnChanged(); }
		}

		public string Caption
		{
			get { return m_caption; }
			set { m_caption = value ?? string.Empty; OnChanged(); }
		}

		public BarItemVisibility Visibility
		{
			get { return m_visibility; }
			set { m_visibility = value; OnChanged(); }
		}

		public bool Enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; OnChanged(); }
		}

		public List<BarItemLink> Links { get; } = new List<BarItemLink>();

		public void PerformClick()
		{
			OnClick(null);
		}

		protected internal virtual void OnClick(BarItemLink link)
		{
			ItemClickEventArgs args = new ItemClickEventArgs(this, link);
			ItemClick?.Invoke(this, args);
			Manager?.RaiseItemClick(args);
		}

		protected internal virtual void OnDoubleClick(BarItemLink link)
		{
			ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this, link));
		}

		protected void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}

		public void Reset()
		{
			foreach (BarItemLink link in Links)
			{
				link.Visible = true;
			}
			Manager?.RefreshBars();
		}

		internal virtual ToolStripItem CreateToolStripItem(BarItemLink link)
		{
			Image image = ImageOptions.Image;
			if (image == null && ImageOptions.ImageIndex >= 0 && Manager?.Images is ImageCollection images && ImageOptions.ImageIndex < images.Images.Count)
			{
				image = images.Images[ImageOptions.ImageIndex];
			}
			ToolStripButton button = new ToolStripButton(Caption, image) { Enabled = Enabled, ToolTipText = Hint, Tag = link, Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left };
			button.Click += delegate { OnClick(link); };
			return button;
		}

		internal virtual ToolStripItem CreateMenuItem(BarItemLink link)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(Caption, ImageOptions.Image) { Enabled = Enabled, Tag = link };
			item.Click += delegate { OnClick(link); };
			return item;
		}
	}

	public partial class BarButtonItem : BarItem
	{
		public BarButtonItem()
		{
		}

		public BarButtonItem(BarManager manager, string caption)
			: this(manager, caption, -1)
		{
		}

		public BarButtonItem(BarManager manager, string caption, int imageIndex)
			: this(manager, caption, imageIndex, BarShortcut.Empty)
		{
		}

		public BarButtonItem(BarManager manager, string caption, int imageIndex, BarShortcut shortcut)
		{
			Caption = caption;
			ImageIndex = imageIndex;
			ItemShortcut = shortcut;
			manager?.Items.Add(this);
		}

		public BarButtonStyle ButtonStyle { get; set; }

		public bool Down { get; set; }

		public bool AllowAllUp { get; set; }

		public int GroupIndex { get; set; }
	}

	public enum BarButtonStyle
	{
		Default,
		Check,
		DropDown,
		CheckDropDown
	}

	public class BarCheckItem : BarItem
	{
		public event ItemClickEventHandler CheckedChanged;

		public bool Checked { get; set; }

		public bool BindableChecked
		{
			get { return Checked; }
			set { Checked = value; }
		}

		protected internal override void OnClick(BarItemLink link)
		{
			Checked = !Checked;
			CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, link));
			base.OnClick(link);
		}
	}

	public class BarStaticItem : BarItem
	{
		public bool AutoSize { get; set; } = true;

		public int Width { get; set; }

		public StringAlignment TextAlignment { get; set; }

		internal override ToolStripItem CreateToolStripItem(BarItemLink link)
		{
			return new ToolStripLabel(Caption, ImageOptions.Image) { Tag = link };
		}
	}

	public partial class BarEditItem : BarItem
	{
		private object m_editValue;

		public event EventHandler EditValueChanged;

		public RepositoryItem Edit { get; set; }

		public int Width { get; set; } = 100;

		public int EditWidth
		{
			get { return Width; }
			set { Width = value; }
		}

		public object EditValue
		{
			get
			{
				return m_editValue;
			}
			set
			{
				if (!Equals(m_editValue, value))
				{
					m_editValue = value;
					EditValueChanged?.Invoke(this, EventArgs.Empty);
					OnChanged();
				}
			}
		}

		internal override ToolStripItem CreateToolStripItem(BarItemLink link)
		{
			if (Edit is RepositoryItemComboBox comboItem)
			{
				ToolStripComboBox combo = new ToolStripComboBox { Width = Width, DropDownStyle = ComboBoxStyle.DropDownList, Tag = link };
				foreach (object item in comboItem.Items)
				{
					combo.Items.Add(item);
				}
				combo.SelectedItem = EditValue;
				combo.SelectedIndexChanged += delegate { EditValue = combo.SelectedItem is XtraEditors.Controls.ImageComboBoxItem imageItem ? imageItem.Value : combo.SelectedItem; };
				return combo;
			}
			ToolStripTextBox textBox = new ToolStripTextBox { Width = Width, Text = EditValue?.ToString(), Tag = link };
			textBox.TextChanged += delegate { EditValue = textBox.Text; };
			return textBox;
		}
	}

	public partial class BarSubItem : BarItem
	{
		private BarSubItemLinkCollection m_itemLinks;

		public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

		public BarSubItemLinkCollection ItemLinks
		{
			get
			{
				if (m_itemLinks == null)
				{
					m_itemLinks = new BarSubItemLinkCollection(this);
					foreach (LinkPersistInfo info in LinksPersistInfo)
					{
						m_itemLinks.Insert(m_itemLinks.Count, info.Item).BeginGroup = info.BeginGroup;
					}
				}
				return m_itemLinks;
			}
		}

		public BarItemLink AddItem(BarItem item)
		{
			LinksPersistInfo.Add(new LinkPersistInfo(item));
			m_itemLinks?.Insert(m_itemLinks.Count, item);
			return ItemLinks.Cast<BarItemLink>().Last((BarItemLink l) => l.Item == item);
		}

		public void RemoveLink(BarItemLink link)
		{
			ItemLinks.Remove(link);
		}

		public void ClearLinks()
		{
			LinksPersistInfo.Clear();
			ItemLinks.Clear();
		}

		internal override ToolStripItem CreateToolStripItem(BarItemLink link)
		{
			ToolStripDropDownButton button = new ToolStripDropDownButton(Caption, ImageOptions.Image) { Tag = link };
			void FillDropDownItems()
			{
				button.DropDownItems.Clear();
				foreach (BarItemLink itemLink in ItemLinks)
				{
					if (itemLink.Visible && itemLink.Item.Visibility != BarItemVisibility.Never)
					{
						if (itemLink.BeginGroup && button.DropDownItems.Count > 0)
						{
							button.DropDownItems.Add(new ToolStripSeparator());
						}
						ToolStripItem menuItem = itemLink.Item.CreateMenuItem(itemLink);
						menuItem.Text = itemLink.Caption;
						button.DropDownItems.Add(menuItem);
					}
				}
			}
			FillDropDownItems();
			button.DropDownOpening += delegate
			{
				RaiseGetItemData();
				FillDropDownItems();
			};
			return button;
		}
	}

	public class BarSubItemLinkCollection : BarItemLinkReadOnlyCollection
	{
		private readonly BarSubItem m_owner;

		internal BarSubItemLinkCollection(BarSubItem owner)
		{
			m_owner = owner;
		}

		public BarItemLink Insert(int index, BarItem item)
		{
			BarItemLink link = new BarItemLink(this, item, m_owner);
			InnerList.Insert(Math.Max(0, Math.Min(index, InnerList.Count)), link);
			item.Links.Add(link);
			m_owner.Manager?.RefreshBars();
			return link;
		}

		public void Remove(BarItemLink link)
		{
			if (InnerList.Remove(link))
			{
				link.Item?.Links.Remove(link);
				m_owner.Manager?.RefreshBars();
			}
		}

		public void Clear()
		{
			foreach (BarItemLink link in InnerList)
			{
				link.Item?.Links.Remove(link);
			}
			InnerList.Clear();
			m_owner.Manager?.RefreshBars();
		}
	}

	public partial class BarItemLink
	{
		public BarItemLink(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
		{
			Links = links;
			Item = item;
			LinkedObject = linkedObject;
		}

		public BarItemLinkReadOnlyCollection Links { get; }

		public BarItem Item { get; }

		public object LinkedObject { get; }

		public bool BeginGroup { get; set; }

		public bool Visible { get; set; } = true;

		private string m_caption;

		public string Caption
		{
			get { return m_caption ?? Item?.Caption; }
			set { m_caption = value; }
		}

		protected virtual bool IsAllowToolTip => false;
	}

	public class BarButtonItemLink : BarItemLink
	{
		protected BarButtonItemLink(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
			: base(links, item, linkedObject)
		{
		}

		internal static BarButtonItemLink Create(BarItemLinkReadOnlyCollection links, BarItem item)
		{
			return new BarButtonItemLink(links, item, null);
		}
	}

	public partial class BarItemLinkReadOnlyCollection : IEnumerable<BarItemLink>, IEnumerable
	{
		protected readonly List<BarItemLink> InnerList = new List<BarItemLink>();

		public int Count => InnerList.Count;

		public BarItemLink this[int index] => InnerList[index];

		internal void AddLink(BarItemLink link)
		{
			InnerList.Add(link);
		}

		internal void ClearLinks()
		{
			InnerList.Clear();
		}

		public IEnumerator<BarItemLink> GetEnumerator()
		{
			return InnerList.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public partial class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item)
			: this(item, false)
		{
		}

		public LinkPersistInfo(BarItem item, bool beginGroup)
		{
			Item = item;
			BeginGroup = beginGroup;
		}

		public BarItem Item { get; }

		public bool BeginGroup { get; set; }

		public BarItemPaintStyle PaintStyle { get; set; }
	}

	public class LinksInfo : CollectionBase
	{
		public LinkPersistInfo this[int index] => (LinkPersistInfo)List[index];

		public int Add(LinkPersistInfo info)
		{
			return List.Add(info);
		}

		public void AddRange(LinkPersistInfo[] infos)
		{
			foreach (LinkPersistInfo info in infos)
			{
				Add(info);
			}
		}
	}

	public class BarItems : CollectionBase
	{
		private readonly BarManager m_manager;

		public BarItems(BarManager manager)
		{
			m_manager = manager;
		}

		public BarItem this[int index] => (BarItem)List[index];

		public BarItem this[string name]
		{
			get
			{
				foreach (BarItem item in List)
				{
					if (item.Name == name)
					{
						return item;
					}
				}
				return null;
			}
		}

		public int Add(BarItem item)
		{
			item.Manager = m_manager;
			if (item.Id < 0)
			{
				item.Id = m_manager.GetNewItemId();
			}
			return List.Contains(item) ? List.IndexOf(item) : List.Add(item);
		}

		public void AddRange(BarItem[] items)
		{
			foreach (BarItem item in items)
			{
				Add(item);
			}
		}

		public void Remove(BarItem item)
		{
			List.Remove(item);
		}

		public bool Contains(BarItem item)
		{
			return List.Contains(item);
		}
	}

	public partial class Bar
	{
		private readonly BarItemLinkReadOnlyCollection m_itemLinks = new BarItemLinkReadOnlyCollection();

		public Bar()
		{
			OptionsBar = new BarOptions();
		}

		public Bar(BarManager manager, string name)
			: this()
		{
			BarName = name;
			manager?.Bars.Add(this);
		}

		public BarManager Manager { get; internal set; }

		public string BarName { get; set; }

		public string Text { get; set; }

		public int BarItemHorzIndent { get; set; }

		public int DockCol { get; set; }

		public int DockRow { get; set; }

		public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;

		public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;

		private bool m_visible = true;

		public event EventHandler VisibleChanged;

		public bool Visible
		{
			get { return m_visible; }
			set
			{
				if (m_visible == value)
				{
					return;
				}
				m_visible = value;
				VisibleChanged?.Invoke(this, EventArgs.Empty);
				Manager?.RefreshBars();
			}
		}

		public Point FloatLocation { get; set; }

		public void Reset()
		{
			foreach (BarItemLink link in m_itemLinks)
			{
				link.Visible = true;
			}
			Manager?.RefreshBars();
		}

		public void ApplyDockRowCol()
		{
			Manager?.RefreshBars();
		}

		public BarOptions OptionsBar { get; }

		public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

		public BarItemLinkReadOnlyCollection ItemLinks => m_itemLinks;

		public BarItemLinkReadOnlyCollection VisibleLinks
		{
			get
			{
				BarItemLinkReadOnlyCollection links = new BarItemLinkReadOnlyCollection();
				foreach (BarItemLink link in m_itemLinks)
				{
					if (link.Visible && link.Item.Visibility != BarItemVisibility.Never)
					{
						links.AddLink(link);
					}
				}
				return links;
			}
		}

		public BarItemLink AddItem(BarItem item)
		{
			BarItemLink link = BarButtonItemLink.Create(m_itemLinks, item);
			m_itemLinks.AddLink(link);
			item.Links.Add(link);
			Manager?.RefreshBars();
			return link;
		}

		public BarItemLink InsertItem(BarItemLink beforeLink, BarItem item)
		{
			BarItemLink link = BarButtonItemLink.Create(m_itemLinks, item);
			List<BarItemLink> links = m_itemLinks.ToList();
			int index = beforeLink == null ? links.Count : links.IndexOf(beforeLink);
			links.Insert(index < 0 ? links.Count : index, link);
			m_itemLinks.ClearLinks();
			foreach (BarItemLink current in links)
			{
				m_itemLinks.AddLink(current);
			}
			item.Links.Add(link);
			Manager?.RefreshBars();
			return link;
		}

		internal void BuildLinks()
		{
			if (LinksPersistInfo.Count == 0)
			{
				return;
			}
			m_itemLinks.ClearLinks();
			foreach (LinkPersistInfo info in LinksPersistInfo)
			{
				BarItemLink link = BarButtonItemLink.Create(m_itemLinks, info.Item);
				link.BeginGroup = info.BeginGroup;
				m_itemLinks.AddLink(link);
				info.Item.Links.Add(link);
			}
		}

		internal ToolStrip CreateToolStrip()
		{
			ToolStrip strip = DockStyle == BarDockStyle.Bottom ? new StatusStrip() : new ToolStrip();
			strip.Text = Text;
			strip.GripStyle = ToolStripGripStyle.Hidden;
			foreach (BarItemLink link in VisibleLinks)
			{
				if (link.BeginGroup && strip.Items.Count > 0)
				{
					strip.Items.Add(new ToolStripSeparator());
				}
				ToolStripItem item = link.Item.CreateToolStripItem(link);
				item.MouseEnter += delegate { Manager?.SetHighlightedLink(link); };
				item.MouseLeave += delegate { Manager?.SetHighlightedLink(null); };
				strip.Items.Add(item);
			}
			return strip;
		}
	}

	public partial class BarOptions
	{
		public bool AllowQuickCustomization { get; set; } = true;

		public bool DrawDragBorder { get; set; } = true;

		public bool UseWholeRow { get; set; }

		public bool MultiLine { get; set; }

		public bool DrawSizeGrip { get; set; }

		public bool DisableCustomization { get; set; }
	}

	public class Bars : CollectionBase
	{
		private readonly BarManager m_manager;

		public Bars(BarManager manager)
		{
			m_manager = manager;
		}

		public Bar this[int index] => (Bar)List[index];

		public Bar this[string name]
		{
			get
			{
				foreach (Bar bar in List)
				{
					if (bar.BarName == name)
					{
						return bar;
					}
				}
				return null;
			}
		}

		public int Add(Bar bar)
		{
			bar.Manager = m_manager;
			return List.Add(bar);
		}

		public void AddRange(Bar[] bars)
		{
			foreach (Bar bar in bars)
			{
				Add(bar);
			}
		}
	}

	public class BarDockControl : Panel
	{
		public BarDockControl()
		{
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
		}

		public BarManager Manager { get; set; }
	}

	public class BarDockControls : CollectionBase
	{
		public BarDockControl this[int index] => (BarDockControl)List[index];

		public BarDockControl this[BarDockStyle dockStyle]
		{
			get
			{
				foreach (BarDockControl control in List)
				{
					if ((dockStyle == BarDockStyle.Top && control.Dock == DockStyle.Top) || (dockStyle == BarDockStyle.Bottom && control.Dock == DockStyle.Bottom) || (dockStyle == BarDockStyle.Left && control.Dock == DockStyle.Left) || (dockStyle == BarDockStyle.Right && control.Dock == DockStyle.Right))
					{
						return control;
					}
				}
				return null;
			}
		}

		public int Add(BarDockControl control)
		{
			return List.Contains(control) ? List.IndexOf(control) : List.Add(control);
		}

		public void AddRange(BarDockControl[] controls)
		{
			foreach (BarDockControl control in controls)
			{
				Add(control);
			}
		}
	}

	public partial class BarAndDockingController : Component
	{
		public BarAndDockingController()
		{
		}

		public BarAndDockingController(IContainer container)
		{
			container?.Add(this);
		}

		public static BarAndDockingController Default { get; } = new BarAndDockingController();

		public BarManagerPaintStyleCollection PaintStyles { get; } = new BarManagerPaintStyleCollection();

		public string PaintStyleName { get; set; } = "Skin";
	}

	public partial class BarManager : Component, ISupportInitialize, DevExpress.XtraEditors.IDXMenuManager
	{
		public void ShowPopupMenu(DevExpress.Utils.Menu.DXPopupMenu menu, Control control, Point position)
		{
			menu?.ShowPopup(control, position);
		}

		private Control m_form;
		private int m_initCount;

		public BarManager()
		{
			Bars = new Bars(this);
			Items = new BarItems(this);
			DockControls = new BarDockControls();
			Categories = new BarManagerCategoryCollection();
			RepositoryItems = new RepositoryItemCollection();
		}

		public BarManager(IContainer container)
			: this()
		{
			container?.Add(this);
		}

		public event ItemClickEventHandler ItemClick;

		public Bars Bars { get; }

		public BarItems Items { get; }

		public BarDockControls DockControls { get; }

		public BarManagerCategoryCollection Categories { get; }

		public RepositoryItemCollection RepositoryItems { get; }

		public BarAndDockingController Controller { get; set; }

		public object Images { get; set; }

		public object LargeImages { get; set; }

		public int MaxItemId { get; set; }

		public bool AllowCustomization { get; set; } = true;

		public bool AllowQuickCustomization { get; set; } = true;

		public bool AllowShowToolbarsPopup { get; set; } = true;

		public bool ShowScreenTipsInToolbars { get; set; } = true;

		public Bar MainMenu { get; set; }

		public Bar StatusBar { get; set; }

		public Control Form
		{
			get
			{
				return m_form;
			}
			set
			{
				m_form = value;
				RefreshBars();
			}
		}

		public void BeginInit()
		{
			m_initCount++;
		}

		public void EndInit()
		{
			if (--m_initCount <= 0)
			{
				m_initCount = 0;
				foreach (Bar bar in Bars)
				{
					bar.BuildLinks();
				}
				RefreshBars();
			}
		}

		public void BeginUpdate()
		{
			m_initCount++;
		}

		public void EndUpdate()
		{
			EndInit();
		}

		public int GetNewItemId()
		{
			return MaxItemId++;
		}

		public void ForceInitialize()
		{
			foreach (Bar bar in Bars)
			{
				bar.BuildLinks();
			}
			RefreshBars();
		}

		public void SaveLayoutToStream(Stream stream)
		{
			StreamWriter writer = new StreamWriter(stream, Encoding.UTF8, 1024, true);
			foreach (Bar bar in Bars)
			{
				writer.WriteLine(string.Join("|", bar.BarName, bar.Visible, (int)bar.DockStyle, bar.DockRow, bar.DockCol));
			}
			writer.Flush();
		}

		public void RestoreLayoutFromStream(Stream stream)
		{
			using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, false, 1024, true))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					string[] parts = line.Split('|');
					Bar bar = parts.Length < 5 ? null : Bars[parts[0]];
					if (bar == null)
					{
						continue;
					}
					bar.DockStyle = (BarDockStyle)int.Parse(parts[2]);
					bar.DockRow = int.Parse(parts[3]);
					bar.DockCol = int.Parse(parts[4]);
					bar.Visible = bool.Parse(parts[1]);
				}
			}
			RefreshBars();
		}

		internal void RaiseItemClick(ItemClickEventArgs e)
		{
			ItemClick?.Invoke(this, e);
		}

		internal void RefreshBars()
		{
			if (m_initCount > 0)
			{
				return;
			}
			foreach (BarDockControl dockControl in DockControls)
			{
				dockControl.Controls.Clear();
			}
			foreach (Bar bar in Bars)
			{
				if (!bar.Visible)
				{
					continue;
				}
				BarDockControl dockControl = DockControls[bar.DockStyle];
				if (dockControl != null)
				{
					ToolStrip strip = bar.CreateToolStrip();
					strip.Dock = DockStyle.Top;
					dockControl.Controls.Add(strip);
				}
			}
		}
	}

	public class PopupMenu : Component
	{
		public PopupMenu()
		{
		}

		public PopupMenu(IContainer container)
		{
			container?.Add(this);
		}

		public PopupMenu(BarManager manager)
		{
			Manager = manager;
		}

		public event CancelEventHandler BeforePopup;

		public event EventHandler Popup;

		public event EventHandler CloseUp;

		public BarManager Manager { get; set; }

		public string Name { get; set; }

		public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

		public BarItemLinkReadOnlyCollection ItemLinks
		{
			get
			{
				BarItemLinkReadOnlyCollection links = new BarItemLinkReadOnlyCollection();
				foreach (LinkPersistInfo info in LinksPersistInfo)
				{
					links.AddLink(new BarItemLink(links, info.Item, this) { BeginGroup = info.BeginGroup });
				}
				return links;
			}
		}

		public void AddItem(BarItem item)
		{
			LinksPersistInfo.Add(new LinkPersistInfo(item));
		}

		public void ClearLinks()
		{
			LinksPersistInfo.Clear();
		}

		public void AddItems(BarItem[] items)
		{
			foreach (BarItem item in items)
			{
				AddItem(item);
			}
		}

		public void ShowPopup(Point position)
		{
			CancelEventArgs args = new CancelEventArgs();
			BeforePopup?.Invoke(this, args);
			if (args.Cancel)
			{
				return;
			}
			ContextMenuStrip menu = new ContextMenuStrip();
			foreach (BarItemLink link in ItemLinks)
			{
				if (link.Item.Visibility == BarItemVisibility.Never)
				{
					continue;
				}
				if (link.BeginGroup && menu.Items.Count > 0)
				{
					menu.Items.Add(new ToolStripSeparator());
				}
				menu.Items.Add(link.Item.CreateMenuItem(link));
			}
			menu.Closed += delegate { CloseUp?.Invoke(this, EventArgs.Empty); };
			Popup?.Invoke(this, EventArgs.Empty);
			menu.Show(position);
		}

		public void ShowPopup(BarManager manager, Point position)
		{
			Manager = manager;
			ShowPopup(position);
		}

		public void HidePopup()
		{
		}
	}
}

namespace DevExpress.XtraBars.Styles
{
	public class BarItemInfo
	{
		public BarItemInfo(string name, string caption, int imageIndex, Type itemType, Type linkType, Type viewInfoType, BarLinkPainter painter, bool designTimeVisible, bool hasDropDownButton)
		{
			Name = name;
			Caption = caption;
			ImageIndex = imageIndex;
			ItemType = itemType;
			LinkType = linkType;
			ViewInfoType = viewInfoType;
			Painter = painter;
			DesignTimeVisible = designTimeVisible;
			HasDropDownButton = hasDropDownButton;
		}

		public string Name { get; }

		public string Caption { get; }

		public int ImageIndex { get; }

		public Type ItemType { get; }

		public Type LinkType { get; }

		public Type ViewInfoType { get; }

		public BarLinkPainter Painter { get; }

		public bool DesignTimeVisible { get; }

		public bool HasDropDownButton { get; }
	}

	public class BarItemInfoCollection : CollectionBase
	{
		public BarItemInfo this[int index] => (BarItemInfo)List[index];

		public int Add(BarItemInfo info)
		{
			return List.Add(info);
		}
	}

	public class BarManagerPaintStyle
	{
		public BarManagerPaintStyle(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public BarItemInfoCollection ItemInfoCollection { get; } = new BarItemInfoCollection();
	}

	public class BarManagerPaintStyleCollection
	{
		private readonly Dictionary<string, BarManagerPaintStyle> m_styles = new Dictionary<string, BarManagerPaintStyle>();

		public BarManagerPaintStyle this[string name]
		{
			get
			{
				BarManagerPaintStyle style;
				if (!m_styles.TryGetValue(name ?? string.Empty, out style))
				{
					style = new BarManagerPaintStyle(name);
					m_styles[name ?? string.Empty] = style;
				}
				return style;
			}
		}
	}
}

namespace DevExpress.XtraBars.Painters
{
	public class BarLinkPainter
	{
		public BarLinkPainter(BarManagerPaintStyle paintStyle)
		{
			PaintStyle = paintStyle;
		}

		public BarManagerPaintStyle PaintStyle { get; }
	}

	public class BarButtonLinkPainter : BarLinkPainter
	{
		public BarButtonLinkPainter(BarManagerPaintStyle paintStyle)
			: base(paintStyle)
		{
		}
	}
}

namespace DevExpress.XtraBars.ViewInfo
{
	public class BarLinkViewInfo
	{
		public BarLinkViewInfo(BarItemLink link)
		{
			Link = link;
		}

		public BarItemLink Link { get; }
	}

	public class BarButtonLinkViewInfo : BarLinkViewInfo
	{
		public BarButtonLinkViewInfo(BarItemLink link)
			: base(link)
		{
		}
	}
}

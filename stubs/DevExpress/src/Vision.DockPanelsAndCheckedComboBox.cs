// Stand-in for DevExpress types the Vision program's forms use: dock panel visibility, containers and sizing events, bar link holders, the document manager's localizer, the checked combo box edit and the tree list's drag and empty-area events
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
	public enum DockVisibility
	{
		Visible,
		Hidden,
		AutoHide
	}

	public class ControlContainer : Panel
	{
	}

	public class DockPanelCancelEventArgs : CancelEventArgs
	{
		public DockPanelCancelEventArgs(DockPanel panel)
		{
			Panel = panel;
		}

		public DockPanel Panel { get; }
	}

	public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

	public enum SizingSide
	{
		Left,
		Top,
		Right,
		Bottom
	}

	public class SizingEventArgs : CancelEventArgs
	{
		public SizingEventArgs(DockPanel panel, SizingSide sizingSide, Size newSize)
		{
			Panel = panel;
			SizingSide = sizingSide;
			NewSize = newSize;
		}

		public DockPanel Panel { get; }

		public SizingSide SizingSide { get; }

		public Size NewSize { get; }
	}

	public delegate void SizingEventHandler(object sender, SizingEventArgs e);
}

namespace DevExpress.XtraBars
{
	public interface BarLinksHolder
	{
		BarItemLinkReadOnlyCollection ItemLinks { get; }
	}

	public partial class BarItemLinkReadOnlyCollection
	{
		public void ForEach(Action<BarItemLink> action)
		{
			foreach (BarItemLink link in InnerList.ToList())
			{
				action(link);
			}
		}
	}

	public class BarLinkContainerItem : BarSubItem
	{
	}
}

namespace DevExpress.XtraBars.Docking2010
{
	public enum DocumentManagerStringId
	{
		CommandClose,
		CommandCloseAll,
		CommandCloseAllButThis
	}

	public class DocumentManagerLocalizer
	{
		private static DocumentManagerLocalizer s_active = new DocumentManagerLocalizer();

		public static DocumentManagerLocalizer Active
		{
			get { return s_active; }
			set { s_active = value ?? new DocumentManagerLocalizer(); }
		}

		public static string GetString(DocumentManagerStringId id)
		{
			return Active.GetLocalizedString(id);
		}

		public virtual string GetLocalizedString(DocumentManagerStringId id)
		{
			switch (id)
			{
			case DocumentManagerStringId.CommandClose:
				return "Close";
			case DocumentManagerStringId.CommandCloseAll:
				return "Close All";
			case DocumentManagerStringId.CommandCloseAllButThis:
				return "Close All But This";
			default:
				return string.Empty;
			}
		}
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public partial class CheckedListBoxItemCollection : IEnumerable<CheckedListBoxItem>
	{
		private readonly List<CheckedListBoxItem> m_items = new List<CheckedListBoxItem>();

		public int Count => m_items.Count;

		public CheckedListBoxItem this[int index] => m_items[index];

		public int Add(object value)
		{
			return Add(value, CheckState.Unchecked);
		}

		public int Add(CheckedListBoxItem item)
		{
			m_items.Add(item);
			return m_items.Count - 1;
		}

		public void Clear()
		{
			m_items.Clear();
		}

		public List<object> GetCheckedValues()
		{
			return m_items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value).ToList();
		}

		public IEnumerator<CheckedListBoxItem> GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
	{
		public override string EditorTypeName => "CheckedComboBoxEdit";

		public DevExpress.XtraEditors.Controls.CheckedListBoxItemCollection Items { get; } = new DevExpress.XtraEditors.Controls.CheckedListBoxItemCollection();

		public bool PopupSizeable { get; set; } = true;

		public bool ShowButtons { get; set; } = true;

		public bool ShowPopupCloseButton { get; set; } = true;

		public string SeparatorChar { get; set; } = ",";
	}
}

namespace DevExpress.XtraEditors
{
	public class XtraPanel : Panel
	{
	}

	public class CheckedComboBoxEdit : PopupBaseEdit
	{
		private CheckedListBox m_popupList;
		private ToolStripDropDown m_popup;

		public override string EditorTypeName => "CheckedComboBoxEdit";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit Properties => (DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit)base.Properties;

		protected override DevExpress.XtraEditors.Repository.RepositoryItem CreateRepositoryItem()
		{
			return new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
		}

		public override void ShowPopup()
		{
			base.ShowPopup();
			m_popupList = new CheckedListBox { CheckOnClick = true, BorderStyle = System.Windows.Forms.BorderStyle.None, Width = Width, Height = Math.Max(1, Properties.DropDownRows) * 18 };
			foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in Properties.Items)
			{
				m_popupList.Items.Add(item.Description ?? item.Value?.ToString() ?? string.Empty, item.CheckState);
			}
			m_popupList.ItemCheck += OnPopupListItemCheck;
			m_popup = new ToolStripDropDown { Padding = Padding.Empty };
			m_popup.Items.Add(new ToolStripControlHost(m_popupList) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = m_popupList.Size });
			m_popup.Closed += delegate { ClosePopup(); };
			m_popup.Show(this, new Point(0, Height));
		}

		private void OnPopupListItemCheck(object sender, ItemCheckEventArgs e)
		{
			Properties.Items[e.Index].CheckState = e.NewValue;
			Text = string.Join(Properties.SeparatorChar + " ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Description ?? i.Value?.ToString()));
			Properties.RaiseEditValueChanged(EventArgs.Empty);
		}
	}
}

namespace DevExpress.XtraTreeList
{
	public class CustomDrawEmptyAreaEventArgs : EventArgs
	{
		public CustomDrawEmptyAreaEventArgs(Graphics graphics, Rectangle bounds)
		{
			Graphics = graphics;
			Bounds = bounds;
		}

		public Graphics Graphics { get; }

		public Rectangle Bounds { get; }

		public bool Handled { get; set; }
	}

	public delegate void CustomDrawEmptyAreaEventHandler(object sender, CustomDrawEmptyAreaEventArgs e);

	public class BeforeDragNodeEventArgs : NodeEventArgs
	{
		public BeforeDragNodeEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode node)
			: base(node)
		{
		}

		public bool CanDrag { get; set; } = true;
	}

	public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);

	public class CalcNodeDragImageIndexEventArgs : NodeEventArgs
	{
		public CalcNodeDragImageIndexEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode node, Point ptClient, int imageIndex)
			: base(node)
		{
			PtClient = ptClient;
			ImageIndex = imageIndex;
		}

		public Point PtClient { get; }

		public int ImageIndex { get; set; }
	}

	public delegate void CalcNodeDragImageIndexEventHandler(object sender, CalcNodeDragImageIndexEventArgs e);
}

namespace DevExpress.XtraBars.Docking
{
	public enum DockControllerCommand
	{
		Float,
		Dock,
		AutoHide,
		Close,
		DockAsTabbedDocument
	}

	public class DockControllerMenu
	{
		private readonly List<DockControllerCommand> m_commands = Enum.GetValues(typeof(DockControllerCommand)).Cast<DockControllerCommand>().ToList();

		public IEnumerable<DockControllerCommand> Commands => m_commands;

		public void Remove(DockControllerCommand command)
		{
			m_commands.Remove(command);
		}
	}

	public class PopupMenuShowingEventArgs : CancelEventArgs
	{
		public PopupMenuShowingEventArgs(DockPanel panel, DockControllerMenu menu)
		{
			Panel = panel;
			Menu = menu;
		}

		public DockPanel Panel { get; }

		public DockControllerMenu Menu { get; }
	}

	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}

namespace DevExpress.XtraBars.Docking
{
	public partial class DockPanel
	{
		public event DockPanelCancelEventHandler ClosingPanel;

		public Guid ID { get; set; }

		public Size OriginalSize { get; set; }

		public Size FloatSize { get; set; }

		public bool FloatVertical { get; set; }

		public bool Tabbed { get; set; }

		public DockVisibility Visibility
		{
			get
			{
				return Visible ? DockVisibility.Visible : DockVisibility.Hidden;
			}
			set
			{
				if (value == DockVisibility.Hidden && Visible)
				{
					DockPanelCancelEventArgs args = new DockPanelCancelEventArgs(this);
					ClosingPanel?.Invoke(this, args);
					if (args.Cancel)
					{
						return;
					}
				}
				Visible = value != DockVisibility.Hidden;
			}
		}
	}

	public partial class DockManager
	{
		public event SizingEventHandler Sizing;

		public event PopupMenuShowingEventHandler PopupMenuShowing;

		public void ForceInitialize()
		{
		}
	}
}

namespace DevExpress.XtraBars.Docking2010
{
	public partial class DocumentManager
	{
		public void ForceInitialize()
		{
		}
	}
}

namespace DevExpress.Utils
{
	public enum HKeyPrefix
	{
		Default,
		None,
		Show,
		Hide
	}

	public partial class TextOptions
	{
		public HKeyPrefix HotkeyPrefix { get; set; }
	}
}

namespace DevExpress.Utils.Menu
{
	public partial class DXMenuItem
	{
		private AppearanceObject m_appearance;

		public AppearanceObject Appearance => m_appearance ?? (m_appearance = new AppearanceObject());
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public partial class OptionsColumn
	{
		public bool ShowInExpressionEditor { get; set; } = true;
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsPrint
	{
		public bool PrintHorzLines { get; set; } = true;

		public bool PrintVertLines { get; set; } = true;
	}

	public partial class GridView
	{
		public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
	}
}

namespace DevExpress.XtraTreeList
{
	public enum DragNodesMode
	{
		None,
		Single,
		Multiple
	}

	public class TreeListOptionsDragAndDrop
	{
		public DragNodesMode DragNodesMode { get; set; }
	}

	public partial class TreeList
	{
		public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();

		public event BeforeDragNodeEventHandler BeforeDragNode;

		public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;

		public event CustomDrawEmptyAreaEventHandler CustomDrawEmptyArea;
	}
}

namespace DevExpress.XtraBars
{
	public partial class Bar : BarLinksHolder
	{
	}

	public partial class BarSubItem : BarLinksHolder
	{
		BarItemLinkReadOnlyCollection BarLinksHolder.ItemLinks => ItemLinks;
	}

	public partial class BarItemLinkReadOnlyCollection
	{
		public BarItemLink Insert(int index, BarItem item)
		{
			BarItemLink link = new BarItemLink(this, item, this);
			InnerList.Insert(Math.Max(0, Math.Min(index, InnerList.Count)), link);
			item.Links.Add(link);
			return link;
		}

		public void Clear()
		{
			foreach (BarItemLink link in InnerList)
			{
				link.Item?.Links.Remove(link);
			}
			InnerList.Clear();
		}
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public partial class CheckedListBoxItemCollection
	{
		public int Add(object value, CheckState checkState)
		{
			return Add(new CheckedListBoxItem(value, value?.ToString(), checkState));
		}

		public CheckedListBoxItem this[object value] => m_items.FirstOrDefault(i => Equals(i.Value, value));
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public class ViewFilter
	{
		private readonly ColumnView m_view;

		internal ViewFilter(ColumnView view)
		{
			m_view = view;
		}

		public void Clear()
		{
			m_view.ActiveFilterCriteria = null;
		}
	}

	public abstract partial class ColumnView
	{
		private ViewFilter m_viewFilter;

		public ViewFilter ActiveFilter => m_viewFilter ?? (m_viewFilter = new ViewFilter(this));
	}
}

namespace DevExpress.XtraBars.Docking
{
	public partial class DockPanel
	{
		public DockPanel ParentPanel => Parent as DockPanel;

		public int Index
		{
			get
			{
				return Parent?.Controls.GetChildIndex(this) ?? -1;
			}
			set
			{
				Parent?.Controls.SetChildIndex(this, value);
			}
		}
	}

	public partial class DockManager
	{
		public void SaveLayoutToStream(System.IO.Stream stream)
		{
			SaveToStream(stream);
		}

		public void BeginInit()
		{
			BeginUpdate();
		}

		public void EndInit()
		{
			EndUpdate();
		}
	}
}

namespace DevExpress.XtraBars.Docking2010.Views
{
	public partial class PopupMenuShowingEventArgs
	{
		private BaseViewControllerMenu m_menu;

		public BaseViewControllerMenu Menu => m_menu ?? (m_menu = new BaseViewControllerMenu());
	}
}

namespace DevExpress.Data.Filtering
{
	public class NotOperator : UnaryOperator
	{
		public NotOperator(CriteriaOperator operand)
			: base(operand)
		{
		}
	}
}

namespace DevExpress.XtraEditors
{
	public partial class SimpleButton
	{
		private object m_imageList;

		public new object ImageList
		{
			get { return m_imageList; }
			set
			{
				m_imageList = value;
				base.ImageList = value as System.Windows.Forms.ImageList ?? (value as DevExpress.Utils.ImageCollection)?.ImageList;
			}
		}
	}

	public partial class SpinEdit
	{
		public decimal NumericValue
		{
			get { return Value; }
			set { Value = value; }
		}
	}
}

namespace DevExpress.Data.Filtering
{
	public abstract partial class CriteriaOperator
	{
		public static CriteriaOperator And(IEnumerable<CriteriaOperator> operands)
		{
			return And(operands.ToArray());
		}
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public partial class ImageComboBoxItemCollection : IEnumerable<ImageComboBoxItem>
	{
		IEnumerator<ImageComboBoxItem> IEnumerable<ImageComboBoxItem>.GetEnumerator()
		{
			return InnerList.OfType<ImageComboBoxItem>().GetEnumerator();
		}
	}
}

namespace DevExpress.XtraBars.Docking2010.Views
{
	public partial class BaseDocument
	{
		public System.Drawing.Image Image { get; set; }
	}
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
	public partial class Document
	{
		public bool IsSelected => Page != null && Page.Parent is TabControl tabControl && tabControl.SelectedTab == Page;
	}
}

namespace DevExpress.Utils
{
	public partial class SuperToolTip
	{
		public DefaultBoolean AllowHtmlText { get; set; }
	}
}

namespace DevExpress.XtraBars
{
	public partial class BarListItem
	{
		public int ItemIndex
		{
			get { return DataIndex; }
			set { DataIndex = value; }
		}
	}

	public static class BarListItemStringsExtensions
	{
		public static void AddRange(this List<string> strings, object[] items)
		{
			strings.AddRange(items.Select(i => i?.ToString()));
		}
	}

	public partial class LinkPersistInfo
	{
		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string keyTip, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, string caption, BarItemPaintStyle paintStyle, string itemKeyTip, string itemToolTip)
			: this(item, beginGroup)
		{
			UserDefine = userDefine;
			PaintStyle = paintStyle;
		}
	}

	public partial class BarEditItem
	{
		public int EditHeight { get; set; }
	}

	public partial class BarOptions
	{
		public bool AllowRename { get; set; }
	}

	public partial class BarSubItem
	{
		public event EventHandler GetItemData;

		public IEnumerable<BarItem> GetItems()
		{
			return ItemLinks.Cast<BarItemLink>().Select(l => l.Item).ToArray();
		}

		internal void RaiseGetItemData()
		{
			GetItemData?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace DevExpress.XtraBars.Docking
{
	public partial class DockManager
	{
		public int AutoHideSpeed { get; set; }

		public int DockModeVS2005FadeFramesCount { get; set; }
	}
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
	public partial class TabbedView
	{
		public DevExpress.Utils.DefaultBoolean EnableFreeLayoutMode { get; set; }
	}
}

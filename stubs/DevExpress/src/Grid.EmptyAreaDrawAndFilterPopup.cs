// Stand-in for DevExpress.XtraGrid, XtraEditors, XtraTreeList and Utils: the grid's empty-area drawing and editor validation events, the tree list's filter popup event and the behavior manager that the communication interface mapping controls use
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
	public partial class CustomDrawEventArgs : EventArgs
	{
		public CustomDrawEventArgs(Graphics graphics, Rectangle bounds)
		{
			Graphics = graphics;
			Bounds = bounds;
		}

		public Graphics Graphics { get; }

		public Rectangle Bounds { get; }

		public bool Handled { get; set; }
	}

	public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

}

namespace DevExpress.XtraGrid.Views.Grid
{
	using DevExpress.XtraGrid.Views.Base;

	public partial class GridView
	{
		public event CustomDrawEventHandler CustomDrawEmptyForeground;

		protected internal bool RaiseCustomDrawEmptyForeground(CustomDrawEventArgs e)
		{
			CustomDrawEmptyForeground?.Invoke(this, e);
			return e.Handled;
		}
	}
}

namespace DevExpress.XtraTreeList
{
	using DevExpress.XtraEditors.Repository;

	public class FilterPopupCheckedListBoxEventArgs : EventArgs
	{
		public FilterPopupCheckedListBoxEventArgs(TreeListColumn column, RepositoryItemCheckedComboBoxEdit checkedComboBox)
		{
			Column = column;
			CheckedComboBox = checkedComboBox;
		}

		public TreeListColumn Column { get; }

		public RepositoryItemCheckedComboBoxEdit CheckedComboBox { get; }
	}

	public delegate void FilterPopupCheckedListBoxEventHandler(object sender, FilterPopupCheckedListBoxEventArgs e);

	public partial class TreeList
	{
		public event FilterPopupCheckedListBoxEventHandler ShowFilterPopupCheckedListBox;
	}
}

namespace DevExpress.Utils.Behaviors
{
	public class BehaviorManager : Component
	{
		public BehaviorManager()
		{
		}

		public BehaviorManager(IContainer container)
		{
			container?.Add(this);
		}
	}
}

namespace DevExpress.XtraEditors
{
	public class FilterItem
	{
		public FilterItem(string text, object value)
		{
			Text = text;
			Value = value;
		}

		public string Text { get; set; }

		public object Value { get; set; }

		public override string ToString()
		{
			return Text;
		}
	}
}

namespace DevExpress.XtraEditors.Repository
{
}

namespace DevExpress.Utils.Drawing
{
	using System.Windows.Forms;
	using System.Windows.Forms.VisualStyles;

	public class CheckObjectInfoArgs : ObjectInfoArgs
	{
		public string Caption { get; set; }

		public CheckState CheckState { get; set; }

		public new Graphics Graphics { get; set; }
	}

	public class CheckObjectPainter
	{
		public virtual Rectangle CalcObjectBounds(ObjectInfoArgs e)
		{
			if (e is DevExpress.XtraEditors.ViewInfo.CheckEditInfoArgs info && !info.Bounds.IsEmpty)
			{
				Size glyph = CheckBoxRenderer.GetGlyphSize(info.Graphics ?? Graphics.FromHwnd(IntPtr.Zero), CheckBoxState.UncheckedNormal);
				info.GlyphRect = new Rectangle(info.Bounds.X, info.Bounds.Y + (info.Bounds.Height - glyph.Height) / 2, glyph.Width, glyph.Height);
			}
			return e.Bounds;
		}
	}
}

namespace DevExpress.XtraEditors.ViewInfo
{
	using DevExpress.Utils.Drawing;

	public partial class CheckEditViewInfo
	{
		public CheckObjectPainter CheckPainter { get; } = new CheckObjectPainter();
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView
	{
		public void ApplyColumnsFilter()
		{
			RefreshData();
		}

		public void ShowEditorByMouse()
		{
			GridControl?.BeginEdit(false);
		}

		public void ShowEditorByMouse(System.Windows.Forms.MouseEventArgs e)
		{
			ShowEditorByMouse();
		}
	}
}

namespace DevExpress.XtraGrid
{
	using DevExpress.XtraGrid.Views.Base;

	public partial class GridControl
	{
		public BaseView GetViewAt(Point point)
		{
			return ClientRectangle.Contains(point) ? MainView : null;
		}
	}
}

namespace DevExpress.Utils
{
	using System.Windows.Forms;

	public partial class AppearanceObject
	{
		public int ImageIndex { get; set; } = -1;

		public object ImageList { get; set; }
	}

	public partial class AppearanceOptions
	{
		public bool UseImageIndex { get; set; }

		public bool UseImageList { get; set; }
	}

	public partial class DXMouseEventArgs
	{
		public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
		{
			return e as DXMouseEventArgs ?? new DXMouseEventArgs(e);
		}
	}
}

namespace DevExpress.XtraTreeList
{
	public partial class TreeListOptionsFilter
	{
		public bool ShowAllValuesInFilterPopup { get; set; }
	}

	public partial class TreeList
	{
		public event EventHandler NodesReloaded;

		protected internal void RaiseNodesReloaded()
		{
			NodesReloaded?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace DevExpress.XtraTreeList.Columns
{
	public partial class TreeListColumn
	{
		public string ColumnEditName { get; set; }
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemImageComboBox
	{
		public DevExpress.Utils.DefaultBoolean ShowToolTipForTrimmedText { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
	}
}

namespace DevExpress.XtraGrid
{
	using System.Windows.Forms;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;

	public partial class GridControl
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (RowCount == 0 && MainView is GridView view)
			{
				Rectangle bounds = DisplayRectangle;
				if (ColumnHeadersVisible)
				{
					bounds = new Rectangle(bounds.X, bounds.Y + ColumnHeadersHeight, bounds.Width, Math.Max(0, bounds.Height - ColumnHeadersHeight));
				}
				view.RaiseCustomDrawEmptyForeground(new CustomDrawEventArgs(e.Graphics, bounds));
			}
		}
	}
}

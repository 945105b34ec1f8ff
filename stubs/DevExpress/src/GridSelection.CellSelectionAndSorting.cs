// Stand-in for DevExpress.XtraGrid: cell selection, sorting, find filter, visible columns, customization form, layout streams, cell view infos and tooltip infos of a grid view over the DataGridView of its grid
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
	public partial class GridControl
	{
		public ToolTipController ToolTipController { get; set; }
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public enum FixedStyle
	{
		None,
		Left,
		Right
	}

	public class GridColumnImageOptions
	{
		private readonly GridColumn m_column;

		internal GridColumnImageOptions(GridColumn column)
		{
			m_column = column;
		}

		public StringAlignment Alignment
		{
			get { return m_column.ImageAlignment; }
			set { m_column.ImageAlignment = value; }
		}

		public Image Image
		{
			get { return m_column.Image; }
			set { m_column.Image = value; }
		}

		public int ImageIndex { get; set; } = -1;
	}

	public partial class GridColumn
	{
		private GridColumnImageOptions m_imageOptions;

		public GridColumnImageOptions ImageOptions => m_imageOptions ?? (m_imageOptions = new GridColumnImageOptions(this));

		public RepositoryItem RealColumnEdit => ColumnEdit ?? new RepositoryItemTextEdit();

		public FixedStyle Fixed { get; set; }

		public string GetTextCaption()
		{
			return string.IsNullOrEmpty(Caption) ? FieldName : Caption;
		}
	}

	public partial class GridColumnSortInfoCollection
	{
		public void ClearSorting()
		{
			foreach (GridColumnSortInfo sortInfo in this)
			{
				sortInfo.Column.SortOrder = ColumnSortOrder.None;
				sortInfo.Column.SortIndex = -1;
			}
			Clear();
			m_view.RefreshData();
		}

		public void Add(GridColumn column, ColumnSortOrder sortOrder)
		{
			AddRange(new[] { new GridColumnSortInfo(column, sortOrder) });
		}
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public class GridCell
	{
		public GridCell(int rowHandle, GridColumn column)
		{
			RowHandle = rowHandle;
			Column = column;
		}

		public int RowHandle { get; }

		public GridColumn Column { get; }
	}

	public class CellToolTipInfo
	{
		public CellToolTipInfo(int rowHandle, GridColumn column, object type)
		{
			RowHandle = rowHandle;
			Column = column;
			Type = type;
		}

		public int RowHandle { get; }

		public GridColumn Column { get; }

		public object Type { get; }

		public override bool Equals(object obj)
		{
			return obj is CellToolTipInfo other && other.RowHandle == RowHandle && other.Column == Column && Equals(other.Type, Type);
		}

		public override int GetHashCode()
		{
			return RowHandle ^ (Column?.GetHashCode() ?? 0);
		}
	}

	public partial class ColumnViewOptionsSelection
	{
		public GridMultiSelectMode MultiSelectMode { get; set; }
	}

	public abstract partial class BaseView
	{
		public void SaveLayoutToStream(Stream stream)
		{
			SaveLayoutCore(stream);
		}

		public void RestoreLayoutFromStream(Stream stream)
		{
			RestoreLayoutCore(stream);
		}

		protected virtual void SaveLayoutCore(Stream stream)
		{
		}

		protected virtual void RestoreLayoutCore(Stream stream)
		{
		}
	}

	public abstract partial class ColumnView
	{
		private int m_sortLock;
		private EventHandler m_columnPositionChanged;

		public event EventHandler EndSorting;

		public event EventHandler ColumnPositionChanged
		{
			add
			{
				m_columnPositionChanged += value;
				if (GridControl != null)
				{
					GridControl.ColumnDisplayIndexChanged -= OnGridColumnDisplayIndexChanged;
					GridControl.ColumnDisplayIndexChanged += OnGridColumnDisplayIndexChanged;
				}
			}
			remove { m_columnPositionChanged -= value; }
		}

		public string FindFilterText { get; private set; } = string.Empty;

		public List<GridColumn> VisibleColumns => Columns.Where(c => c.Visible && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToList();

		public GridColumn GetVisibleColumn(int visibleIndex)
		{
			List<GridColumn> columns = VisibleColumns;
			return visibleIndex >= 0 && visibleIndex < columns.Count ? columns[visibleIndex] : null;
		}

		public void BeginSort()
		{
			m_sortLock++;
		}

		public void EndSort()
		{
			if (m_sortLock > 0)
			{
				m_sortLock--;
			}
			if (m_sortLock == 0)
			{
				RefreshData();
				EndSorting?.Invoke(this, EventArgs.Empty);
			}
		}

		public void ClearSorting()
		{
			BeginSort();
			foreach (GridColumn column in Columns)
			{
				column.SortOrder = ColumnSortOrder.None;
				column.SortIndex = -1;
			}
			SortInfo.Clear();
			EndSort();
		}

		public void ApplyFindFilter(string text)
		{
			FindFilterText = text ?? string.Empty;
			if (GridControl == null)
			{
				return;
			}
			GridControl.CurrentCell = null;
			foreach (DataGridViewRow row in GridControl.Rows)
			{
				row.Visible = FindFilterText.Length == 0 || row.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.FormattedValue).IndexOf(FindFilterText, StringComparison.CurrentCultureIgnoreCase) >= 0);
			}
		}

		public GridCell[] GetSelectedCells()
		{
			if (GridControl == null)
			{
				return new GridCell[0];
			}
			return GridControl.SelectedCells.Cast<DataGridViewCell>().Where(c => GridControl.Columns[c.ColumnIndex].Tag is GridColumn).OrderBy(c => c.RowIndex).ThenBy(c => c.ColumnIndex).Select(c => new GridCell(c.RowIndex, (GridColumn)GridControl.Columns[c.ColumnIndex].Tag)).ToArray();
		}

		public bool IsCellSelected(int rowHandle, GridColumn column)
		{
			DataGridViewCell cell = GetGridCell(rowHandle, column);
			return cell != null && cell.Selected;
		}

		public void SelectCell(int rowHandle, GridColumn column)
		{
			DataGridViewCell cell = GetGridCell(rowHandle, column);
			if (cell != null)
			{
				cell.Selected = true;
			}
		}

		public int CalcColumnBestWidth(GridColumn column)
		{
			Font font = GridControl?.Font ?? Control.DefaultFont;
			int width = TextRenderer.MeasureText(column.Caption ?? string.Empty, font).Width;
			DataGridViewColumn gridColumn = GridControl?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
			if (gridColumn != null)
			{
				foreach (DataGridViewRow row in GridControl.Rows)
				{
					width = Math.Max(width, TextRenderer.MeasureText(Convert.ToString(row.Cells[gridColumn.Index].FormattedValue), font).Width);
				}
			}
			return width + 10;
		}

		internal DataGridViewCell GetGridCell(int rowHandle, GridColumn column)
		{
			if (GridControl == null || rowHandle < 0 || rowHandle >= GridControl.Rows.Count)
			{
				return null;
			}
			DataGridViewColumn gridColumn = GridControl.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
			return gridColumn == null ? null : GridControl.Rows[rowHandle].Cells[gridColumn.Index];
		}

		private void OnGridColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (e.Column.Tag is GridColumn column)
			{
				m_columnPositionChanged?.Invoke(column, EventArgs.Empty);
			}
		}

		protected override void SaveLayoutCore(Stream stream)
		{
			XElement root = new XElement("Layout");
			foreach (GridColumn column in Columns)
			{
				root.Add(new XElement("Column", new XAttribute("Name", column.Name ?? column.FieldName ?? string.Empty), new XAttribute("VisibleIndex", column.Visible ? column.VisibleIndex : -1), new XAttribute("Width", column.Width), new XAttribute("SortOrder", column.SortOrder), new XAttribute("SortIndex", column.SortIndex)));
			}
			root.Save(stream);
		}

		protected override void RestoreLayoutCore(Stream stream)
		{
			XElement root = XElement.Load(stream);
			foreach (XElement element in root.Elements("Column"))
			{
				string name = (string)element.Attribute("Name");
				GridColumn column = Columns.FirstOrDefault(c => (c.Name ?? c.FieldName ?? string.Empty) == name);
				if (column == null)
				{
					continue;
				}
				column.Width = (int)element.Attribute("Width");
				column.VisibleIndex = (int)element.Attribute("VisibleIndex");
				column.SortOrder = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), (string)element.Attribute("SortOrder"));
				column.SortIndex = (int)element.Attribute("SortIndex");
			}
			RefreshData();
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum GridMultiSelectMode
	{
		RowSelect,
		CellSelect,
		CheckBoxRowSelect
	}

	public partial class GridOptionsView
	{
		public bool AllowHtmlDrawHeaders { get; set; }
	}

	public class ColumnCustomizationListBox : ListBox
	{
		public ColumnCustomizationListBox(CustomizationForm form)
		{
			CustomizationForm = form;
			DisplayMember = "Caption";
		}

		public CustomizationForm CustomizationForm { get; }
	}

	public class CustomizationForm : Form
	{
		public CustomizationForm(GridView view)
		{
			View = view;
			Text = "Customization";
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			ActiveListBox = new ColumnCustomizationListBox(this) { Dock = DockStyle.Fill };
			ActiveListBox.Items.AddRange(view.Columns.Where(c => !c.Visible || c.VisibleIndex < 0).Cast<object>().ToArray());
			ActiveListBox.MouseDown += (sender, e) =>
			{
				int index = ActiveListBox.IndexFromPoint(e.Location);
				PressedItem = index >= 0 ? ActiveListBox.Items[index] : null;
			};
			Controls.Add(ActiveListBox);
		}

		public GridView View { get; }

		public ListBox ActiveListBox { get; }

		public object PressedItem { get; private set; }
	}

	public partial class GridView
	{
		private readonly Dictionary<MouseEventHandler, MouseEventHandler> m_dxMouseHandlers = new Dictionary<MouseEventHandler, MouseEventHandler>();

		public event EventHandler ShowCustomizationForm;

		public CustomizationForm CustomizationForm { get; private set; }

		public object Images { get; set; }

		public BaseEdit ActiveEditor => GridControl?.EditingControl as BaseEdit;

		public int ColumnPanelRowHeight
		{
			get { return GridControl == null ? -1 : GridControl.ColumnHeadersHeight; }
			set
			{
				if (GridControl != null && value > 0)
				{
					GridControl.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
					GridControl.ColumnHeadersHeight = value;
				}
			}
		}

		public event KeyEventHandler KeyDown
		{
			add
			{
				if (GridControl != null)
				{
					GridControl.KeyDown += value;
				}
			}
			remove
			{
				if (GridControl != null)
				{
					GridControl.KeyDown -= value;
				}
			}
		}

		public void ColumnsCustomization()
		{
			if (CustomizationForm != null)
			{
				CustomizationForm.Activate();
				return;
			}
			CustomizationForm = new CustomizationForm(this);
			CustomizationForm.FormClosed += (sender, e) =>
			{
				CustomizationForm = null;
			};
			CustomizationForm.Show(GridControl?.FindForm());
			ShowCustomizationForm?.Invoke(this, EventArgs.Empty);
		}

		private MouseEventHandler GetDXMouseHandler(MouseEventHandler handler)
		{
			if (!m_dxMouseHandlers.TryGetValue(handler, out MouseEventHandler wrapper))
			{
				wrapper = (sender, e) => handler(sender, e as DXMouseEventArgs ?? new DXMouseEventArgs(e));
				m_dxMouseHandlers[handler] = wrapper;
			}
			return wrapper;
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public partial class GridHitInfo
	{
		public bool InColumn => InColumnPanel && Column != null;
	}

	public class GridViewDrawArgs
	{
		public GridViewDrawArgs(GraphicsCache cache, GridViewInfo viewInfo, Rectangle bounds)
		{
			Cache = cache;
			ViewInfo = viewInfo;
			Bounds = bounds;
		}

		public GraphicsCache Cache { get; }

		public GridViewInfo ViewInfo { get; }

		public Rectangle Bounds { get; }
	}

	public partial class GridCellInfo
	{
		private BaseEditViewInfo m_viewInfo;

		public Rectangle CellValueRect => Bounds;

		public BaseEditViewInfo ViewInfo
		{
			get
			{
				if (m_viewInfo == null && Column != null)
				{
					m_viewInfo = Column.RealColumnEdit is RepositoryItemCheckEdit checkEdit ? new CheckEditViewInfo(checkEdit, new Rectangle(Point.Empty, Bounds.Size)) : new BaseEditViewInfo(Column.RealColumnEdit) { Bounds = new Rectangle(Point.Empty, Bounds.Size) };
				}
				return m_viewInfo;
			}
		}
	}

	public partial class GridViewInfo
	{
		public GridViewAppearances PaintAppearance => m_view.Appearance;

		public GridCellInfo GetGridCellInfo(GridHitInfo hitInfo)
		{
			DataGridViewCell cell = m_view.GetGridCell(hitInfo.RowHandle, hitInfo.Column);
			if (cell == null)
			{
				return null;
			}
			Rectangle bounds = m_view.GridControl.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
			return new GridCellInfo(hitInfo.Column, hitInfo.RowHandle, bounds, hitInfo.Column.AppearanceCell);
		}

		public int CalcRowHeight(Graphics graphics, int rowHandle, int minHeight, int level)
		{
			GridControl grid = m_view.GridControl;
			if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count)
			{
				return minHeight;
			}
			int height = minHeight;
			foreach (DataGridViewCell cell in grid.Rows[rowHandle].Cells)
			{
				Size size = TextRenderer.MeasureText(graphics, Convert.ToString(cell.FormattedValue), grid.Font, new Size(Math.Max(1, cell.OwningColumn.Width), int.MaxValue), TextFormatFlags.WordBreak);
				height = Math.Max(height, size.Height + 4);
			}
			return height;
		}
	}

	public class GridEditorContainerHelper : IDisposable
	{
		private readonly GridControl m_grid;

		public GridEditorContainerHelper(GridControl grid)
		{
			m_grid = grid;
		}

		public void DrawCellEdit(GridViewDrawArgs e, RepositoryItem item, BaseEditViewInfo viewInfo, AppearanceObject appearance, Point offset)
		{
			Rectangle bounds = new Rectangle(offset, viewInfo.Bounds.Size);
			if (viewInfo is CheckEditViewInfo checkInfo)
			{
				bool isChecked = Convert.ToBoolean(viewInfo.EditValue ?? false);
				CheckBoxState state = checkInfo.CheckInfo.State == ObjectState.Disabled ? (isChecked ? CheckBoxState.CheckedDisabled : CheckBoxState.UncheckedDisabled) : (isChecked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
				Size glyph = CheckBoxRenderer.GetGlyphSize(e.Cache.Graphics, state);
				CheckBoxRenderer.DrawCheckBox(e.Cache.Graphics, new Point(bounds.X + (bounds.Width - glyph.Width) / 2, bounds.Y + (bounds.Height - glyph.Height) / 2), state);
				return;
			}
			TextRenderer.DrawText(e.Cache.Graphics, viewInfo.DisplayText, appearance?.Font ?? m_grid.Font, bounds, appearance?.ForeColor ?? m_grid.ForeColor);
		}

		public void Dispose()
		{
		}
	}
}

namespace DevExpress.XtraEditors.ViewInfo
{
	public class CheckEditInfoArgs : DevExpress.Utils.Drawing.CheckObjectInfoArgs
	{
		public ObjectState State { get; set; }

		public Rectangle GlyphRect { get; set; }
	}

	public partial class CheckEditViewInfo : BaseEditViewInfo
	{
		public CheckEditViewInfo(RepositoryItem item, Rectangle bounds)
			: base(item)
		{
			Bounds = bounds;
			Size glyph = CheckBoxRenderer.GetGlyphSize(Graphics.FromHwnd(IntPtr.Zero), CheckBoxState.UncheckedNormal);
			CheckInfo.GlyphRect = new Rectangle(bounds.X + (bounds.Width - glyph.Width) / 2, bounds.Y + (bounds.Height - glyph.Height) / 2, glyph.Width, glyph.Height);
		}

		public CheckEditInfoArgs CheckInfo { get; } = new CheckEditInfoArgs();

		public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject { ForeColor = SystemColors.GrayText };
	}
}

namespace DevExpress.XtraEditors
{
	public partial class CheckEdit
	{
		public BaseEditViewInfo GetViewInfo()
		{
			return new CheckEditViewInfo(Properties, ClientRectangle) { EditValue = EditValue };
		}
	}
}

namespace DevExpress.Utils.Drawing
{
	public class GraphicsInfo
	{
		private Graphics m_graphics;

		public Graphics Graphics => m_graphics;

		public Graphics AddGraphics(Graphics graphics)
		{
			m_graphics = graphics ?? Graphics.FromHwnd(IntPtr.Zero);
			return m_graphics;
		}
	}
}

namespace DevExpress.Utils
{
	public partial class DXMouseEventArgs : MouseEventArgs
	{
		public DXMouseEventArgs(MouseEventArgs e)
			: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
		}

		public bool Handled { get; set; }
	}
}

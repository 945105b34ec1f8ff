// Stand-in for DevExpress.XtraBars, XtraGrid, XtraTreeList, XtraEditors and Utils: the members the event list uses (floating bars, link creation, column summaries, grid export, check pictures, tool tip items)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace DevExpress.Utils
{
	public abstract class BaseToolTipItem
	{
	}

	public partial class ToolTipItem : BaseToolTipItem
	{
	}

	public class ToolTipTitleItem : ToolTipItem
	{
	}
}

namespace DevExpress.XtraBars
{
	[Flags]
	public enum BarLinkUserDefines
	{
		None = 0,
		Caption = 1,
		Glyph = 2,
		PaintStyle = 4,
		Width = 8
	}

	public partial class BarOptions
	{
		public bool DisableClose { get; set; }
	}

	public partial class Bar
	{
		public bool IsFloating => DockStyle == BarDockStyle.None;
	}

	public class BarItemAppearances
	{
		public AppearanceObject Normal { get; } = new AppearanceObject();
	}

	public partial class BarEditItem
	{
		public bool AutoFillWidth { get; set; }

		public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
	}

	public partial class BarButtonItem
	{
		public Image LargeGlyph
		{
			get { return ImageOptions.LargeImage; }
			set { ImageOptions.LargeImage = value; }
		}
	}

	public partial class BarManager
	{
		public void ForceLinkCreate()
		{
			foreach (Bar bar in Bars)
			{
				if (bar.ItemLinks.Count == 0)
				{
					bar.BuildLinks();
				}
			}
			RefreshBars();
		}
	}

	public partial class BarItemLinkReadOnlyCollection
	{
		public BarItemLink Add(BarItem item)
		{
			return Add(item, false);
		}

		public BarItemLink Add(BarItem item, bool beginGroup)
		{
			BarItemLink link = BarButtonItemLink.Create(this, item);
			link.BeginGroup = beginGroup;
			AddLink(link);
			item.Links.Add(link);
			item.Manager?.RefreshBars();
			return link;
		}
	}

	public partial class LinkPersistInfo
	{
		public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle)
			: this(item, false)
		{
			UserDefine = userDefine;
			PaintStyle = paintStyle;
		}

		public BarLinkUserDefines UserDefine { get; set; }
	}
}

namespace DevExpress.XtraTreeList
{
	public partial class TreeListOptionsBehavior
	{
		public bool KeepSelectedOnClick { get; set; } = true;
	}
}

namespace DevExpress.Data
{
	public enum SummaryItemType
	{
		Sum,
		Min,
		Max,
		Count,
		Average,
		Custom,
		None
	}
}

namespace DevExpress.XtraGrid
{
	public class GridSummaryItem
	{
		public GridSummaryItem()
		{
		}

		public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
		{
			SummaryType = summaryType;
			FieldName = fieldName;
			DisplayFormat = displayFormat;
		}

		public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;

		public string FieldName { get; set; }

		public string DisplayFormat { get; set; }

		public object Calculate(IEnumerable<object> values)
		{
			List<object> list = values.ToList();
			switch (SummaryType)
			{
			case SummaryItemType.Count:
				return list.Count;
			case SummaryItemType.Sum:
				return list.Where(v => v != null && v != DBNull.Value).Sum(v => Convert.ToDecimal(v));
			case SummaryItemType.Average:
				return list.Count == 0 ? null : list.Where(v => v != null && v != DBNull.Value).Average(v => Convert.ToDecimal(v));
			case SummaryItemType.Min:
				return list.Where(v => v != null && v != DBNull.Value).Min();
			case SummaryItemType.Max:
				return list.Where(v => v != null && v != DBNull.Value).Max();
			default:
				return null;
			}
		}
	}

	public class GridColumnSummaryItem : GridSummaryItem
	{
		public GridColumnSummaryItem()
		{
		}

		public GridColumnSummaryItem(SummaryItemType summaryType)
		{
			SummaryType = summaryType;
		}

		public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
			: base(summaryType, fieldName, displayFormat)
		{
		}
	}

	public class GridColumnSummaryItemCollection : CollectionBase
	{
		public GridSummaryItem this[int index] => (GridSummaryItem)List[index];

		public int Add(GridSummaryItem item)
		{
			return List.Add(item);
		}

		public void AddRange(GridSummaryItem[] items)
		{
			foreach (GridSummaryItem item in items)
			{
				Add(item);
			}
		}
	}

	public partial class GridControl
	{
		public void ExportToCsv(string filePath)
		{
			using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.UTF8))
			{
				foreach (string[] row in GetExportRows())
				{
					writer.WriteLine(string.Join(",", row.Select(QuoteCsv)));
				}
			}
		}

		public void ExportToXls(string filePath)
		{
			HSSFWorkbook workbook = new HSSFWorkbook();
			ISheet sheet = workbook.CreateSheet("Sheet1");
			int rowIndex = 0;
			foreach (string[] values in GetExportRows())
			{
				IRow row = sheet.CreateRow(rowIndex++);
				for (int i = 0; i < values.Length; i++)
				{
					row.CreateCell(i).SetCellValue(values[i]);
				}
			}
			using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
			{
				workbook.Write(stream);
			}
		}

		private IEnumerable<string[]> GetExportRows()
		{
			List<DataGridViewColumn> columns = Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && !(c is DataGridViewImageColumn)).OrderBy(c => c.DisplayIndex).ToList();
			yield return columns.Select(c => (c.Tag as GridColumn)?.Caption ?? c.HeaderText).ToArray();
			foreach (DataGridViewRow row in Rows)
			{
				if (!row.IsNewRow)
				{
					yield return columns.Select(c => row.Cells[c.Index].FormattedValue as string ?? row.Cells[c.Index].Value?.ToString() ?? string.Empty).ToArray();
				}
			}
		}

		private static string QuoteCsv(string value)
		{
			if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
			{
				return value;
			}
			return "\"" + value.Replace("\"", "\"\"") + "\"";
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public partial class GridColumn
	{
		public DevExpress.XtraGrid.GridColumnSummaryItemCollection Summary { get; } = new DevExpress.XtraGrid.GridColumnSummaryItemCollection();
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridOptionsCustomization
	{
		public bool AllowRowSizing { get; set; }
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public partial class ColumnViewOptionsBehavior
	{
		public bool KeepFocusedRowOnUpdate { get; set; } = true;
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemCheckEdit
	{
		public Image PictureChecked { get; set; }

		public Image PictureUnchecked { get; set; }
	}

	public partial class RepositoryItemPictureEdit
	{
		public InterpolationMode PictureInterpolationMode { get; set; }
	}
}

namespace DevExpress.XtraEditors
{
	public partial class HyperLinkEdit
	{
		private readonly ToolTip m_toolTip = new ToolTip();
		private bool m_showToolTips;

		public bool ShowToolTips
		{
			get
			{
				return m_showToolTips;
			}
			set
			{
				m_showToolTips = value;
				m_toolTip.SetToolTip(TextBox, value ? Text : null);
			}
		}
	}
}

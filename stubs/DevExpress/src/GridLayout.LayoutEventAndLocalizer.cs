// Stand-in for the UI suite's grid view layout event, group row height, fixed line width, preview row lines and
// grid localizer: the layout event is raised when a column's width or position changes; the localizer gives each
// menu string id its name.
using System;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridOptionsView
	{
		public DefaultBoolean ShowPreviewRowLines { get; set; }
	}

	public partial class GridView
	{
		private EventHandler m_layout;

		public int GroupRowHeight { get; set; }

		public event EventHandler Layout
		{
			add
			{
				m_layout += value;
				if (GridControl != null)
				{
					GridControl.ColumnWidthChanged -= OnGridLayoutChanged;
					GridControl.ColumnWidthChanged += OnGridLayoutChanged;
					GridControl.ColumnDisplayIndexChanged -= OnGridLayoutChanged;
					GridControl.ColumnDisplayIndexChanged += OnGridLayoutChanged;
				}
			}
			remove { m_layout -= value; }
		}

		private void OnGridLayoutChanged(object sender, DataGridViewColumnEventArgs e)
		{
			m_layout?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace DevExpress.XtraGrid.Localization
{
	public class GridLocalizer
	{
		private static GridLocalizer s_active = new GridLocalizer();

		public static GridLocalizer Active
		{
			get { return s_active; }
			set { s_active = value ?? new GridLocalizer(); }
		}

		public virtual string GetLocalizedString(GridStringId id)
		{
			return id.ToString();
		}
	}
}

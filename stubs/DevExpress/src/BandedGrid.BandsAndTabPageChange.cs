// Stand-in for DevExpress.XtraGrid banded views, the row of a base view, cell merging and incremental search options, and the XtraTab page change event and tool tip controller: a banded view is a grid view whose bands hold its columns (a column added to a band is a column of the view), and the tab control raises its page change on the selected tab's change
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
	public class BandedGridColumn : GridColumn
	{
		public bool AutoFillDown { get; set; }
	}

	public class GridBandOptions
	{
		public bool AllowHotTrack { get; set; } = true;

		public bool AllowMove { get; set; } = true;

		public bool AllowPress { get; set; } = true;

		public bool AllowSize { get; set; } = true;

		public bool FixedWidth { get; set; }
	}

	public class GridBandColumnCollection : IEnumerable<BandedGridColumn>, IEnumerable
	{
		private readonly List<BandedGridColumn> m_columns = new List<BandedGridColumn>();
		private readonly GridBand m_band;

		public GridBandColumnCollection(GridBand band)
		{
			m_band = band;
		}

		public int Count => m_columns.Count;

		public BandedGridColumn this[int index] => m_columns[index];

		public void Add(BandedGridColumn column)
		{
			m_columns.Add(column);
			m_band.View?.Columns.Add(column);
			column.Visible = true;
		}

		public void Clear()
		{
			foreach (BandedGridColumn column in m_columns)
			{
				m_band.View?.Columns.Remove(column);
			}
			m_columns.Clear();
		}

		internal void AddTo(BandedGridView view)
		{
			foreach (BandedGridColumn column in m_columns)
			{
				view.Columns.Add(column);
			}
		}

		public IEnumerator<BandedGridColumn> GetEnumerator()
		{
			return m_columns.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class GridBand
	{
		public GridBand()
		{
			OptionsBand = new GridBandOptions();
			AppearanceHeader = new AppearanceObject();
			Columns = new GridBandColumnCollection(this);
		}

		public BandedGridView View { get; internal set; }

		public string Name { get; set; }

		public string Caption { get; set; } = string.Empty;

		public int Width { get; set; } = 75;

		public int MinWidth { get; set; } = 20;

		public bool AutoFillDown { get; set; } = true;

		public GridBandOptions OptionsBand { get; }

		public AppearanceObject AppearanceHeader { get; }

		public GridBandColumnCollection Columns { get; }
	}

	public class GridBandCollection : IEnumerable<GridBand>, IEnumerable
	{
		private readonly List<GridBand> m_bands = new List<GridBand>();
		private readonly BandedGridView m_view;

		public GridBandCollection(BandedGridView view)
		{
			m_view = view;
		}

		public int Count => m_bands.Count;

		public GridBand this[int index] => m_bands[index];

		public void AddRange(GridBand[] bands)
		{
			foreach (GridBand band in bands)
			{
				band.View = m_view;
				m_bands.Add(band);
				band.Columns.AddTo(m_view);
			}
		}

		public IEnumerator<GridBand> GetEnumerator()
		{
			return m_bands.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class BandedGridView : GridView
	{
		public BandedGridView()
		{
			Bands = new GridBandCollection(this);
		}

		public GridBandCollection Bands { get; }
	}

	public class AdvBandedGridView : BandedGridView
	{
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public abstract partial class BaseView
	{
		public virtual object GetRow(int rowHandle)
		{
			return null;
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridOptionsView
	{
		public bool AllowCellMerge { get; set; }
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public partial class OptionsColumn
	{
		public bool AllowIncrementalSearch { get; set; } = true;
	}
}

namespace DevExpress.XtraTab
{
	public class TabPageChangedEventArgs : EventArgs
	{
		public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
		{
			PrevPage = prevPage;
			Page = page;
		}

		public XtraTabPage PrevPage { get; }

		public XtraTabPage Page { get; }
	}

	public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

	public partial class XtraTabControl
	{
		private XtraTabPage m_previousPage;

		public event TabPageChangedEventHandler SelectedPageChanged;

		public ToolTipController ToolTipController { get; set; }

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			XtraTabPage page = SelectedTabPage;
			SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(m_previousPage, page));
			m_previousPage = page;
		}
	}
}

/*
 * Lists relays in a read-only grid with one row per relay, showing its Id, Name and Input.
 * BindParameters fills a BindingList that the grid uses as its data source, taking relays from the
 * overridable GetRelays in ascending RelayId order, and UnbindParameters empties that list again.
 * A double-click on a row looks up the relay behind that row and activates its main tree node, so
 * the user can move from the list to the relay itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes;

/// <summary>
/// Description of <see cref="DmsRelaysPane"/>.
/// </summary>
[ToolboxItem(false)]
public class DmsRelaysPane : ParameterBasePane
{
	#region Nested Types

	/// <summary>
	/// Wraps one DmsRelay as a grid row; the grid columns find its Id, Name and Input properties
	/// through their FieldName strings, so renaming a property breaks its column.
	/// </summary>
	private class RelayInfo
	{
		#region Fields

		private readonly DmsRelay m_relay;

		#endregion

		#region Construction and Destruction

		public RelayInfo(DmsRelay relay)
		{
			if (relay is null) throw new ArgumentNullException(nameof(relay));
			m_relay = relay;
		}

		#endregion

		#region Properties

		public int Id
		{
			// Shows the relay number counted from one, so RelayId 0 displays as 1.
			get { return m_relay.RelayId + 1; }
		}

		public string Name
		{
			get { return m_relay.Name; }
		}

		public string Input
		{
			// A relay without an input shows an empty cell instead of a null value.
			get { return m_relay.Input is null ? string.Empty : m_relay.Input.Name; }
		}

		public DmsRelay Relay
		{
			get { return m_relay; }
		}
		#endregion
	}

	#endregion

	#region Fields

	/// <summary>
	/// Being a BindingList, every Add or Clear shows up in the grid at once, with no rebinding
	/// needed.
	/// </summary>
	private readonly BindingList<RelayInfo> m_relayInfos;
	private IContainer? components = null;
	private GridControl m_gridControl;
	private GridView m_gridView;
	private GridColumn m_colId;
	private GridColumn m_colName;
	private GridColumn m_colInput;

	#endregion

	#region Construction and Destruction

	public DmsRelaysPane()
	{
		InitializeComponent();

		m_relayInfos = new BindingList<RelayInfo>();
		// The data source is set only once here, and binding later changes only the list's
		// contents.
		m_gridControl.DataSource = m_relayInfos;
	}

	#endregion

	#region Public Methods

	protected override void RegisterControls()
	{

	}

	protected override void BindParameters()
	{
		base.BindParameters();

		// Enumerate the relays from the inheriting class.
		foreach (DmsRelay relay in GetRelays().OrderBy(r => r.RelayId))
		{
			m_relayInfos.Add(new RelayInfo(relay));
		}
		// Runs after all rows are added, so the column widths fit the loaded names and inputs.
		m_gridView.BestFitColumns();
	}

	protected override void UnbindParameters()
	{
		base.UnbindParameters();

		// Emptying the list here lets the next BindParameters start again from no rows.
		m_relayInfos.Clear();
	}
	#endregion

	#region Virtual Methods

	protected virtual IEnumerable<DmsRelay> GetRelays()
	{
		// The base pane has no relays of its own, so a subclass that does not override this makes
		// BindParameters throw.
		throw new NotSupportedException();
	}

	#endregion

	#region Event Handling

	private void OnGridDoubleClick(object? sender, EventArgs e)
	{
		// DoubleClick passes no position, so the cursor's screen position is converted to grid
		// coordinates.
		Point gridPoint = m_gridControl.PointToClient(MousePosition);
		GridHitInfo hitInfo = m_gridView.CalcHitInfo(gridPoint);
		if (hitInfo.InRow || hitInfo.InRowCell)
		{
			int dataSourceRowIndex = m_gridView.GetDataSourceRowIndex(hitInfo.RowHandle);
			// The range check skips any index outside the list, such as a negative one for a row
			// that is not a data row.
			if (dataSourceRowIndex >= 0 && dataSourceRowIndex < m_relayInfos.Count)
			{
				IHierarchicalTreeNode? node = ConfiguratorTreeFactory.GetMainHierarchicalNode(m_relayInfos[dataSourceRowIndex].Relay, Node.View);
				// When the relay has no matching tree node, the double-click does nothing.
				node?.ActivateNode();
			}
		}
	}

	#endregion

	#region Component Designer Methods

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		m_gridControl = new GridControl();
		m_gridView = new GridView();
		m_colId = new GridColumn();
		m_colName = new GridColumn();
		m_colInput = new GridColumn();
		((ISupportInitialize) m_gridControl).BeginInit();
		((ISupportInitialize) m_gridView).BeginInit();
		SuspendLayout();
		// 
		// m_gridControl
		// 
		m_gridControl.Dock = DockStyle.Fill;
		m_gridControl.Location = new Point(0, 0);
		m_gridControl.MainView = m_gridView;
		m_gridControl.Name = "m_gridControl";
		m_gridControl.Size = new Size(629, 458);
		m_gridControl.TabIndex = 0;
		m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { m_gridView });
		// 
		// m_gridView
		// 
		m_gridView.Columns.AddRange(new GridColumn[] { m_colId, m_colName, m_colInput });
		m_gridView.GridControl = m_gridControl;
		m_gridView.Name = "m_gridView";
		m_gridView.OptionsBehavior.Editable = false;
		m_gridView.OptionsBehavior.ReadOnly = true;
		m_gridView.OptionsView.ShowGroupPanel = false;
		m_gridView.DoubleClick += OnGridDoubleClick;
		// 
		// m_colId
		// 
		m_colId.Caption = "Id";
		m_colId.FieldName = "Id";
		m_colId.Name = "m_colId";
		m_colId.Visible = true;
		m_colId.VisibleIndex = 0;
		// 
		// m_colName
		// 
		m_colName.Caption = "Name";
		m_colName.FieldName = "Name";
		m_colName.Name = "m_colName";
		m_colName.Visible = true;
		m_colName.VisibleIndex = 1;
		// 
		// m_colInput
		// 
		m_colInput.Caption = "Input";
		m_colInput.FieldName = "Input";
		m_colInput.Name = "m_colInput";
		m_colInput.Visible = true;
		m_colInput.VisibleIndex = 2;
		// 
		// DmsRelaysPane
		// 
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(m_gridControl);
		Name = "DmsRelaysPane";
		Size = new Size(629, 458);
		((ISupportInitialize) m_gridControl).EndInit();
		((ISupportInitialize) m_gridView).EndInit();
		ResumeLayout(false);

	}

	#endregion

	#endregion
}

/*
 * Base grid for browsing network nodes. A subclass supplies DataSource and Columns through
 * overrides and must call Initialize once after construction. Initialize then binds the grid and
 * forwards grid selection changes as SelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Controls;

public class NetworkNodesBrowserControl : UserControl
{
    private IContainer components;
    private TableLayoutPanel m_tblMainLayout;
    private GridControl m_grdNetworkNodesView;
    private GridView m_grdNetworkNodes;

    public bool MultiSelect
    {
        get
        {
            return m_grdNetworkNodes.OptionsSelection.MultiSelect;
        }
        set
        {
            m_grdNetworkNodes.OptionsSelection.MultiSelect = value;
        }
    }

    /// <summary>
    /// Rows whose object is not an INetworkNodeInfo are skipped. The result is an array snapshot of
    /// the selection at the time of the call.
    /// </summary>
    public IEnumerable<INetworkNode> SelectedNetworkNodes
    {
        get
        {
            GridView view = (GridView)m_grdNetworkNodesView.MainView;
            return view.GetSelectedRows().Where((int h) => view.GetRow(h) is INetworkNodeInfo).Select((int h) => ((INetworkNodeInfo)view.GetRow(h)).NetworkNode).ToArray();
        }
    }

    /// <summary>
    /// With the defaults, null data and no columns, Initialize produces an empty grid.
    /// </summary>
    protected virtual object DataSource => null;

    protected virtual IEnumerable<GridColumn> Columns => Enumerable.Empty<GridColumn>();

    public event EventHandler<NetworkNodesBrowserControl, EventArgs> SelectionChanged;

    protected NetworkNodesBrowserControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Every column is made visible and sorted by display text. Calling this more than once would
    /// add the columns again and attach the handler twice.
    /// </summary>
    protected void Initialize()
    {
        m_grdNetworkNodes.BeginUpdate();
        m_grdNetworkNodesView.DataSource = DataSource;
        m_grdNetworkNodes.Columns.AddRange(Columns.ToArray());
        foreach (GridColumn item in m_grdNetworkNodes.Columns)
        {
            item.Visible = true;
            item.SortMode = ColumnSortMode.DisplayText;
        }
        m_grdNetworkNodes.EndUpdate();
        m_grdNetworkNodes.SelectionChanged += OnSelectionChanged;
    }

    /// <summary>
    /// Passes this control as the sender with empty arguments, so subscribers read
    /// SelectedNetworkNodes instead of the grid's event details.
    /// </summary>
    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        this.SelectionChanged?.Invoke(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// AutoPopulateColumns is off, so only the columns from the Columns override appear.
    /// </summary>
    private void InitializeComponent()
    {
        m_tblMainLayout = new TableLayoutPanel();
        m_grdNetworkNodesView = new GridControl();
        m_grdNetworkNodes = new GridView();
        m_tblMainLayout.SuspendLayout();
        ((ISupportInitialize)m_grdNetworkNodesView).BeginInit();
        ((ISupportInitialize)m_grdNetworkNodes).BeginInit();
        SuspendLayout();

        m_tblMainLayout.ColumnCount = 1;
        m_tblMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        m_tblMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
        m_tblMainLayout.Controls.Add(m_grdNetworkNodesView, 0, 0);
        m_tblMainLayout.Dock = DockStyle.Fill;
        m_tblMainLayout.Location = new Point(0, 0);
        m_tblMainLayout.Margin = new Padding(0);
        m_tblMainLayout.Name = "";
        m_tblMainLayout.RowCount = 1;
        m_tblMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        m_tblMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 278f));
        m_tblMainLayout.Size = new Size(454, 278);
        m_tblMainLayout.TabIndex = 0;

        m_grdNetworkNodesView.Dock = DockStyle.Fill;
        m_grdNetworkNodesView.Location = new Point(0, 0);
        m_grdNetworkNodesView.MainView = m_grdNetworkNodes;
        m_grdNetworkNodesView.Margin = new Padding(0);
        m_grdNetworkNodesView.Name = "";
        m_grdNetworkNodesView.Size = new Size(454, 278);
        m_grdNetworkNodesView.TabIndex = 9;
        m_grdNetworkNodesView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { m_grdNetworkNodes });

        m_grdNetworkNodes.GridControl = m_grdNetworkNodesView;
        m_grdNetworkNodes.Name = "";
        m_grdNetworkNodes.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
        m_grdNetworkNodes.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
        m_grdNetworkNodes.OptionsBehavior.AutoPopulateColumns = false;
        m_grdNetworkNodes.OptionsBehavior.Editable = false;
        m_grdNetworkNodes.OptionsCustomization.AllowColumnMoving = false;
        m_grdNetworkNodes.OptionsCustomization.AllowFilter = false;
        m_grdNetworkNodes.OptionsCustomization.AllowGroup = false;
        m_grdNetworkNodes.OptionsCustomization.AllowQuickHideColumns = false;
        m_grdNetworkNodes.OptionsView.ShowGroupPanel = false;
        m_grdNetworkNodes.OptionsView.ShowIndicator = false;

        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(m_tblMainLayout);
        Name = "";
        Size = new Size(454, 278);
        m_tblMainLayout.ResumeLayout(false);
        ((ISupportInitialize)m_grdNetworkNodesView).EndInit();
        ((ISupportInitialize)m_grdNetworkNodes).EndInit();
        ResumeLayout(false);
    }
}

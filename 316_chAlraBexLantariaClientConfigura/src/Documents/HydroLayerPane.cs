/*
 * Shows a hydro layer's name and enabled state in two editors, and lists the layer's probes in a
 * read-only grid. The grid is tied to one binding list in the constructor. BindParameters fills
 * that list from the bound layer's probes, each wrapped in a ProbeInfo, and UnbindParameters
 * empties it. The two editors are registered with different role sets.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents.GuiData;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents;

public class HydroLayerPane : ParameterBasePane
{
	private IContainer components;

	private TableLayoutPanel m_tableLayoutPanelMain;

	private DevExpress.XtraEditors.LabelControl m_labelControlName;

	private DevExpress.XtraEditors.LabelControl m_labelControlState;

	private LantariaTextBox m_lantariaTextBoxName;

	private LantariaEnabledDisabledBox m_lantariaEnabledDisabledBoxState;

	private GroupBox m_groupBoxProbes;

	private DevExpress.XtraGrid.GridControl m_gridControl;

	private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;

	private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnName;

	private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnLocation;

	private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnSensorThickness;

	/// <summary>
	/// Readonly so the grid's DataSource keeps pointing at the same list; rows appear and vanish as
	/// this list changes.
	/// </summary>
	private readonly BindingList<ProbeInfo> m_probeInfos = new BindingList<ProbeInfo>();

	public HydroLayerPane()
	{
		InitializeComponent();
		m_gridControl.DataSource = m_probeInfos;
	}

	protected override void RegisterControls()
	{
		base.ControlsManager.RegisterControl(m_lantariaTextBoxName, StringTable.Get(21556), LantariaAccessRightsDefinitions.LantariaRole.Service);
		// The state box takes two roles, while the name box above takes only the Service role.
		base.ControlsManager.RegisterControl(m_lantariaEnabledDisabledBoxState, StringTable.Get(23378), LantariaAccessRightsDefinitions.LantariaRole.SystemOperator, LantariaAccessRightsDefinitions.LantariaRole.Service);
	}

	protected override void BindParameters()
	{
		base.BindParameters();
		// This only adds rows, so unless UnbindParameters clears the list between binds, probes
		// would be listed twice.
		foreach (OldHydroProbe probe in GetObject<OldHydroLayer>().Probes)
		{
			m_probeInfos.Add(new ProbeInfo(probe));
		}
		// Runs after the rows are added, so column widths fit the loaded probe data.
		m_gridView.BestFitColumns();
	}

	protected override void UnbindParameters()
	{
		m_probeInfos.Clear();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
		this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
		this.m_lantariaTextBoxName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
		this.m_groupBoxProbes = new System.Windows.Forms.GroupBox();
		this.m_gridControl = new DevExpress.XtraGrid.GridControl();
		this.m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
		this.m_gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
		this.m_gridColumnLocation = new DevExpress.XtraGrid.Columns.GridColumn();
		this.m_gridColumnSensorThickness = new DevExpress.XtraGrid.Columns.GridColumn();
		this.m_labelControlState = new DevExpress.XtraEditors.LabelControl();
		this.m_lantariaEnabledDisabledBoxState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
		this.m_tableLayoutPanelMain.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.m_lantariaTextBoxName.Properties).BeginInit();
		this.m_groupBoxProbes.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.m_gridControl).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.m_gridView).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.m_lantariaEnabledDisabledBoxState.Properties).BeginInit();
		base.SuspendLayout();
		this.m_tableLayoutPanelMain.ColumnCount = 4;
		this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlName, 0, 0);
		this.m_tableLayoutPanelMain.Controls.Add(this.m_lantariaTextBoxName, 1, 0);
		this.m_tableLayoutPanelMain.Controls.Add(this.m_groupBoxProbes, 0, 2);
		this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlState, 2, 0);
		this.m_tableLayoutPanelMain.Controls.Add(this.m_lantariaEnabledDisabledBoxState, 3, 0);
		this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(15, 15);
		this.m_tableLayoutPanelMain.Name = StringTable.Get(23420);
		this.m_tableLayoutPanelMain.RowCount = 3;
		this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14f));
		this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(564, 406);
		this.m_tableLayoutPanelMain.TabIndex = 0;
		this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlName.Location = new System.Drawing.Point(3, 6);
		this.m_labelControlName.Name = StringTable.Get(23172);
		this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
		this.m_labelControlName.TabIndex = 0;
		this.m_labelControlName.Text = StringTable.Get(23204);
		this.m_lantariaTextBoxName.BindingPropertyName = null;
		this.m_lantariaTextBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lantariaTextBoxName.Location = new System.Drawing.Point(39, 3);
		this.m_lantariaTextBoxName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		this.m_lantariaTextBoxName.Name = StringTable.Get(23232);
		this.m_lantariaTextBoxName.Size = new System.Drawing.Size(240, 20);
		this.m_lantariaTextBoxName.TabIndex = 2;
		this.m_tableLayoutPanelMain.SetColumnSpan(this.m_groupBoxProbes, 4);
		this.m_groupBoxProbes.Controls.Add(this.m_gridControl);
		this.m_groupBoxProbes.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_groupBoxProbes.Location = new System.Drawing.Point(3, 43);
		this.m_groupBoxProbes.Name = StringTable.Get(23049);
		this.m_groupBoxProbes.Size = new System.Drawing.Size(558, 360);
		this.m_groupBoxProbes.TabIndex = 4;
		this.m_groupBoxProbes.TabStop = false;
		this.m_groupBoxProbes.Text = StringTable.Get(23126);
		this.m_gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_gridControl.Location = new System.Drawing.Point(3, 16);
		this.m_gridControl.MainView = this.m_gridView;
		this.m_gridControl.Name = StringTable.Get(23166);
		this.m_gridControl.Size = new System.Drawing.Size(552, 341);
		this.m_gridControl.TabIndex = 0;
		this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[1] { this.m_gridView });
		this.m_gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[3] { this.m_gridColumnName, this.m_gridColumnLocation, this.m_gridColumnSensorThickness });
		this.m_gridView.GridControl = this.m_gridControl;
		this.m_gridView.Name = StringTable.Get(23148);
		this.m_gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
		this.m_gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
		this.m_gridView.OptionsBehavior.Editable = false;
		this.m_gridView.OptionsCustomization.AllowFilter = false;
		this.m_gridView.OptionsCustomization.AllowGroup = false;
		this.m_gridView.OptionsView.ShowGroupPanel = false;
		this.m_gridColumnName.Caption = StringTable.Get(22937);
		this.m_gridColumnName.FieldName = StringTable.Get(22985);
		this.m_gridColumnName.Name = StringTable.Get(23014);
		this.m_gridColumnName.Visible = true;
		this.m_gridColumnName.VisibleIndex = 0;
		this.m_gridColumnLocation.Caption = StringTable.Get(22807);
		this.m_gridColumnLocation.FieldName = StringTable.Get(22807);
		this.m_gridColumnLocation.Name = StringTable.Get(22808);
		this.m_gridColumnLocation.Visible = true;
		this.m_gridColumnLocation.VisibleIndex = 1;
		this.m_gridColumnSensorThickness.Caption = StringTable.Get(22847);
		this.m_gridColumnSensorThickness.FieldName = StringTable.Get(22852);
		this.m_gridColumnSensorThickness.Name = StringTable.Get(24360);
		this.m_gridColumnSensorThickness.Visible = true;
		this.m_gridColumnSensorThickness.VisibleIndex = 2;
		this.m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlState.Location = new System.Drawing.Point(285, 6);
		this.m_labelControlState.Name = StringTable.Get(17194);
		this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
		this.m_labelControlState.TabIndex = 1;
		this.m_labelControlState.Text = StringTable.Get(17271);
		this.m_lantariaEnabledDisabledBoxState.BindingPropertyName = null;
		this.m_lantariaEnabledDisabledBoxState.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lantariaEnabledDisabledBoxState.Location = new System.Drawing.Point(321, 3);
		this.m_lantariaEnabledDisabledBoxState.Name = StringTable.Get(17965);
		this.m_lantariaEnabledDisabledBoxState.Properties.AutoComplete = false;
		this.m_lantariaEnabledDisabledBoxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		this.m_lantariaEnabledDisabledBoxState.SelectedValue = null;
		this.m_lantariaEnabledDisabledBoxState.Size = new System.Drawing.Size(240, 20);
		this.m_lantariaEnabledDisabledBoxState.TabIndex = 3;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.Controls.Add(this.m_tableLayoutPanelMain);
		base.Name = StringTable.Get(18041);
		base.Padding = new System.Windows.Forms.Padding(15);
		base.Size = new System.Drawing.Size(594, 436);
		this.m_tableLayoutPanelMain.ResumeLayout(false);
		this.m_tableLayoutPanelMain.PerformLayout();
		((System.ComponentModel.ISupportInitialize)this.m_lantariaTextBoxName.Properties).EndInit();
		this.m_groupBoxProbes.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)this.m_gridControl).EndInit();
		((System.ComponentModel.ISupportInitialize)this.m_gridView).EndInit();
		((System.ComponentModel.ISupportInitialize)this.m_lantariaEnabledDisabledBoxState.Properties).EndInit();
		base.ResumeLayout(false);
	}
}

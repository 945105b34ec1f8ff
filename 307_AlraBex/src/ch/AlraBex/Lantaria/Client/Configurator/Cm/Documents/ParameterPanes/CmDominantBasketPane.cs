/*
 * Shows a dominant-basket scalar data entity in a DevExpress parameter pane: name, description and
 * enabled state through registered controls, a read-only grid of the entity's possible spectrum
 * values sorted by Id, and an alarm setup control. The base pane drives the lifecycle:
 * BindParameters fills the grid's list from PossibleValues and binds alarms, and UnbindParameters
 * empties the list and unbinds alarms. Each bind must be followed by an unbind before the next, or
 * rows from both entities pile up in the grid.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Cm.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ch.AlraBex.Lantaria.Configuration.Cm;
namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes;

[ToolboxItem(false)]
public class CmDominantBasketPane : ParameterBasePane
{

    /// <summary>
    /// The grid's only data source. It is filled and cleared in place, never replaced, so the
    /// binding set in the constructor stays valid.
    /// </summary>
    private readonly BindingList<SpectrumDataEntityItem> m_spectraInfo = new();

    public CmDominantBasketPane()
    {
        InitializeComponent();

        // Must follow InitializeComponent, which creates m_gridValues.
        m_gridValues.DataSource = m_spectraInfo;
    }

    public override void ApplyAccessRights()
    {
        base.ApplyAccessRights();

        m_alarmControl.ApplyAccessRights();
    }

    protected override void RegisterControls()
    {
        ControlsManager.RegisterControl(m_txtName, Properties.Resources.Pane_Common_NameBox);
        ControlsManager.RegisterControl(m_txtDescription, Properties.Resources.Pane_Common_DescriptionBox);
        // Unlike the name and description boxes, the state box is registered with explicit roles,
        // Any and Admin.
        ControlsManager.RegisterControl(m_edbState, Properties.Resources.Pane_CmDominantBasket_StateBox,
            LantariaAccessRightsDefinitions.LantariaRole.Any, LantariaAccessRightsDefinitions.LantariaRole.Admin);
    }

    protected override void BindParameters()
    {
        base.BindParameters();

        var parameter = GetObject<CmDominantBasketScalarDataEntity>();

        // Each entry is wrapped in a SpectrumDataEntityItem whose Id, Hierarchy and Name feed the
        // three grid columns. An empty PossibleValues leaves the grid without rows.
        foreach (CmSpectrumDataEntityEntry spectrumDataEntityEntry in parameter.PossibleValues)
        {
            m_spectraInfo.Add(new SpectrumDataEntityItem(spectrumDataEntityEntry));
        }

        m_alarmControl.BindAlarms(parameter);
    }

    protected override void UnbindParameters()
    {
        base.UnbindParameters();

        var parameter = GetObject<CmDominantBasketScalarDataEntity>();

        // Clearing here lets the next bind start from an empty grid.
        m_spectraInfo.Clear();

        m_alarmControl.UnbindAlarms(parameter);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            this.m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_grpAlarms = new DevExpress.XtraEditors.GroupControl();
            this.m_alarmControl = new ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.AlarmsSetupControl();
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlState = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_grpValues = new DevExpress.XtraEditors.GroupControl();
            this.m_gridValues = new DevExpress.XtraGrid.GridControl();
            this.m_gridValuesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_gridValuesCol_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridValuesCol_Hierarchy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridValuesCol_Spectrum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_tlpDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).BeginInit();
            this.m_tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpAlarms)).BeginInit();
            this.m_grpAlarms.SuspendLayout();
            this.m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpValues)).BeginInit();
            this.m_grpValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridValuesView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tlpDescription
            // 
            this.m_tlpDescription.ColumnCount = 1;
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tlpDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tlpDescription.Location = new System.Drawing.Point(10, 502);
            this.m_tlpDescription.Name = "m_tlpDescription";
            this.m_tlpDescription.RowCount = 2;
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.Size = new System.Drawing.Size(424, 100);
            this.m_tlpDescription.TabIndex = 13;
            // 
            // m_lblDescription
            // 
            this.m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDescription.Location = new System.Drawing.Point(3, 3);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(418, 18);
            this.m_lblDescription.TabIndex = 0;
            this.m_lblDescription.Text = "Description";
            // 
            // m_txtDescription
            // 
            this.m_txtDescription.BindingPropertyName = null;
            this.m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtDescription.EditValue = "";
            this.m_txtDescription.Location = new System.Drawing.Point(2, 27);
            this.m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtDescription.Name = "m_descriptionBox";
            this.m_txtDescription.Size = new System.Drawing.Size(419, 72);
            this.m_txtDescription.TabIndex = 1;
            this.m_txtDescription.UseOptimizedRendering = true;
            // 
            // m_splitterDescription
            // 
            this.m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_splitterDescription.Location = new System.Drawing.Point(10, 497);
            this.m_splitterDescription.MinExtra = 305;
            this.m_splitterDescription.MinSize = 40;
            this.m_splitterDescription.Name = "m_splitterDescription";
            this.m_splitterDescription.Size = new System.Drawing.Size(424, 5);
            this.m_splitterDescription.TabIndex = 14;
            this.m_splitterDescription.TabStop = false;
            // 
            // m_tlpMain
            // 
            this.m_tlpMain.AutoSize = true;
            this.m_tlpMain.ColumnCount = 1;
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Controls.Add(this.m_grpAlarms, 0, 4);
            this.m_tlpMain.Controls.Add(this.m_tlpRight, 0, 0);
            this.m_tlpMain.Controls.Add(this.m_grpValues, 0, 2);
            this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMain.Location = new System.Drawing.Point(10, 10);
            this.m_tlpMain.Name = "m_tlpMain";
            this.m_tlpMain.RowCount = 5;
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Size = new System.Drawing.Size(424, 487);
            this.m_tlpMain.TabIndex = 15;
            // 
            // m_grpAlarms
            // 
            this.m_tlpMain.SetColumnSpan(this.m_grpAlarms, 3);
            this.m_grpAlarms.Controls.Add(this.m_alarmControl);
            this.m_grpAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpAlarms.Location = new System.Drawing.Point(3, 219);
            this.m_grpAlarms.Name = "m_grpAlarms";
            this.m_grpAlarms.Size = new System.Drawing.Size(418, 265);
            this.m_grpAlarms.TabIndex = 35;
            this.m_grpAlarms.Text = "Alarms";
            // 
            // m_alarmControl
            // 
            this.m_alarmControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_alarmControl.Location = new System.Drawing.Point(2, 21);
            this.m_alarmControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_alarmControl.Name = "m_alarmsControl";
            this.m_alarmControl.Size = new System.Drawing.Size(414, 242);
            this.m_alarmControl.TabIndex = 2;
            // 
            // m_tlpRight
            // 
            this.m_tlpRight.AutoSize = true;
            this.m_tlpRight.ColumnCount = 5;
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpRight.Controls.Add(this.m_labelControlState, 3, 0);
            this.m_tlpRight.Controls.Add(this.m_labelControlName, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_txtName, 1, 0);
            this.m_tlpRight.Controls.Add(this.m_edbState, 4, 0);
            this.m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpRight.Location = new System.Drawing.Point(0, 0);
            this.m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpRight.Name = "m_tlp1";
            this.m_tlpRight.RowCount = 1;
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpRight.Size = new System.Drawing.Size(424, 26);
            this.m_tlpRight.TabIndex = 26;
            // 
            // m_labelControlState
            // 
            this.m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlState.Location = new System.Drawing.Point(225, 6);
            this.m_labelControlState.Name = "m_labelState";
            this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
            this.m_labelControlState.TabIndex = 31;
            this.m_labelControlState.Text = "State:";
            // 
            // m_labelControlName
            // 
            this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlName.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlName.Name = "m_labelName";
            this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
            this.m_labelControlName.TabIndex = 30;
            this.m_labelControlName.Text = "Name:";
            // 
            // m_nameBox
            // 
            this.m_txtName.BindingPropertyName = null;
            this.m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtName.Location = new System.Drawing.Point(39, 3);
            this.m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtName.Name = "m_nameBox";
            this.m_txtName.Size = new System.Drawing.Size(160, 20);
            this.m_txtName.TabIndex = 24;
            // 
            // m_stateBox
            // 
            this.m_edbState.BindingPropertyName = null;
            this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbState.EditValue = false;
            this.m_edbState.Location = new System.Drawing.Point(261, 3);
            this.m_edbState.Name = "m_stateBox";
            this.m_edbState.Properties.AutoComplete = false;
            this.m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbState.Properties.DropDownRows = 2;
            this.m_edbState.SelectedValue = false;
            this.m_edbState.Size = new System.Drawing.Size(160, 20);
            this.m_edbState.TabIndex = 22;
            // 
            // m_grpValues
            // 
            this.m_grpValues.Controls.Add(this.m_gridValues);
            this.m_grpValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpValues.Location = new System.Drawing.Point(3, 49);
            this.m_grpValues.Name = "m_grpValues";
            this.m_grpValues.Size = new System.Drawing.Size(418, 144);
            this.m_grpValues.TabIndex = 27;
            this.m_grpValues.Text = "Values";
            // 
            // m_gridValues
            // 
            this.m_gridValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridValues.Location = new System.Drawing.Point(2, 21);
            this.m_gridValues.MainView = this.m_gridValuesView;
            this.m_gridValues.Name = "m_gridValues";
            this.m_gridValues.Size = new System.Drawing.Size(414, 121);
            this.m_gridValues.TabIndex = 0;
            this.m_gridValues.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridValuesView});
            // 
            // m_gridValuesView
            // 
            this.m_gridValuesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_gridValuesCol_Id,
            this.m_gridValuesCol_Hierarchy,
            this.m_gridValuesCol_Spectrum});
            this.m_gridValuesView.GridControl = this.m_gridValues;
            this.m_gridValuesView.Name = "m_gridView";
            this.m_gridValuesView.OptionsBehavior.Editable = false;
            this.m_gridValuesView.OptionsBehavior.ReadOnly = true;
            this.m_gridValuesView.OptionsCustomization.AllowGroup = false;
            this.m_gridValuesView.OptionsView.ShowGroupPanel = false;
            this.m_gridValuesView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.m_gridValuesCol_Id, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // m_gridValuesCol_Id
            // 
            this.m_gridValuesCol_Id.Caption = "Id";
            this.m_gridValuesCol_Id.FieldName = "Id";
            this.m_gridValuesCol_Id.Name = "m_gridValuesCol_Id";
            this.m_gridValuesCol_Id.Visible = true;
            this.m_gridValuesCol_Id.VisibleIndex = 0;
            this.m_gridValuesCol_Id.Width = 25;
            // 
            // m_gridValuesCol_Hierarchy
            // 
            this.m_gridValuesCol_Hierarchy.Caption = "Hierarchy";
            this.m_gridValuesCol_Hierarchy.FieldName = "Hierarchy";
            this.m_gridValuesCol_Hierarchy.Name = "m_gridValuesCol_Hierarchy";
            this.m_gridValuesCol_Hierarchy.OptionsColumn.AllowEdit = false;
            this.m_gridValuesCol_Hierarchy.OptionsColumn.ReadOnly = true;
            this.m_gridValuesCol_Hierarchy.Visible = true;
            this.m_gridValuesCol_Hierarchy.VisibleIndex = 1;
            this.m_gridValuesCol_Hierarchy.Width = 148;
            // 
            // m_gridValuesCol_Spectrum
            // 
            this.m_gridValuesCol_Spectrum.Caption = "Spectrum";
            this.m_gridValuesCol_Spectrum.FieldName = "Name";
            this.m_gridValuesCol_Spectrum.Name = "m_gridValuesCol_Spectrum";
            this.m_gridValuesCol_Spectrum.OptionsColumn.AllowEdit = false;
            this.m_gridValuesCol_Spectrum.OptionsColumn.ReadOnly = true;
            this.m_gridValuesCol_Spectrum.Visible = true;
            this.m_gridValuesCol_Spectrum.VisibleIndex = 2;
            this.m_gridValuesCol_Spectrum.Width = 221;
            // 
            // CmDominantBasketPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMain);
            this.Controls.Add(this.m_splitterDescription);
            this.Controls.Add(this.m_tlpDescription);
            this.MinimumSize = new System.Drawing.Size(440, 450);
            this.Name = "CmDominantBasketPane";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(444, 612);
            this.m_tlpDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).EndInit();
            this.m_tlpMain.ResumeLayout(false);
            this.m_tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpAlarms)).EndInit();
            this.m_grpAlarms.ResumeLayout(false);
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpValues)).EndInit();
            this.m_grpValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridValuesView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private IContainer components;

    #region Controls

    private TableLayoutPanel m_tlpDescription;
    private LabelControl m_lblDescription;
    private LantariaMemoBox m_txtDescription;
    private SplitterControl m_splitterDescription;
    private TableLayoutPanel m_tlpMain;
    private TableLayoutPanel m_tlpRight;
    private GroupControl m_grpValues;
    private LantariaEnabledDisabledBox m_edbState;
    private LantariaTextBox m_txtName;
    private LabelControl m_labelControlName;
    private LabelControl m_labelControlState;
    private GroupControl m_grpAlarms;
    private GridControl m_gridValues;
    private GridView m_gridValuesView;
    private GridColumn m_gridValuesCol_Id;
    private GridColumn m_gridValuesCol_Spectrum;
    private GridColumn m_gridValuesCol_Hierarchy;
    private Common.Controls.Alarms.AlarmsSetupControl m_alarmControl;

    #endregion

}

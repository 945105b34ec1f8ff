/*
 * Lets the user edit a PerformanceSettings object through a track bar for the performance mode and
 * two whole-number spin editors for item limits. LoadInitialValue copies the object's current
 * values into the controls. ProcessChanges copies them back, tries to apply them and saves only
 * when that succeeds. CancelOption reloads the controls and applies again. Moving the track bar
 * refreshes a label that describes the selected mode, and InitializeComponent builds the controls
 * with texts and layout taken from the pane's resources.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Controls.SettingsPanes;

public class PerformanceSettingsPane : SettingsItemPaneBase
{
    #region Private Fields

    private IContainer components;
    private TableLayoutPanel m_pnlContent;
    private DevExpress.XtraEditors.GroupControl m_gbxApplicationAppearance;
    private DevExpress.XtraEditors.LabelControl m_lblPalette;
    private TableLayoutPanel m_tlpMainLayout;
    /// <summary>
    /// Positions 0 to 2 (Maximum is 2) are cast directly to and from the PerformanceMode value, so
    /// their order has to match that enum.
    /// </summary>
    private DevExpress.XtraEditors.TrackBarControl _powerTrackBar;
    private DevExpress.XtraEditors.LabelControl _lblDescription;
    private DevExpress.XtraEditors.GroupControl _plotDataDisplayLimitsPanel;
    private TableLayoutPanel tableLayoutPanel1;
    private DevExpress.XtraEditors.LabelControl _maxPlotDynamicDataItemsLabel;
    /// <summary>
    /// Accepts whole numbers from 100 to 1500, as set in InitializeComponent.
    /// </summary>
    private DevExpress.XtraEditors.SpinEdit _maxPlotDynamicDataItemsSpinEdit;
    private DevExpress.XtraEditors.LabelControl _maxPlotDynamicDataItemsHelp;
    private DevExpress.XtraEditors.LabelControl _maxSpeedCurveDataItemsHelp;
    /// <summary>
    /// Accepts whole numbers from 1 to 300000, as set in InitializeComponent.
    /// </summary>
    private DevExpress.XtraEditors.SpinEdit _maxSpeedCurveDataItemsSpinEdit;
    private DevExpress.XtraEditors.LabelControl _maxSpeedCurveDataItemsLabel;

    #endregion

    #region Properties

    /// <summary>
    /// The settings object passed to the constructor; every read and write of this pane goes to it.
    /// </summary>
    public PerformanceSettings PerformanceSettings { get; }
    
    [Browsable(false)]
    public override Guid Id { get { return new Guid("887a1ef2-9eaa-45f6-9dd7-5b6ee8e34e60"); } }

    #endregion

    #region Construction

    /// <summary>
    /// Construction
    /// </summary>
    public PerformanceSettingsPane(PerformanceSettings performanceSettings)
    {
        PerformanceSettings = performanceSettings;

        InitializeComponent();
    }

    #endregion

    #region SettingsItemPane implementation

    public override void LoadInitialValue()
    {
        _powerTrackBar.EditValue = (int)this.PerformanceSettings.Mode;
        _maxPlotDynamicDataItemsSpinEdit.EditValue = this.PerformanceSettings.MaxDynamicItemsCount;
        _maxSpeedCurveDataItemsSpinEdit.EditValue = this.PerformanceSettings.MaxSpeedCurveItemsCount;

        // Called explicitly because setting EditValue to the value the track bar already holds
        // raises no change event, which would leave the label empty or stale.
        UpdateModeDescription();
    }

    public override void ProcessChanges()
    {
        // The track bar value goes through uint before the enum cast; for example, position 2
        // becomes mode value 2.
        this.PerformanceSettings.Mode = (Client.DataHandling.PerformanceLoad.PerformanceMode)(Convert.ToUInt32(this._powerTrackBar.EditValue));
        this.PerformanceSettings.MaxDynamicItemsCount = Convert.ToInt32(_maxPlotDynamicDataItemsSpinEdit.EditValue);
        this.PerformanceSettings.MaxSpeedCurveItemsCount = Convert.ToInt32(_maxSpeedCurveDataItemsSpinEdit.EditValue);

        // The new values are already written to the object at this point, so on failure they stay
        // there unsaved and only the error message is shown.
        if (this.PerformanceSettings.TryApplySettings())
        {
            this.PerformanceSettings.Save();
        }
        else
        {
            LantariaMessageBox.ShowError(this.ParentForm, "Could not apply the new performance settings" + Environment.NewLine 
                                                   + "because the Vision software is currently" + Environment.NewLine
                                                   + "running acquisitions or measurements.");
        }
    }

    public override void CancelOption()
    {
        // The controls are refilled from whatever the settings object now holds, and then those
        // values are applied again.
        this.LoadInitialValue();
        this.PerformanceSettings.TryApplySettings();
    }

    private void OnPowerTrackBarEditValueChanged(object sender, EventArgs e)
    {
        this.UpdateModeDescription();
    }

    private void UpdateModeDescription()
    {
        var editValue = _powerTrackBar.EditValue;
     

        // Only a boxed int is handled; any other value, or a number outside 0 to 2, leaves the
        // previous description text in place.
        if (editValue is int)
        {
            switch ((int)editValue)
            {
                case 0:
                    this._lblDescription.Text =
                        "A long decimation filter length and sleep interval will be used when waiting for new data.";
                    break;
                case 1:
                    this._lblDescription.Text =
                        "A medium decimation filter length and sleep interval will be used when waiting for new data.";
                    break;
                case 2:
                    this._lblDescription.Text =
                        "A short decimation filter length and sleep interval will be used when waiting for new data.";
                    break;
            }
        }
    }

    #endregion

    #region IDisposable implementation

    protected override void Dispose(bool disposing)
    {
        // components is disposed only on an explicit dispose and only when it was set; the base
        // cleanup runs in every case.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(PerformanceSettingsPane));
        var trackBarLabel1 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
        var trackBarLabel2 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
        var trackBarLabel3 = new DevExpress.XtraEditors.Repository.TrackBarLabel();
        this.m_pnlContent = new System.Windows.Forms.TableLayoutPanel();
        this._plotDataDisplayLimitsPanel = new DevExpress.XtraEditors.GroupControl();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this._maxPlotDynamicDataItemsHelp = new DevExpress.XtraEditors.LabelControl();
        this._maxPlotDynamicDataItemsSpinEdit = new DevExpress.XtraEditors.SpinEdit();
        this._maxPlotDynamicDataItemsLabel = new DevExpress.XtraEditors.LabelControl();
        this._maxSpeedCurveDataItemsHelp = new DevExpress.XtraEditors.LabelControl();
        this._maxSpeedCurveDataItemsSpinEdit = new DevExpress.XtraEditors.SpinEdit();
        this._maxSpeedCurveDataItemsLabel = new DevExpress.XtraEditors.LabelControl();
        this.m_gbxApplicationAppearance = new DevExpress.XtraEditors.GroupControl();
        this.m_tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
        this._powerTrackBar = new DevExpress.XtraEditors.TrackBarControl();
        this._lblDescription = new DevExpress.XtraEditors.LabelControl();
        this.m_lblPalette = new DevExpress.XtraEditors.LabelControl();
        this.m_pnlContent.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._plotDataDisplayLimitsPanel)).BeginInit();
        this.tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._maxPlotDynamicDataItemsSpinEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._maxSpeedCurveDataItemsSpinEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_gbxApplicationAppearance)).BeginInit();
        this.m_tlpMainLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._powerTrackBar)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._powerTrackBar.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // m_pnlContent
        // 
        resources.ApplyResources(this.m_pnlContent, "m_pnlContent");
        this.m_pnlContent.Controls.Add(this._plotDataDisplayLimitsPanel, 0, 1);
        this.m_pnlContent.Controls.Add(this.m_gbxApplicationAppearance, 0, 0);
        this.m_pnlContent.Name = "m_pnlContent";
        // 
        // _plotDataDisplayLimitsPanel
        // 
        resources.ApplyResources(this._plotDataDisplayLimitsPanel, "_plotDataDisplayLimitsPanel");
        this._plotDataDisplayLimitsPanel.Controls.Add(this.tableLayoutPanel1);
        this._plotDataDisplayLimitsPanel.Name = "_plotDataDisplayLimitsPanel";
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this._maxPlotDynamicDataItemsHelp, 2, 0);
        this.tableLayoutPanel1.Controls.Add(this._maxPlotDynamicDataItemsSpinEdit, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this._maxPlotDynamicDataItemsLabel, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this._maxSpeedCurveDataItemsHelp, 2, 1);
        this.tableLayoutPanel1.Controls.Add(this._maxSpeedCurveDataItemsSpinEdit, 1, 1);
        this.tableLayoutPanel1.Controls.Add(this._maxSpeedCurveDataItemsLabel, 0, 1);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // _maxPlotDynamicDataItemsHelp
        // 
        this._maxPlotDynamicDataItemsHelp.Appearance.Options.UseImage = true;
        resources.ApplyResources(this._maxPlotDynamicDataItemsHelp, "_maxPlotDynamicDataItemsHelp");
        this._maxPlotDynamicDataItemsHelp.ImageOptions.Image = global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.help;
        this._maxPlotDynamicDataItemsHelp.Name = "_maxPlotDynamicDataItemsHelp";
        // 
        // _maxPlotDynamicDataItemsSpinEdit
        // 
        resources.ApplyResources(this._maxPlotDynamicDataItemsSpinEdit, "_maxPlotDynamicDataItemsSpinEdit");
        this._maxPlotDynamicDataItemsSpinEdit.Name = "_maxPlotDynamicDataItemsSpinEdit";
        this._maxPlotDynamicDataItemsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this._maxPlotDynamicDataItemsSpinEdit.Properties.IsFloatValue = false;
        this._maxPlotDynamicDataItemsSpinEdit.Properties.Mask.EditMask = "f0";
        this._maxPlotDynamicDataItemsSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1500,
            0,
            0,
            0});
        this._maxPlotDynamicDataItemsSpinEdit.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
        // 
        // _maxPlotDynamicDataItemsLabel
        // 
        resources.ApplyResources(this._maxPlotDynamicDataItemsLabel, "_maxPlotDynamicDataItemsLabel");
        this._maxPlotDynamicDataItemsLabel.Name = "_maxPlotDynamicDataItemsLabel";
        // 
        // _maxSpeedCurveDataItemsHelp
        // 
        this._maxSpeedCurveDataItemsHelp.Appearance.Options.UseImage = true;
        resources.ApplyResources(this._maxSpeedCurveDataItemsHelp, "_maxSpeedCurveDataItemsHelp");
        this._maxSpeedCurveDataItemsHelp.ImageOptions.Image = global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.help;
        this._maxSpeedCurveDataItemsHelp.Name = "_maxSpeedCurveDataItemsHelp";
        // 
        // _maxSpeedCurveDataItemsSpinEdit
        // 
        resources.ApplyResources(this._maxSpeedCurveDataItemsSpinEdit, "_maxSpeedCurveDataItemsSpinEdit");
        this._maxSpeedCurveDataItemsSpinEdit.Name = "_maxSpeedCurveDataItemsSpinEdit";
        this._maxSpeedCurveDataItemsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this._maxSpeedCurveDataItemsSpinEdit.Properties.IsFloatValue = false;
        this._maxSpeedCurveDataItemsSpinEdit.Properties.Mask.EditMask = "f0";
        this._maxSpeedCurveDataItemsSpinEdit.Properties.MaxValue = new decimal(new int[] {
            300000,
            0,
            0,
            0});
        this._maxSpeedCurveDataItemsSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
        // 
        // _maxSpeedCurveDataItemsLabel
        // 
        resources.ApplyResources(this._maxSpeedCurveDataItemsLabel, "_maxSpeedCurveDataItemsLabel");
        this._maxSpeedCurveDataItemsLabel.Name = "_maxSpeedCurveDataItemsLabel";
        // 
        // m_gbxApplicationAppearance
        // 
        resources.ApplyResources(this.m_gbxApplicationAppearance, "m_gbxApplicationAppearance");
        this.m_gbxApplicationAppearance.Controls.Add(this.m_tlpMainLayout);
        this.m_gbxApplicationAppearance.Name = "m_gbxApplicationAppearance";
        // 
        // m_tlpMainLayout
        // 
        resources.ApplyResources(this.m_tlpMainLayout, "m_tlpMainLayout");
        this.m_tlpMainLayout.Controls.Add(this._powerTrackBar, 0, 1);
        this.m_tlpMainLayout.Controls.Add(this._lblDescription, 0, 2);
        this.m_tlpMainLayout.Controls.Add(this.m_lblPalette, 0, 0);
        this.m_tlpMainLayout.Name = "m_tlpMainLayout";
        // 
        // _powerTrackBar
        // 
        resources.ApplyResources(this._powerTrackBar, "_powerTrackBar");
        this._powerTrackBar.Name = "_powerTrackBar";
        resources.ApplyResources(trackBarLabel1, "trackBarLabel1");
        resources.ApplyResources(trackBarLabel2, "trackBarLabel2");
        trackBarLabel2.Value = 1;
        resources.ApplyResources(trackBarLabel3, "trackBarLabel3");
        trackBarLabel3.Value = 2;
        this._powerTrackBar.Properties.Labels.AddRange(new DevExpress.XtraEditors.Repository.TrackBarLabel[] {
            trackBarLabel1,
            trackBarLabel2,
            trackBarLabel3});
        this._powerTrackBar.Properties.LargeChange = 1;
        this._powerTrackBar.Properties.Maximum = 2;
        this._powerTrackBar.Properties.ShowLabels = true;
        this._powerTrackBar.EditValueChanged += OnPowerTrackBarEditValueChanged;

        // 
        // _lblDescription
        // 
        resources.ApplyResources(this._lblDescription, "_lblDescription");
        this._lblDescription.Name = "_lblDescription";
        // 
        // m_lblPalette
        // 
        resources.ApplyResources(this.m_lblPalette, "m_lblPalette");
        this.m_lblPalette.Name = "m_lblPalette";
        // 
        // PerformanceSettingsPane
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.m_pnlContent);
        this.GroupName = "PerformanceSettingsPane";
        this.IsRoot = true;
        this.Name = "PerformanceSettingsPane";
        this.m_pnlContent.ResumeLayout(false);
        this.m_pnlContent.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this._plotDataDisplayLimitsPanel)).EndInit();
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this._maxPlotDynamicDataItemsSpinEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._maxSpeedCurveDataItemsSpinEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_gbxApplicationAppearance)).EndInit();
        this.m_tlpMainLayout.ResumeLayout(false);
        this.m_tlpMainLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this._powerTrackBar.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._powerTrackBar)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion
}

/*
 * Windows Forms control, built on DevExpress, that gathers Excel export settings: two option
 * checkboxes, a timestamp time-zone radio group, and a plot-data versus all-data choice with two
 * links that open dialogs for the time range and for data entity selection. Settings go in and out
 * as an ExcelExportConfiguration through ExportConfiguration. Its getter combines the control
 * states with three fields that only the setter and the dialogs change. Most accessors go through
 * InvokeIfRequired so that callers on other threads reach the controls on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot {

  public class ExportExcelOptionsPanel : XtraUserControl {
    /// <summary>
    /// Kept apart from the group box's Visible so the getter returns the value that was set,
    /// whatever the box's current visibility.
    /// </summary>
    private bool _exportAllDataSupported;
    /// <summary>
    /// These three fields are never shown in a control; they only pass between ExportConfiguration
    /// and the two dialogs.
    /// </summary>
    private ExportTimeRangeOptions _timeRangeOptions;
    private IConfigurationRootNode _configurationRootNode;
    private IEnumerable<ILantariaDataEntityIdentifier> _dataEntityIdentifiers;

    private System.ComponentModel.IContainer components;
    private GroupBox m_groupBoxOptions;
    private TableLayoutPanel m_tableLayoutPanel;
    private RadioButton m_radioButtonUtc;
    private CheckBox m_checkBoxInterpolateData;
    private CheckBox m_checkBoxCreateCharts;
    private RadioButton m_radioButtonLocalComputerTime;
    private RadioButton m_radioButtonSiteTime;
    private TableLayoutPanel m_tableLayoutPanelMain;
    private GroupBox m_groupBoxTimestamps;
    private TableLayoutPanel m_tableLayoutPanelTimestamps;
    private GroupBox m_groupBoxData;
    private TableLayoutPanel m_tableLayoutPanelData;
    private HyperlinkLabelControl m_hyperlinkLabelControlData;
    private RadioButton m_radioButtonAllData;
    private RadioButton m_radioButtonPlotData;
    private HyperlinkLabelControl m_hyperlinkLabelControlTimeRange;

    public event EventHandler<ch.AlraBex.Lantaria.EventArgs<bool>> DataInterpolationEnabledChanged;

    public event EventHandler DataSelectionChanged;

    public bool IsDataInterpolationEnabled {
      get {
        bool res = false;
        // The lambda writes into the captured local, which the getter then returns.
        this.InvokeIfRequired(() => res = this.m_checkBoxInterpolateData.Checked);
        return res;
      }
      set { this.InvokeIfRequired(() => this.m_checkBoxInterpolateData.Checked = value); }
    }

    public bool IsCreateChartsEnabled {
      get {
        bool res = false;
        this.InvokeIfRequired(() => res = this.m_checkBoxCreateCharts.Checked);
        return res;
      }
      set { this.InvokeIfRequired(() => this.m_checkBoxCreateCharts.Checked = value); }
    }

    public TimestampTimeZone TimestampTimeZone {
      get {
        // SiteTime is the result if none of the three radio buttons is checked.
        TimestampTimeZone res = TimestampTimeZone.SiteTime;
        this.InvokeIfRequired(
          () => {
            if (this.m_radioButtonLocalComputerTime.Checked) {
              res = TimestampTimeZone.LocalComputerTime;
            } else if (this.m_radioButtonSiteTime.Checked) {
              res = TimestampTimeZone.SiteTime;
            } else if (this.m_radioButtonUtc.Checked) {
              res = TimestampTimeZone.UtcTime;
            }
          }
        );
        return res;
      }
      set {
        this.InvokeIfRequired(
          () => {
            switch (value) {
              case TimestampTimeZone.LocalComputerTime:
                this.m_radioButtonLocalComputerTime.Checked = true;
                break;
              case TimestampTimeZone.SiteTime:
                this.m_radioButtonSiteTime.Checked = true;
                break;
              case TimestampTimeZone.UtcTime:
                this.m_radioButtonUtc.Checked = true;
                break;
              default:
                // Any other enum value throws from inside the InvokeIfRequired lambda.
                throw new NotSupportedException($"Invalid TimestampTimeZone with value {value}");
            }
          }
        );
      }
    }

    public bool ExportAllDataSupported {
      get => _exportAllDataSupported;
      set {
        _exportAllDataSupported = value;
        // Hiding this group box hides the plot/all choice together with both dialog links.
        this.InvokeIfRequired(() => this.m_groupBoxData.Visible = _exportAllDataSupported);
      }
    }

    public bool ExportAllData {
      // Unlike the other getters, this one reads the control directly without InvokeIfRequired.
      get => this.m_radioButtonAllData.Checked;
      set {
        this.InvokeIfRequired(
          () => {
            // The two radio buttons share a container and so exclude each other; checking one
            // clears the other and raises DataSelectionChanged through their CheckedChanged
            // handler.
            if (value) {
              this.m_radioButtonAllData.Checked = true;
            } else {
              this.m_radioButtonPlotData.Checked = true;
            }
          }
        );
      }
    }

    /// <summary>
    /// A new object is built on every read; the three stored fields are handed out as they are
    /// held.
    /// </summary>
    public ExcelExportConfiguration ExportConfiguration {
      get =>
        new ExcelExportConfiguration {
          IsDataInterpolationEnabled = this.IsDataInterpolationEnabled,
          IsCreateChartsEnabled = this.IsCreateChartsEnabled,
          TimestampTimeZone = this.TimestampTimeZone,
          ExportAllDataSupported = this.ExportAllDataSupported,
          ExportAllData = this.ExportAllData,
          TimeRangeOptions = _timeRangeOptions,
          ConfigurationRootNode = _configurationRootNode,
          DataEntityIdentifiers = _dataEntityIdentifiers
        };

      set {
        if (value == null) {
          throw new ArgumentNullException(nameof(value));
        }

        this.IsDataInterpolationEnabled = value.IsDataInterpolationEnabled;
        this.IsCreateChartsEnabled = value.IsCreateChartsEnabled;
        // The zone comes from TimestampTimeZoneReferenceManager.Instance, not from
        // value.TimestampTimeZone, so writing back a configuration read earlier does not restore
        // the zone it carried.
        this.TimestampTimeZone = TimestampTimeZoneReferenceManager.Instance.TimestampTimeZone;
        this.ExportAllDataSupported = value.ExportAllDataSupported;
        // Setting this can raise DataSelectionChanged before the three fields below are assigned,
        // so handlers of that event still see the previous data selection.
        this.ExportAllData = value.ExportAllData;
        _timeRangeOptions = value.TimeRangeOptions;
        _configurationRootNode = value.ConfigurationRootNode;
        _dataEntityIdentifiers = value.DataEntityIdentifiers;
      }
    }

    /// <summary>
    /// Write-only. When CanInterpolate is false, the whole options group is hidden, including the
    /// create-charts box.
    /// </summary>
    public PlotExportProperties ExportProperties {
      set {
        this.InvokeIfRequired(
          () => {
            this.m_checkBoxInterpolateData.Visible = value.CanInterpolate;
            this.m_groupBoxOptions.Visible = value.CanInterpolate;
          }
        );
      }
    }

    public ExportExcelOptionsPanel() {
      this.InitializeComponent();
    }

    /// <summary>
    /// The time range and data selection links apply only to exporting all data, so they are
    /// enabled just while that button is checked.
    /// </summary>
    private void SetControlStates() {
      this.m_hyperlinkLabelControlTimeRange.Enabled = m_radioButtonAllData.Checked;
      this.m_hyperlinkLabelControlData.Enabled = m_radioButtonAllData.Checked;
    }

    private void OnCheckBoxInterpolateDataCheckedChanged(object sender, EventArgs e) {
      // This runs for programmatic changes through IsDataInterpolationEnabled or
      // ExportConfiguration as well as for user clicks.
      this.DataInterpolationEnabledChanged?.Invoke(this, new ch.AlraBex.Lantaria.EventArgs<bool>(this.m_checkBoxInterpolateData.Checked));
    }

    private void OnTimeRangeLinkClick(object sender, EventArgs e) {
      using (var dialog = new ExportTimeRangeOptionDialog()) {
        // The dialog starts from the current options. On cancel the previous value stays, and no
        // event is raised either way.
        dialog.TimeRangeOptions = _timeRangeOptions;
        if (dialog.ShowDialog(this) == DialogResult.OK) {
          _timeRangeOptions = dialog.TimeRangeOptions;
        }
      }
    }

    private void OnDataSelectionLinkClick(object sender, EventArgs e) {
      // Only nodes that are IDataEntity pass the filter; the array lists the four node types
      // handed to the dialog.
      using (var dialog = new ExportDataSelectionDialog(
               node => node is IDataEntity,
               new[] { ConfigurationNodeTypeProvider.Section,
               ConfigurationNodeTypeProvider.Alarm,
               ConfigurationNodeTypeProvider.OrbitDataEntity,
               ConfigurationNodeTypeProvider.AcquisitionMode })
             ) {
        dialog.ConfigurationRootNode = _configurationRootNode;
        dialog.SelectedDataEntityIdentifiers = _dataEntityIdentifiers;

        // The stored selection and the event change only on OK.
        if (dialog.ShowDialog(this) == DialogResult.OK) {
          _dataEntityIdentifiers = dialog.SelectedDataEntityIdentifiers;
          this.DataSelectionChanged?.Invoke(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Both data radio buttons use this handler, so one switch runs it twice, once for the
    /// unchecked button and once for the checked one.
    /// </summary>
    private void OnDataResolutionRadioButtonCheckedChanged(object sender, EventArgs e) {
      this.SetControlStates();
      this.DataSelectionChanged?.Invoke(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing) {
      // The container is released only on explicit disposal; the base call runs in both cases.
      if (disposing && this.components != null) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Main table rows 0 to 2 stack the options, timestamps and data group boxes. Local computer
    /// time starts checked and the create-charts box starts hidden.
    /// </summary>
    private void InitializeComponent() {
      this.m_groupBoxOptions = new GroupBox();
      this.m_tableLayoutPanel = new TableLayoutPanel();
      this.m_checkBoxInterpolateData = new CheckBox();
      this.m_checkBoxCreateCharts = new CheckBox();
      this.m_radioButtonLocalComputerTime = new RadioButton();
      this.m_radioButtonSiteTime = new RadioButton();
      this.m_radioButtonUtc = new RadioButton();
      this.m_tableLayoutPanelMain = new TableLayoutPanel();
      this.m_groupBoxTimestamps = new GroupBox();
      this.m_tableLayoutPanelTimestamps = new TableLayoutPanel();
      this.m_groupBoxData = new GroupBox();
      this.m_tableLayoutPanelData = new TableLayoutPanel();
      this.m_hyperlinkLabelControlData = new HyperlinkLabelControl();
      this.m_radioButtonAllData = new RadioButton();
      this.m_radioButtonPlotData = new RadioButton();
      this.m_hyperlinkLabelControlTimeRange = new HyperlinkLabelControl();
      this.m_groupBoxOptions.SuspendLayout();
      this.m_tableLayoutPanel.SuspendLayout();
      this.m_tableLayoutPanelMain.SuspendLayout();
      this.m_groupBoxTimestamps.SuspendLayout();
      this.m_tableLayoutPanelTimestamps.SuspendLayout();
      this.m_groupBoxData.SuspendLayout();
      this.m_tableLayoutPanelData.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_groupBoxOptions
      // 
      this.m_groupBoxOptions.AutoSize = true;
      this.m_groupBoxOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.m_groupBoxOptions.Controls.Add(this.m_tableLayoutPanel);
      this.m_groupBoxOptions.Dock = DockStyle.Fill;
      this.m_groupBoxOptions.Location = new System.Drawing.Point(0, 0);
      this.m_groupBoxOptions.Margin = new Padding(0, 0, 0, 10);
      this.m_groupBoxOptions.Name = "";
      this.m_groupBoxOptions.Padding = new Padding(9, 3, 9, 10);
      this.m_groupBoxOptions.Size = new System.Drawing.Size(194, 82);
      this.m_groupBoxOptions.TabIndex = 0;
      this.m_groupBoxOptions.TabStop = false;
      this.m_groupBoxOptions.Text = "";
      // 
      // m_tableLayoutPanel
      // 
      this.m_tableLayoutPanel.AutoSize = true;
      this.m_tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.m_tableLayoutPanel.ColumnCount = 1;
      this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.m_tableLayoutPanel.Controls.Add(this.m_checkBoxInterpolateData, 0, 0);
      this.m_tableLayoutPanel.Controls.Add(this.m_checkBoxCreateCharts, 0, 1);
      this.m_tableLayoutPanel.Dock = DockStyle.Fill;
      this.m_tableLayoutPanel.Location = new System.Drawing.Point(9, 17);
      this.m_tableLayoutPanel.Margin = new Padding(0);
      this.m_tableLayoutPanel.Name = "";
      this.m_tableLayoutPanel.RowCount = 2;
      this.m_tableLayoutPanel.RowStyles.Add(new RowStyle());
      this.m_tableLayoutPanel.RowStyles.Add(new RowStyle());
      this.m_tableLayoutPanel.Size = new System.Drawing.Size(176, 55);
      this.m_tableLayoutPanel.TabIndex = 1;
      // 
      // m_checkBoxInterpolateData
      // 
      this.m_checkBoxInterpolateData.AutoSize = true;
      this.m_checkBoxInterpolateData.Location = new System.Drawing.Point(7, 7);
      this.m_checkBoxInterpolateData.Margin = new Padding(7);
      this.m_checkBoxInterpolateData.Name = "";
      this.m_checkBoxInterpolateData.Size = new System.Drawing.Size(105, 17);
      this.m_checkBoxInterpolateData.TabIndex = 0;
      this.m_checkBoxInterpolateData.Text = "";
      this.m_checkBoxInterpolateData.UseVisualStyleBackColor = true;
      this.m_checkBoxInterpolateData.CheckedChanged += new EventHandler(this.OnCheckBoxInterpolateDataCheckedChanged);
      // 
      // m_checkBoxCreateCharts
      // 
      this.m_checkBoxCreateCharts.AutoSize = true;
      this.m_checkBoxCreateCharts.Location = new System.Drawing.Point(7, 31);
      this.m_checkBoxCreateCharts.Margin = new Padding(7, 0, 7, 7);
      this.m_checkBoxCreateCharts.Name = "";
      this.m_checkBoxCreateCharts.Size = new System.Drawing.Size(92, 17);
      this.m_checkBoxCreateCharts.TabIndex = 2;
      this.m_checkBoxCreateCharts.Text = "";
      this.m_checkBoxCreateCharts.UseVisualStyleBackColor = true;
      this.m_checkBoxCreateCharts.Visible = false;
      // 
      // m_radioButtonLocalComputerTime
      // 
      this.m_radioButtonLocalComputerTime.AutoSize = true;
      this.m_radioButtonLocalComputerTime.Checked = true;
      this.m_radioButtonLocalComputerTime.Location = new System.Drawing.Point(7, 48);
      this.m_radioButtonLocalComputerTime.Margin = new Padding(7, 0, 7, 7);
      this.m_radioButtonLocalComputerTime.Name = "";
      this.m_radioButtonLocalComputerTime.Size = new System.Drawing.Size(120, 17);
      this.m_radioButtonLocalComputerTime.TabIndex = 3;
      this.m_radioButtonLocalComputerTime.TabStop = true;
      this.m_radioButtonLocalComputerTime.Text = "";
      this.m_radioButtonLocalComputerTime.UseVisualStyleBackColor = true;
      // 
      // m_radioButtonSiteTime
      // 
      this.m_radioButtonSiteTime.AutoSize = true;
      this.m_radioButtonSiteTime.Location = new System.Drawing.Point(7, 0);
      this.m_radioButtonSiteTime.Margin = new Padding(7, 0, 7, 7);
      this.m_radioButtonSiteTime.Name = "";
      this.m_radioButtonSiteTime.Size = new System.Drawing.Size(66, 17);
      this.m_radioButtonSiteTime.TabIndex = 5;
      this.m_radioButtonSiteTime.TabStop = true;
      this.m_radioButtonSiteTime.Text = "";
      this.m_radioButtonSiteTime.UseVisualStyleBackColor = true;
      // 
      // m_radioButtonUtc
      // 
      this.m_radioButtonUtc.AutoSize = true;
      this.m_radioButtonUtc.Location = new System.Drawing.Point(7, 24);
      this.m_radioButtonUtc.Margin = new Padding(7, 0, 7, 7);
      this.m_radioButtonUtc.Name = "";
      this.m_radioButtonUtc.Size = new System.Drawing.Size(45, 17);
      this.m_radioButtonUtc.TabIndex = 4;
      this.m_radioButtonUtc.TabStop = true;
      this.m_radioButtonUtc.Text = "";
      this.m_radioButtonUtc.UseVisualStyleBackColor = true;
      // 
      // m_tableLayoutPanelMain
      // 
      this.m_tableLayoutPanelMain.AutoSize = true;
      this.m_tableLayoutPanelMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.m_tableLayoutPanelMain.ColumnCount = 1;
      this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.m_tableLayoutPanelMain.Controls.Add(this.m_groupBoxData, 0, 2);
      this.m_tableLayoutPanelMain.Controls.Add(this.m_groupBoxOptions, 0, 0);
      this.m_tableLayoutPanelMain.Controls.Add(this.m_groupBoxTimestamps, 0, 1);
      this.m_tableLayoutPanelMain.Dock = DockStyle.Top;
      this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
      this.m_tableLayoutPanelMain.Name = "";
      this.m_tableLayoutPanelMain.RowCount = 4;
      this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
      this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
      this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
      this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(194, 300);
      this.m_tableLayoutPanelMain.TabIndex = 1;
      // 
      // m_groupBoxTimestamps
      // 
      this.m_groupBoxTimestamps.AutoSize = true;
      this.m_groupBoxTimestamps.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.m_groupBoxTimestamps.Controls.Add(this.m_tableLayoutPanelTimestamps);
      this.m_groupBoxTimestamps.Dock = DockStyle.Fill;
      this.m_groupBoxTimestamps.Location = new System.Drawing.Point(0, 92);
      this.m_groupBoxTimestamps.Margin = new Padding(0);
      this.m_groupBoxTimestamps.Name = "";
      this.m_groupBoxTimestamps.Size = new System.Drawing.Size(194, 92);
      this.m_groupBoxTimestamps.TabIndex = 1;
      this.m_groupBoxTimestamps.TabStop = false;
      this.m_groupBoxTimestamps.Text = "";
      // 
      // m_tableLayoutPanelTimestamps
      // 
      this.m_tableLayoutPanelTimestamps.AutoSize = true;
      this.m_tableLayoutPanelTimestamps.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.m_tableLayoutPanelTimestamps.ColumnCount = 1;
      this.m_tableLayoutPanelTimestamps.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.m_tableLayoutPanelTimestamps.Controls.Add(this.m_radioButtonSiteTime, 0, 0);
      this.m_tableLayoutPanelTimestamps.Controls.Add(this.m_radioButtonUtc, 0, 1);
      this.m_tableLayoutPanelTimestamps.Controls.Add(this.m_radioButtonLocalComputerTime, 0, 2);
      this.m_tableLayoutPanelTimestamps.Dock = DockStyle.Fill;
      this.m_tableLayoutPanelTimestamps.Location = new System.Drawing.Point(3, 17);
      this.m_tableLayoutPanelTimestamps.Name = "";
      this.m_tableLayoutPanelTimestamps.RowCount = 3;
      this.m_tableLayoutPanelTimestamps.RowStyles.Add(new RowStyle());
      this.m_tableLayoutPanelTimestamps.RowStyles.Add(new RowStyle());
      this.m_tableLayoutPanelTimestamps.RowStyles.Add(new RowStyle());
      this.m_tableLayoutPanelTimestamps.Size = new System.Drawing.Size(188, 72);
      this.m_tableLayoutPanelTimestamps.TabIndex = 0;
      // 
      // m_groupBoxData
      // 
      this.m_groupBoxData.AutoSize = true;
      this.m_groupBoxData.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.m_groupBoxData.Controls.Add(this.m_tableLayoutPanelData);
      this.m_groupBoxData.Dock = DockStyle.Fill;
      this.m_groupBoxData.Location = new System.Drawing.Point(0, 184);
      this.m_groupBoxData.Margin = new Padding(0);
      this.m_groupBoxData.Name = "";
      this.m_groupBoxData.Size = new System.Drawing.Size(194, 116);
      this.m_groupBoxData.TabIndex = 4;
      this.m_groupBoxData.TabStop = false;
      this.m_groupBoxData.Text = "";
      // 
      // m_tableLayoutPanelData
      // 
      this.m_tableLayoutPanelData.AutoSize = true;
      this.m_tableLayoutPanelData.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.m_tableLayoutPanelData.ColumnCount = 2;
      this.m_tableLayoutPanelData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.m_tableLayoutPanelData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.m_tableLayoutPanelData.Controls.Add(this.m_hyperlinkLabelControlData, 1, 3);
      this.m_tableLayoutPanelData.Controls.Add(this.m_radioButtonAllData, 0, 1);
      this.m_tableLayoutPanelData.Controls.Add(this.m_radioButtonPlotData, 0, 0);
      this.m_tableLayoutPanelData.Controls.Add(this.m_hyperlinkLabelControlTimeRange, 1, 2);
      this.m_tableLayoutPanelData.Dock = DockStyle.Fill;
      this.m_tableLayoutPanelData.Location = new System.Drawing.Point(3, 17);
      this.m_tableLayoutPanelData.Name = "";
      this.m_tableLayoutPanelData.RowCount = 4;
      this.m_tableLayoutPanelData.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
      this.m_tableLayoutPanelData.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
      this.m_tableLayoutPanelData.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
      this.m_tableLayoutPanelData.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
      this.m_tableLayoutPanelData.Size = new System.Drawing.Size(188, 96);
      this.m_tableLayoutPanelData.TabIndex = 0;
      // 
      // m_hyperlinkLabelControlData
      // 
      this.m_hyperlinkLabelControlData.Cursor = Cursors.Hand;
      this.m_hyperlinkLabelControlData.Location = new System.Drawing.Point(23, 75);
      this.m_hyperlinkLabelControlData.Name = "";
      this.m_hyperlinkLabelControlData.Size = new System.Drawing.Size(107, 13);
      this.m_hyperlinkLabelControlData.TabIndex = 10;
      this.m_hyperlinkLabelControlData.Text = "";
      this.m_hyperlinkLabelControlData.Click += new EventHandler(this.OnDataSelectionLinkClick);
      // 
      // m_radioButtonAllData
      // 
      this.m_radioButtonAllData.AutoSize = true;
      this.m_tableLayoutPanelData.SetColumnSpan(this.m_radioButtonAllData, 2);
      this.m_radioButtonAllData.Location = new System.Drawing.Point(7, 24);
      this.m_radioButtonAllData.Margin = new Padding(7, 0, 7, 7);
      this.m_radioButtonAllData.Name = "";
      this.m_radioButtonAllData.Size = new System.Drawing.Size(69, 17);
      this.m_radioButtonAllData.TabIndex = 8;
      this.m_radioButtonAllData.TabStop = true;
      this.m_radioButtonAllData.Text = "";
      this.m_radioButtonAllData.UseVisualStyleBackColor = true;
      this.m_radioButtonAllData.CheckedChanged += new EventHandler(this.OnDataResolutionRadioButtonCheckedChanged);
      // 
      // m_radioButtonPlotData
      // 
      this.m_radioButtonPlotData.AutoSize = true;
      this.m_tableLayoutPanelData.SetColumnSpan(this.m_radioButtonPlotData, 2);
      this.m_radioButtonPlotData.Location = new System.Drawing.Point(7, 0);
      this.m_radioButtonPlotData.Margin = new Padding(7, 0, 7, 7);
      this.m_radioButtonPlotData.Name = "";
      this.m_radioButtonPlotData.Size = new System.Drawing.Size(156, 17);
      this.m_radioButtonPlotData.TabIndex = 7;
      this.m_radioButtonPlotData.TabStop = true;
      this.m_radioButtonPlotData.Text = "";
      this.m_radioButtonPlotData.UseVisualStyleBackColor = true;
      this.m_radioButtonPlotData.CheckedChanged += new EventHandler(this.OnDataResolutionRadioButtonCheckedChanged);
      // 
      // m_hyperlinkLabelControlTimeRange
      // 
      this.m_hyperlinkLabelControlTimeRange.Cursor = Cursors.Hand;
      this.m_hyperlinkLabelControlTimeRange.Location = new System.Drawing.Point(23, 51);
      this.m_hyperlinkLabelControlTimeRange.Name = "";
      this.m_hyperlinkLabelControlTimeRange.Size = new System.Drawing.Size(72, 13);
      this.m_hyperlinkLabelControlTimeRange.TabIndex = 9;
      this.m_hyperlinkLabelControlTimeRange.Text = "";
      this.m_hyperlinkLabelControlTimeRange.Click += new EventHandler(this.OnTimeRangeLinkClick);
      // 
      // ExportExcelOptionsPanel
      // 
      this.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.Appearance.Options.UseBackColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoSize = true;
      this.Controls.Add(this.m_tableLayoutPanelMain);
      this.Margin = new Padding(0);
      this.Name = "";
      this.Size = new System.Drawing.Size(194, 406);
      this.m_groupBoxOptions.ResumeLayout(false);
      this.m_groupBoxOptions.PerformLayout();
      this.m_tableLayoutPanel.ResumeLayout(false);
      this.m_tableLayoutPanel.PerformLayout();
      this.m_tableLayoutPanelMain.ResumeLayout(false);
      this.m_tableLayoutPanelMain.PerformLayout();
      this.m_groupBoxTimestamps.ResumeLayout(false);
      this.m_groupBoxTimestamps.PerformLayout();
      this.m_tableLayoutPanelTimestamps.ResumeLayout(false);
      this.m_tableLayoutPanelTimestamps.PerformLayout();
      this.m_groupBoxData.ResumeLayout(false);
      this.m_groupBoxData.PerformLayout();
      this.m_tableLayoutPanelData.ResumeLayout(false);
      this.m_tableLayoutPanelData.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}

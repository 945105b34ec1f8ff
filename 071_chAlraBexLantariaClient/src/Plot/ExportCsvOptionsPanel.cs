/*
 * A user control that collects CSV export settings (column separator, timestamp zone,
 * interpolation, and plot data versus all data) and hands them out as one CsvExportConfiguration.
 * Each property reads or writes its controls through InvokeIfRequired, and the result is captured
 * into a local before it is returned. The time range, configuration root and selected data entity
 * identifiers are kept in fields. They are passed into and read back from the two dialogs opened
 * by the hyperlinks. Event handlers keep the custom separator box enabled and validated only while
 * "Custom" is selected, and raise DataSelectionChanged or DataInterpolationEnabledChanged for
 * listeners.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.TimeDisplay;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot;
using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

public class ExportCsvOptionsPanel : XtraUserControl
{
  #region Public characteristics

  /// <summary>
  /// Resolves the separator from the combo box. A non-Custom item maps through GetChar. Custom uses
  /// the text box only when it holds exactly one character.
  /// </summary>
  public char CsvSeparator
  {
    get
    {
      // Fallback result. For example, Custom with an empty box or with "ab" leaves this at '\t'.
      var res = '\t';

      this.InvokeIfRequired(
        delegate
        {
          var selectedItem = (CsvSeparatorCharComboboxItem)this.m_comboBoxSepatator.SelectedItem;
          if (selectedItem.CsvSeparatorChar == CsvSeparatorChar.Custom)
          {
            var customText = m_textEditCustomSeparator.Text;
            if (customText.Length == 1)
            {
              res = customText[0];

              // This return leaves only the anonymous delegate; the value reaches the caller
              // through res.
              return;
            }
          }
          else
          {
            var sepatatorChar = selectedItem.CsvSeparatorChar.GetChar();
            if (sepatatorChar != null)
            {
              res = sepatatorChar.Value;

              return;
            }

            // Reached only when GetChar yields null for an item other than Custom.
            throw new NotSupportedException($"Separator '{selectedItem}' is not supported.");
          }
        }
      );

      return res;
    }
    set
    {
      this.InvokeIfRequired(
        delegate
        {
          // The old custom text is cleared first, so a previous custom character cannot survive a
          // switch to a predefined separator.
          m_textEditCustomSeparator.Text = string.Empty;

          switch (value)
          {
            case ';':
              // A new item is assigned, so the selection depends on the item type's equality
              // matching an entry already in Items.
              m_comboBoxSepatator.SelectedItem = new CsvSeparatorCharComboboxItem(CsvSeparatorChar.Semicolon);
              break;
            case ',':
              m_comboBoxSepatator.SelectedItem = new CsvSeparatorCharComboboxItem(CsvSeparatorChar.Comma);
              break;
            case '.':
              m_comboBoxSepatator.SelectedItem = new CsvSeparatorCharComboboxItem(CsvSeparatorChar.Point);
              break;
            case '\t':
              m_comboBoxSepatator.SelectedItem = new CsvSeparatorCharComboboxItem(CsvSeparatorChar.Tab);
              break;
            default:
              m_comboBoxSepatator.SelectedItem = new CsvSeparatorCharComboboxItem(CsvSeparatorChar.Custom);
              // The text is set after Custom is selected. The selection handler only clears the
              // box for non-Custom items, so this value stays.
              m_textEditCustomSeparator.Text = value.ToString(CultureInfo.InvariantCulture);
              break;
          }
        }
      );
    }
  }

  public bool IsDataInterpolationEnabled
  {
    get
    {
      var res = true;

      // The lambda writes the captured local, which is then returned on the calling thread.
      this.InvokeIfRequired(() => res = m_checkBoxInterpolateData.Checked);

      return res;
    }
    set { this.InvokeIfRequired(() => m_checkBoxInterpolateData.Checked = value); }
  }

  public TimestampTimeZone TimestampTimeZone
  {
    get
    {
      // Returned when none of the three radio buttons is checked.
      var res = TimestampTimeZone.SiteTime;

      this.InvokeIfRequired(
        delegate
        {
          if (m_radioButtonLocalComputerTime.Checked)
          {
            res = TimestampTimeZone.LocalComputerTime;
          }
          else if (m_radioButtonSiteTime.Checked)
          {
            res = TimestampTimeZone.SiteTime;
          }
          else if (m_radioButtonUtc.Checked)
          {
            res = TimestampTimeZone.UtcTime;
          }
        }
      );

      return res;
    }
    set
    {
      this.InvokeIfRequired(
        delegate
        {
          switch (value)
          {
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
              // Any enum value other than the three handled ones is rejected.
              throw new NotSupportedException($"Unsupported timestamp time zone: {value}");
          }
        }
      );
    }
  }

  public bool ExportAllDataSupported
  {
    get => _exportAllDataSupported;
    set
    {
      // The flag is kept in a field because the group box's Visible reads false whenever a parent
      // is hidden, so it cannot serve as the stored value.
      _exportAllDataSupported = value;
      this.InvokeIfRequired(() => m_groupBoxData.Visible = _exportAllDataSupported);
    }
  }

  public bool ExportAllData
  {
    get => m_radioButtonAllData.Checked;
    set
    {
      this.InvokeIfRequired(
        delegate
        {
          if (value)
          {
            m_radioButtonAllData.Checked = true;
          }
          else
          {
            m_radioButtonPlotData.Checked = true;
          }
        }
      );
    }
  }

  public CsvExportConfiguration CsvExportConfiguration
  {
    // Builds a new object on every read from the current control state plus the three stored
    // fields.
    get => new()
    {
      CsvSeparator = CsvSeparator,
      IsDataInterpolationEnabled = IsDataInterpolationEnabled,
      TimestampTimeZone = TimestampTimeZone,
      ExportAllDataSupported = ExportAllDataSupported,
      ExportAllData = ExportAllData,
      TimeRangeOptions = _timeRangeOptions,
      ConfigurationRootNode = _configurationRootNode,
      DataEntityIdentifiers = _dataEntityIdentifiers
    };

    set
    {
      if (value == null)
      {
        throw new ArgumentNullException(nameof(value));
      }

      CsvSeparator = value.CsvSeparator;
      IsDataInterpolationEnabled = value.IsDataInterpolationEnabled;
      // The time zone comes from TimestampTimeZoneReferenceManager.Instance;
      // value.TimestampTimeZone is not read here.
      TimestampTimeZone = TimestampTimeZoneReferenceManager.Instance.TimestampTimeZone;
      ExportAllDataSupported = value.ExportAllDataSupported;
      ExportAllData = value.ExportAllData;
      // These three values are only stored. They seed the dialogs opened from the links and are
      // returned by the getter.
      _timeRangeOptions = value.TimeRangeOptions;
      _configurationRootNode = value.ConfigurationRootNode;
      _dataEntityIdentifiers = value.DataEntityIdentifiers;
    }
  }

  public PlotExportProperties ExportProperties
  {
    set
    {
      this.InvokeIfRequired(
        delegate
        {
          // Only hides the controls; the checkbox keeps its Checked value, and
          // IsDataInterpolationEnabled still reports it.
          m_checkBoxInterpolateData.Visible = value.CanInterpolate;
          m_groupBoxOptions.Visible = value.CanInterpolate;
        }
      );
    }
  }

  #endregion

  #region .Ctor

  public ExportCsvOptionsPanel()
  {
    InitializeComponent();

    // Convert.ToChar on a string throws unless the string has exactly one character. Any separator
    // equal to the culture's decimal separator is left out, so with a "," culture Comma is never
    // offered.
    var numberDecimalSeparator = Convert.ToChar(LantariaCultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
    foreach (CsvSeparatorChar separatorChar in Enum.GetValues(typeof(CsvSeparatorChar)))
    {
      if (numberDecimalSeparator == separatorChar.GetChar())
      {
        continue;
      }

      m_comboBoxSepatator.Items.Add(new CsvSeparatorCharComboboxItem(separatorChar));
    }

    // The combo box is Sorted, so index 0 is the first item by display text, not the first enum
    // value.
    if (m_comboBoxSepatator.SelectedItem == null)
    {
      m_comboBoxSepatator.SelectedIndex = 0;
    }

    // Sets the link enabled states from the designer defaults. Neither data radio starts checked,
    // so both links start disabled.
    SetControlStates();
  }

  #endregion

  #region Public methods

  /// <summary>
  /// Returns true and shows the error text when Custom is selected with a blank box. It never
  /// clears ErrorText; the edit and selection handlers do that.
  /// </summary>
  public bool CheckErrors()
  {
    var hasError = false;

    if (m_comboBoxSepatator.SelectedItem != null &&
        Equals(m_comboBoxSepatator.SelectedItem, new CsvSeparatorCharComboboxItem(CsvSeparatorChar.Custom)) &&
        string.IsNullOrWhiteSpace(m_textEditCustomSeparator.Text))
    {
      hasError = true;

      m_textEditCustomSeparator.ErrorText = Resources.ExportToCsvCustomSeparatorError;
    }

    return hasError;
  }

  #endregion

  #region Private methods

  private void SetControlStates()
  {
    m_hyperlinkLabelControlTimeRange.Enabled = m_radioButtonAllData.Checked;
    m_hyperlinkLabelControlData.Enabled = m_radioButtonAllData.Checked;
  }

  #endregion

  #region Event Handling

  /// <summary>
  /// Enables the custom box only for Custom. Leaving Custom wipes its text and error, so no stale
  /// value or message remains.
  /// </summary>
  private void OnComboBoxSeparatorSelectedValueChanged(object sender, EventArgs e)
  {
    var isCustom = m_comboBoxSepatator.SelectedItem != null &&
                   Equals(m_comboBoxSepatator.SelectedItem,
                     new CsvSeparatorCharComboboxItem(CsvSeparatorChar.Custom));
    m_textEditCustomSeparator.Enabled = isCustom;

    if (isCustom == false)
    {
      m_textEditCustomSeparator.Text = string.Empty;
      m_textEditCustomSeparator.ErrorText = string.Empty;
    }
  }

  /// <summary>
  /// Also fires when the CsvSeparator setter selects Custom, which moves focus into the box.
  /// </summary>
  private void OnTextEditCustomSeparatorEnabledChanged(object sender, EventArgs e)
  {
    if (m_textEditCustomSeparator.Enabled)
    {
      m_textEditCustomSeparator.Focus();
    }
  }

  private void OnCheckBoxInterpolateDataCheckedChanged(object sender, EventArgs e)
  {
    DataInterpolationEnabledChanged?.Invoke(this, new EventArgs<bool>(this.m_checkBoxInterpolateData.Checked));
  }

  /// <summary>
  /// Live validation while typing. It sets the same message that CheckErrors uses, or clears it
  /// once a character is entered.
  /// </summary>
  private void OnTextEditCustomSeparatorEditValueChanged(object sender, EventArgs e)
  {
    if ((m_comboBoxSepatator.SelectedItem != null) &&
        Equals(m_comboBoxSepatator.SelectedItem, new CsvSeparatorCharComboboxItem(CsvSeparatorChar.Custom)))
    {
      m_textEditCustomSeparator.ErrorText = string.IsNullOrWhiteSpace(m_textEditCustomSeparator.Text)
        ? Resources.ExportToCsvCustomSeparatorError
        : string.Empty;
    }
  }

  /// <summary>
  /// The dialog's result is adopted only on OK; Cancel keeps the previous time range options.
  /// </summary>
  private void OnTimeRangeLinkClick(object sender, EventArgs e)
  {
    using (var dlg = new ExportTimeRangeOptionDialog { TimeRangeOptions = _timeRangeOptions })
    {
      if (dlg.ShowDialog(this) == DialogResult.OK)
      {
        _timeRangeOptions = dlg.TimeRangeOptions;
      }
    }
  }

  private void OnDataSelectionLinkClick(object sender, EventArgs e)
  {
    // The selection filter accepts only nodes that are IDataEntity.
    bool AllowedDataEntityIdentifierNodes(IConfigurationNode node) => node is IDataEntity;

    using (var dlg = new ExportDataSelectionDialog(AllowedDataEntityIdentifierNodes,
             new ConfigurationNodeType[]
             {
               ConfigurationNodeTypeProvider.Section, ConfigurationNodeTypeProvider.Alarm,
               ConfigurationNodeTypeProvider.OrbitDataEntity, ConfigurationNodeTypeProvider.AcquisitionMode
             }))
    {
      dlg.ConfigurationRootNode = _configurationRootNode;
      dlg.SelectedDataEntityIdentifiers = _dataEntityIdentifiers;

      if (dlg.ShowDialog(this) == DialogResult.OK)
      {
        _dataEntityIdentifiers = dlg.SelectedDataEntityIdentifiers;
        // Listeners are notified only when a new selection is accepted.
        DataSelectionChanged?.Invoke(this, EventArgs.Empty);
      }
    }
  }

  /// <summary>
  /// Both data radio buttons share this handler. One switch raises CheckedChanged on the old and
  /// the new button, so DataSelectionChanged fires twice.
  /// </summary>
  private void OnDataResolutionRadioButtonCheckedChanged(object sender, EventArgs e)
  {
    this.SetControlStates();

    DataSelectionChanged?.Invoke(this, EventArgs.Empty);
  }

  #endregion

  #region Protected methods

  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components?.Dispose();
    }

    base.Dispose(disposing);
  }

  #endregion

  #region Component Designer generated code

  /// <summary>
  /// Designer layout. The custom separator edit uses a RegEx mask "\S", which accepts a single
  /// non-whitespace character, and Local computer time starts checked.
  /// </summary>
  private void InitializeComponent()
  {
    m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
    m_groupBoxSeparator = new System.Windows.Forms.GroupBox();
    m_tableLayoutPanelSeparator = new System.Windows.Forms.TableLayoutPanel();
    m_comboBoxSepatator = new System.Windows.Forms.ComboBox();
    m_textEditCustomSeparator = new DevExpress.XtraEditors.TextEdit();
    m_groupBoxTimestamps = new System.Windows.Forms.GroupBox();
    m_tableLayoutPanelTimestamps = new System.Windows.Forms.TableLayoutPanel();
    m_radioButtonSiteTime = new System.Windows.Forms.RadioButton();
    m_radioButtonLocalComputerTime = new System.Windows.Forms.RadioButton();
    m_radioButtonUtc = new System.Windows.Forms.RadioButton();
    m_groupBoxOptions = new System.Windows.Forms.GroupBox();
    m_checkBoxInterpolateData = new System.Windows.Forms.CheckBox();
    m_groupBoxData = new System.Windows.Forms.GroupBox();
    m_tableLayoutPanelData = new System.Windows.Forms.TableLayoutPanel();
    m_hyperlinkLabelControlData = new DevExpress.XtraEditors.HyperlinkLabelControl();
    m_radioButtonAllData = new System.Windows.Forms.RadioButton();
    m_radioButtonPlotData = new System.Windows.Forms.RadioButton();
    m_hyperlinkLabelControlTimeRange = new DevExpress.XtraEditors.HyperlinkLabelControl();
    m_tableLayoutPanelMain.SuspendLayout();
    m_groupBoxSeparator.SuspendLayout();
    m_tableLayoutPanelSeparator.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)m_textEditCustomSeparator.Properties).BeginInit();
    m_groupBoxTimestamps.SuspendLayout();
    m_tableLayoutPanelTimestamps.SuspendLayout();
    m_groupBoxOptions.SuspendLayout();
    m_groupBoxData.SuspendLayout();
    m_tableLayoutPanelData.SuspendLayout();
    SuspendLayout();
    // 
    // m_tableLayoutPanelMain
    // 
    m_tableLayoutPanelMain.AutoSize = true;
    m_tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    m_tableLayoutPanelMain.ColumnCount = 1;
    m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
    m_tableLayoutPanelMain.Controls.Add(m_groupBoxSeparator, 0, 0);
    m_tableLayoutPanelMain.Controls.Add(m_groupBoxTimestamps, 0, 2);
    m_tableLayoutPanelMain.Controls.Add(m_groupBoxOptions, 0, 1);
    m_tableLayoutPanelMain.Controls.Add(m_groupBoxData, 0, 3);
    m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
    m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
    m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
    m_tableLayoutPanelMain.RowCount = 5;
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
    m_tableLayoutPanelMain.Size = new System.Drawing.Size(229, 442);
    m_tableLayoutPanelMain.TabIndex = 0;
    // 
    // m_groupBoxSeparator
    // 
    m_groupBoxSeparator.AutoSize = true;
    m_groupBoxSeparator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    m_groupBoxSeparator.Controls.Add(m_tableLayoutPanelSeparator);
    m_groupBoxSeparator.Dock = System.Windows.Forms.DockStyle.Fill;
    m_groupBoxSeparator.Location = new System.Drawing.Point(0, 0);
    m_groupBoxSeparator.Margin = new System.Windows.Forms.Padding(0);
    m_groupBoxSeparator.Name = "m_groupBoxSeparator";
    m_groupBoxSeparator.Padding = new System.Windows.Forms.Padding(9, 3, 9, 10);
    m_groupBoxSeparator.Size = new System.Drawing.Size(229, 48);
    m_groupBoxSeparator.TabIndex = 0;
    m_groupBoxSeparator.TabStop = false;
    m_groupBoxSeparator.Text = "Column separator";
    // 
    // m_tableLayoutPanelSeparator
    // 
    m_tableLayoutPanelSeparator.AutoSize = true;
    m_tableLayoutPanelSeparator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    m_tableLayoutPanelSeparator.ColumnCount = 2;
    m_tableLayoutPanelSeparator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
    m_tableLayoutPanelSeparator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
    m_tableLayoutPanelSeparator.Controls.Add(m_comboBoxSepatator, 0, 0);
    m_tableLayoutPanelSeparator.Controls.Add(m_textEditCustomSeparator, 1, 0);
    m_tableLayoutPanelSeparator.Dock = System.Windows.Forms.DockStyle.Fill;
    m_tableLayoutPanelSeparator.Location = new System.Drawing.Point(9, 17);
    m_tableLayoutPanelSeparator.Name = "m_tableLayoutPanelSeparator";
    m_tableLayoutPanelSeparator.RowCount = 1;
    m_tableLayoutPanelSeparator.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
    m_tableLayoutPanelSeparator.Size = new System.Drawing.Size(211, 21);
    m_tableLayoutPanelSeparator.TabIndex = 0;
    // 
    // m_comboBoxSepatator
    // 
    m_comboBoxSepatator.Dock = System.Windows.Forms.DockStyle.Fill;
    m_comboBoxSepatator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    m_comboBoxSepatator.FormattingEnabled = true;
    m_comboBoxSepatator.Location = new System.Drawing.Point(0, 0);
    m_comboBoxSepatator.Margin = new System.Windows.Forms.Padding(0);
    m_comboBoxSepatator.Name = "m_comboBoxSepatator";
    m_comboBoxSepatator.Size = new System.Drawing.Size(171, 21);
    m_comboBoxSepatator.Sorted = true;
    m_comboBoxSepatator.TabIndex = 0;
    m_comboBoxSepatator.SelectedValueChanged += this.OnComboBoxSeparatorSelectedValueChanged;
    // 
    // m_textEditCustomSeparator
    // 
    m_textEditCustomSeparator.CausesValidation = false;
    m_textEditCustomSeparator.Dock = System.Windows.Forms.DockStyle.Fill;
    m_textEditCustomSeparator.Enabled = false;
    m_textEditCustomSeparator.Location = new System.Drawing.Point(178, 0);
    m_textEditCustomSeparator.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
    m_textEditCustomSeparator.Name = "m_textEditCustomSeparator";
    m_textEditCustomSeparator.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
    m_textEditCustomSeparator.Properties.Mask.EditMask = "\\S";
    m_textEditCustomSeparator.Properties.Mask.IgnoreMaskBlank = false;
    m_textEditCustomSeparator.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
    m_textEditCustomSeparator.Properties.Mask.ShowPlaceHolders = false;
    m_textEditCustomSeparator.Size = new System.Drawing.Size(33, 20);
    m_textEditCustomSeparator.TabIndex = 1;
    m_textEditCustomSeparator.EditValueChanged += this.OnTextEditCustomSeparatorEditValueChanged;
    m_textEditCustomSeparator.EnabledChanged += this.OnTextEditCustomSeparatorEnabledChanged;
    // 
    // m_groupBoxTimestamps
    // 
    m_groupBoxTimestamps.AutoSize = true;
    m_groupBoxTimestamps.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    m_groupBoxTimestamps.Controls.Add(m_tableLayoutPanelTimestamps);
    m_groupBoxTimestamps.Dock = System.Windows.Forms.DockStyle.Fill;
    m_groupBoxTimestamps.Location = new System.Drawing.Point(0, 92);
    m_groupBoxTimestamps.Margin = new System.Windows.Forms.Padding(0);
    m_groupBoxTimestamps.Name = "m_groupBoxTimestamps";
    m_groupBoxTimestamps.Size = new System.Drawing.Size(229, 92);
    m_groupBoxTimestamps.TabIndex = 2;
    m_groupBoxTimestamps.TabStop = false;
    m_groupBoxTimestamps.Text = "Timestamps";
    // 
    // m_tableLayoutPanelTimestamps
    // 
    m_tableLayoutPanelTimestamps.AutoSize = true;
    m_tableLayoutPanelTimestamps.ColumnCount = 1;
    m_tableLayoutPanelTimestamps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
    m_tableLayoutPanelTimestamps.Controls.Add(m_radioButtonSiteTime, 0, 0);
    m_tableLayoutPanelTimestamps.Controls.Add(m_radioButtonLocalComputerTime, 0, 2);
    m_tableLayoutPanelTimestamps.Controls.Add(m_radioButtonUtc, 0, 1);
    m_tableLayoutPanelTimestamps.Dock = System.Windows.Forms.DockStyle.Fill;
    m_tableLayoutPanelTimestamps.Location = new System.Drawing.Point(3, 17);
    m_tableLayoutPanelTimestamps.Name = "m_tableLayoutPanelTimestamps";
    m_tableLayoutPanelTimestamps.RowCount = 3;
    m_tableLayoutPanelTimestamps.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
    m_tableLayoutPanelTimestamps.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
    m_tableLayoutPanelTimestamps.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
    m_tableLayoutPanelTimestamps.Size = new System.Drawing.Size(223, 72);
    m_tableLayoutPanelTimestamps.TabIndex = 3;
    // 
    // m_radioButtonSiteTime
    // 
    m_radioButtonSiteTime.AutoSize = true;
    m_radioButtonSiteTime.Location = new System.Drawing.Point(7, 0);
    m_radioButtonSiteTime.Margin = new System.Windows.Forms.Padding(7, 0, 7, 7);
    m_radioButtonSiteTime.Name = "m_radioButtonSiteTime";
    m_radioButtonSiteTime.Size = new System.Drawing.Size(66, 17);
    m_radioButtonSiteTime.TabIndex = 6;
    m_radioButtonSiteTime.TabStop = true;
    m_radioButtonSiteTime.Text = "Site time";
    m_radioButtonSiteTime.UseVisualStyleBackColor = true;
    // 
    // m_radioButtonLocalComputerTime
    // 
    m_radioButtonLocalComputerTime.AutoSize = true;
    m_radioButtonLocalComputerTime.Checked = true;
    m_radioButtonLocalComputerTime.Location = new System.Drawing.Point(7, 48);
    m_radioButtonLocalComputerTime.Margin = new System.Windows.Forms.Padding(7, 0, 7, 7);
    m_radioButtonLocalComputerTime.Name = "m_radioButtonLocalComputerTime";
    m_radioButtonLocalComputerTime.Size = new System.Drawing.Size(120, 17);
    m_radioButtonLocalComputerTime.TabIndex = 4;
    m_radioButtonLocalComputerTime.TabStop = true;
    m_radioButtonLocalComputerTime.Text = "Local computer time";
    m_radioButtonLocalComputerTime.UseVisualStyleBackColor = true;
    // 
    // m_radioButtonUtc
    // 
    m_radioButtonUtc.AutoSize = true;
    m_radioButtonUtc.Location = new System.Drawing.Point(7, 24);
    m_radioButtonUtc.Margin = new System.Windows.Forms.Padding(7, 0, 7, 7);
    m_radioButtonUtc.Name = "m_radioButtonUtc";
    m_radioButtonUtc.Size = new System.Drawing.Size(45, 17);
    m_radioButtonUtc.TabIndex = 5;
    m_radioButtonUtc.TabStop = true;
    m_radioButtonUtc.Text = "UTC";
    m_radioButtonUtc.UseVisualStyleBackColor = true;
    // 
    // m_groupBoxOptions
    // 
    m_groupBoxOptions.AutoSize = true;
    m_groupBoxOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    m_groupBoxOptions.Controls.Add(m_checkBoxInterpolateData);
    m_groupBoxOptions.Dock = System.Windows.Forms.DockStyle.Fill;
    m_groupBoxOptions.Location = new System.Drawing.Point(0, 48);
    m_groupBoxOptions.Margin = new System.Windows.Forms.Padding(0);
    m_groupBoxOptions.Name = "m_groupBoxOptions";
    m_groupBoxOptions.Padding = new System.Windows.Forms.Padding(9, 3, 9, 10);
    m_groupBoxOptions.Size = new System.Drawing.Size(229, 44);
    m_groupBoxOptions.TabIndex = 1;
    m_groupBoxOptions.TabStop = false;
    m_groupBoxOptions.Text = "Options";
    // 
    // m_checkBoxInterpolateData
    // 
    m_checkBoxInterpolateData.AutoSize = true;
    m_checkBoxInterpolateData.Dock = System.Windows.Forms.DockStyle.Fill;
    m_checkBoxInterpolateData.Location = new System.Drawing.Point(9, 17);
    m_checkBoxInterpolateData.Margin = new System.Windows.Forms.Padding(7);
    m_checkBoxInterpolateData.Name = "m_checkBoxInterpolateData";
    m_checkBoxInterpolateData.Size = new System.Drawing.Size(211, 17);
    m_checkBoxInterpolateData.TabIndex = 3;
    m_checkBoxInterpolateData.Text = "Interpolate data for continuous time range";
    m_checkBoxInterpolateData.UseVisualStyleBackColor = true;
    m_checkBoxInterpolateData.CheckedChanged += this.OnCheckBoxInterpolateDataCheckedChanged;
    // 
    // m_groupBoxData
    // 
    m_groupBoxData.AutoSize = true;
    m_groupBoxData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    m_groupBoxData.Controls.Add(m_tableLayoutPanelData);
    m_groupBoxData.Dock = System.Windows.Forms.DockStyle.Fill;
    m_groupBoxData.Location = new System.Drawing.Point(0, 184);
    m_groupBoxData.Margin = new System.Windows.Forms.Padding(0);
    m_groupBoxData.Name = "m_groupBoxData";
    m_groupBoxData.Size = new System.Drawing.Size(229, 116);
    m_groupBoxData.TabIndex = 3;
    m_groupBoxData.TabStop = false;
    m_groupBoxData.Text = "Data";
    // 
    // m_tableLayoutPanelData
    // 
    m_tableLayoutPanelData.AutoSize = true;
    m_tableLayoutPanelData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    m_tableLayoutPanelData.ColumnCount = 2;
    m_tableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
    m_tableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
    m_tableLayoutPanelData.Controls.Add(m_hyperlinkLabelControlData, 1, 3);
    m_tableLayoutPanelData.Controls.Add(m_radioButtonAllData, 0, 1);
    m_tableLayoutPanelData.Controls.Add(m_radioButtonPlotData, 0, 0);
    m_tableLayoutPanelData.Controls.Add(m_hyperlinkLabelControlTimeRange, 1, 2);
    m_tableLayoutPanelData.Dock = System.Windows.Forms.DockStyle.Fill;
    m_tableLayoutPanelData.Location = new System.Drawing.Point(3, 17);
    m_tableLayoutPanelData.Name = "m_tableLayoutPanelData";
    m_tableLayoutPanelData.RowCount = 4;
    m_tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
    m_tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
    m_tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
    m_tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
    m_tableLayoutPanelData.Size = new System.Drawing.Size(223, 96);
    m_tableLayoutPanelData.TabIndex = 0;
    // 
    // m_hyperlinkLabelControlData
    // 
    m_hyperlinkLabelControlData.Cursor = System.Windows.Forms.Cursors.Hand;
    m_hyperlinkLabelControlData.Location = new System.Drawing.Point(23, 75);
    m_hyperlinkLabelControlData.Name = "m_hyperlinkLabelControlData";
    m_hyperlinkLabelControlData.Size = new System.Drawing.Size(107, 13);
    m_hyperlinkLabelControlData.TabIndex = 10;
    m_hyperlinkLabelControlData.Text = "Manage data selection";
    m_hyperlinkLabelControlData.Click += this.OnDataSelectionLinkClick;
    // 
    // m_radioButtonAllData
    // 
    m_radioButtonAllData.AutoSize = true;
    m_tableLayoutPanelData.SetColumnSpan(m_radioButtonAllData, 2);
    m_radioButtonAllData.Location = new System.Drawing.Point(7, 24);
    m_radioButtonAllData.Margin = new System.Windows.Forms.Padding(7, 0, 7, 7);
    m_radioButtonAllData.Name = "m_radioButtonAllData";
    m_radioButtonAllData.Size = new System.Drawing.Size(69, 17);
    m_radioButtonAllData.TabIndex = 8;
    m_radioButtonAllData.TabStop = true;
    m_radioButtonAllData.Text = "All data...";
    m_radioButtonAllData.UseVisualStyleBackColor = true;
    m_radioButtonAllData.CheckedChanged += this.OnDataResolutionRadioButtonCheckedChanged;
    // 
    // m_radioButtonPlotData
    // 
    m_radioButtonPlotData.AutoSize = true;
    m_tableLayoutPanelData.SetColumnSpan(m_radioButtonPlotData, 2);
    m_radioButtonPlotData.Location = new System.Drawing.Point(7, 0);
    m_radioButtonPlotData.Margin = new System.Windows.Forms.Padding(7, 0, 7, 7);
    m_radioButtonPlotData.Name = "m_radioButtonPlotData";
    m_radioButtonPlotData.Size = new System.Drawing.Size(156, 17);
    m_radioButtonPlotData.TabIndex = 7;
    m_radioButtonPlotData.TabStop = true;
    m_radioButtonPlotData.Text = "Data displayed in the Plot";
    m_radioButtonPlotData.UseVisualStyleBackColor = true;
    m_radioButtonPlotData.CheckedChanged += this.OnDataResolutionRadioButtonCheckedChanged;
    // 
    // m_hyperlinkLabelControlTimeRange
    // 
    m_hyperlinkLabelControlTimeRange.Cursor = System.Windows.Forms.Cursors.Hand;
    m_hyperlinkLabelControlTimeRange.Location = new System.Drawing.Point(23, 51);
    m_hyperlinkLabelControlTimeRange.Name = "m_hyperlinkLabelControlTimeRange";
    m_hyperlinkLabelControlTimeRange.Size = new System.Drawing.Size(72, 13);
    m_hyperlinkLabelControlTimeRange.TabIndex = 9;
    m_hyperlinkLabelControlTimeRange.Text = "Choose period";
    m_hyperlinkLabelControlTimeRange.Click += this.OnTimeRangeLinkClick;
    // 
    // ExportCsvOptionsPanel
    // 
    Appearance.BackColor = System.Drawing.Color.Transparent;
    Appearance.Options.UseBackColor = true;
    AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    Controls.Add(m_tableLayoutPanelMain);
    Margin = new System.Windows.Forms.Padding(0);
    Name = "ExportCsvOptionsPanel";
    Size = new System.Drawing.Size(229, 442);
    m_tableLayoutPanelMain.ResumeLayout(false);
    m_tableLayoutPanelMain.PerformLayout();
    m_groupBoxSeparator.ResumeLayout(false);
    m_groupBoxSeparator.PerformLayout();
    m_tableLayoutPanelSeparator.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)m_textEditCustomSeparator.Properties).EndInit();
    m_groupBoxTimestamps.ResumeLayout(false);
    m_groupBoxTimestamps.PerformLayout();
    m_tableLayoutPanelTimestamps.ResumeLayout(false);
    m_tableLayoutPanelTimestamps.PerformLayout();
    m_groupBoxOptions.ResumeLayout(false);
    m_groupBoxOptions.PerformLayout();
    m_groupBoxData.ResumeLayout(false);
    m_groupBoxData.PerformLayout();
    m_tableLayoutPanelData.ResumeLayout(false);
    m_tableLayoutPanelData.PerformLayout();
    ResumeLayout(false);
    PerformLayout();
  }

  #endregion

  /// <summary>
  /// Backs ExportAllDataSupported independently of the group box's visibility.
  /// </summary>
  private bool _exportAllDataSupported;

  private ExportTimeRangeOptions _timeRangeOptions;

  private IConfigurationRootNode _configurationRootNode;

  /// <summary>
  /// Selection from the data selection dialog. It is passed back into that dialog so the previous
  /// choice is shown.
  /// </summary>
  private IEnumerable<ILantariaDataEntityIdentifier> _dataEntityIdentifiers;

  private System.ComponentModel.IContainer components;

  private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;

  private System.Windows.Forms.GroupBox m_groupBoxSeparator;

  private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelSeparator;

  private System.Windows.Forms.ComboBox m_comboBoxSepatator;

  private DevExpress.XtraEditors.TextEdit m_textEditCustomSeparator;

  private System.Windows.Forms.GroupBox m_groupBoxOptions;

  private System.Windows.Forms.RadioButton m_radioButtonLocalComputerTime;

  private System.Windows.Forms.RadioButton m_radioButtonUtc;

  private System.Windows.Forms.RadioButton m_radioButtonSiteTime;

  private System.Windows.Forms.GroupBox m_groupBoxTimestamps;

  private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelTimestamps;

  private System.Windows.Forms.CheckBox m_checkBoxInterpolateData;

  private System.Windows.Forms.GroupBox m_groupBoxData;

  private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelData;

  private System.Windows.Forms.RadioButton m_radioButtonAllData;

  private System.Windows.Forms.RadioButton m_radioButtonPlotData;

  private HyperlinkLabelControl m_hyperlinkLabelControlTimeRange;

  private HyperlinkLabelControl m_hyperlinkLabelControlData;

  /// <summary>
  /// Raised with the checkbox's new Checked value on every change, including programmatic ones
  /// through IsDataInterpolationEnabled.
  /// </summary>
  public event EventHandler<EventArgs<bool>>? DataInterpolationEnabledChanged;

  public event EventHandler? DataSelectionChanged;
}

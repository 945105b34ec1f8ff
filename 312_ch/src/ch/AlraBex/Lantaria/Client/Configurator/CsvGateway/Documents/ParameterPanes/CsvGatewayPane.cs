/*
 * Shows the settings of a CSV gateway in a WinForms parameter pane: name, enabled state, input
 * directory, two file removal flags, separator, time zone, encoding, and the timestamp column and
 * pattern. The constructor builds the controls through InitializeComponent, then sets the help
 * tooltips and fills the three combo boxes. Each combo item holds its real value in its Tag: a
 * TimeZoneInfo, a char or an Encoding. RegisterControls, an override of the base pane, binds each
 * control through ControlsManager to a property name of a gateway configuration type, together
 * with the roles that apply to it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LantariaAccessRightsDefinitions = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.TimeDisplay;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.CsvGateway.Documents.ParameterPanes
{
    /// <summary>
    /// Parameter pane of the Csv gateway.
    /// </summary>
    public class CsvGatewayPane : Common.Documents.ParameterPanes.ParameterBasePane
    {
        /// <summary>
        /// Designer component container, released in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        private Label _labelInputDirectory;
        private LantariaEnabledDisabledBox _enabledDisabledBoxState;
        private Label _labelName;
        private LantariaTextBox _textBoxName;
        private Label _labelState;
        private LantariaFolderLookup _folderLookupFile;
        private LantariaCheckBox _checkEditRemoveInvalidCsv;
        private LantariaCheckBox _checkEditRemoveInputCsv;
        /// <summary>
        /// These help labels show only an icon; their tooltip text is set in the constructor, not
        /// in the designer code.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl _labelRemoveInvalidCsvHelp;
        private DevExpress.XtraEditors.LabelControl _labelInputDirectoryHelp;
        private TableLayoutPanel tableLayoutPanel1;
        private NUIPanel nuiPanel1;
        private Label _labelCsvSeparator;
        private LantariaTextBox _textBoxTimestampPattern;
        private LantariaTextBox _textBoxTimestampColumn;
        private Label _labelTimestampPattern;
        private Label _labelTimestampColumn;
        private Label _labelTimezone;
        private Label _labelEncoding;
        /// <summary>
        /// In these combos the Text is for display, and the Tag of each item holds the value that
        /// the item stands for.
        /// </summary>
        private LantariaComboBox _comboBoxTimeZone;
        private LantariaComboBox _comboCsvSeparator;
        private LantariaComboBox _comboBoxEncoding;

        public CsvGatewayPane()
        {
            InitializeComponent();

            // This runs after InitializeComponent, so the resized 14 by 14 question icon replaces
            // the image the designer loaded from resources.
            _labelRemoveInvalidCsvHelp.ToolTip = Properties.Resources.CsvGatewayRemoveInvalidCsvHelp;
            _labelRemoveInvalidCsvHelp.Appearance.Image = SystemIcons.Question.ToBitmap().Resize(14, 14);

            // The resource text is a format string, and "\input\" fills its {0} placeholder.
            _labelInputDirectoryHelp.ToolTip = string.Format(Properties.Resources.CsvGatewayInputDirectoryHelp, "\\input\\");
            _labelInputDirectoryHelp.Appearance.Image = SystemIcons.Question.ToBitmap().Resize(14, 14);

            // Each fill method clears its list first, so calling it again does not duplicate
            // items.
            PopulateTimeZoneComboBox();
            PopulateCsvSeparatorComboBox();
            PopulateEncodings();
        }

        /// <summary>
        /// Registers all controls used in this parameter pane.
        /// </summary>
        protected override void RegisterControls()
        {
            // Name is registered against the CSV gateway type even though it uses
            // nameof(Gateway.Name). Only the state box is registered against the base Gateway
            // type, and only it also allows the Admin role.
            Type csvGatewayType = typeof(Lantaria.CsvGateway.Configuration.CsvGateway);
            Type gatewayType = typeof(Gateway);

            ControlsManager.RegisterControl(_textBoxName, nameof(Gateway.Name), csvGatewayType, BindingType.ReadOnly, LantariaAccessRightsDefinitions.LantariaRole.Configurator);

            ControlsManager.RegisterControl(_enabledDisabledBoxState, nameof(Gateway.IsDisabled), gatewayType, BindingType.ReadOnly, LantariaAccessRightsDefinitions.LantariaRole.Configurator, LantariaAccessRightsDefinitions.LantariaRole.Admin);

            ControlsManager.RegisterControl(_folderLookupFile, nameof(Lantaria.CsvGateway.Configuration.CsvGateway.InputDirectory), csvGatewayType, BindingType.ReadOnly, LantariaAccessRightsDefinitions.LantariaRole.Configurator);

            ControlsManager.RegisterControl(_checkEditRemoveInputCsv, nameof(Lantaria.CsvGateway.Configuration.CsvGateway.RemoveSourceFile), csvGatewayType, BindingType.ReadOnly, LantariaAccessRightsDefinitions.LantariaRole.Configurator);

            ControlsManager.RegisterControl(_checkEditRemoveInvalidCsv, nameof(Lantaria.CsvGateway.Configuration.CsvGateway.RemoveInvalidFile), csvGatewayType, BindingType.ReadOnly, LantariaAccessRightsDefinitions.LantariaRole.Configurator);

            ControlsManager.RegisterControl(_textBoxTimestampColumn, nameof(Lantaria.CsvGateway.Configuration.CsvGateway.TimestampColumn), csvGatewayType, BindingType.ReadOnly, LantariaAccessRightsDefinitions.LantariaRole.Configurator);

            ControlsManager.RegisterControl(_textBoxTimestampPattern, nameof(Lantaria.CsvGateway.Configuration.CsvGateway.TimestampPattern), csvGatewayType, BindingType.ReadOnly, LantariaAccessRightsDefinitions.LantariaRole.Configurator);

            ControlsManager.RegisterControl(_comboCsvSeparator, nameof(Lantaria.CsvGateway.Configuration.CsvGateway.CsvSeparator), csvGatewayType, BindingType.ReadOnly, LantariaAccessRightsDefinitions.LantariaRole.Configurator);

            ControlsManager.RegisterControl(_comboBoxTimeZone, nameof(Lantaria.CsvGateway.Configuration.CsvGateway.TimeZone), csvGatewayType, BindingType.ReadOnly, LantariaAccessRightsDefinitions.LantariaRole.Configurator);

            ControlsManager.RegisterControl(_comboBoxEncoding, nameof(Lantaria.CsvGateway.Configuration.CsvGateway.Encoding), csvGatewayType, BindingType.ReadOnly, LantariaAccessRightsDefinitions.LantariaRole.Configurator);
        }

        /// <summary>
        /// Items are added in a fixed order: UTC, then the current site zone, then every available
        /// site zone, then all system zones. The combo is not sorted, so the user sees this order.
        /// </summary>
        private void PopulateTimeZoneComboBox()
        {
            _comboBoxTimeZone.ListBoxItems.Clear();

            _comboBoxTimeZone.ListBoxItems.Add(new NListBoxItem {Text = TimestampTimeZone.UtcTime.ToLocalizedString(), Tag = TimeZoneInfo.Utc});

            // The offset text and the stored Tag both come from the zone that the reference
            // manager resolves for SiteTime.
            var localTimeZoneText = TimestampTimeZone.SiteTime.ToLocalizedString() + " (" + TimestampDisplayFormatter.GetUtcOffsetText(TimestampTimeZoneReferenceManager.Instance.GetTimeZoneInfo(TimestampTimeZone.SiteTime), true);
            _comboBoxTimeZone.ListBoxItems.Add(new NListBoxItem {Text = localTimeZoneText, Tag = TimestampTimeZoneReferenceManager.Instance.GetTimeZoneInfo(TimestampTimeZone.SiteTime)});

            // Each available site time zone is listed under the Lantaria label, so the same zone can
            // appear twice, once here and once among the system zones below.
            foreach (TimeZoneInfo timeZoneInfo in TimestampTimeZoneReferenceManager.Instance.AvailableSiteTimeZoneInfos)
            {
                var timeZoneText = TimestampTimeZone.SiteTime.ToLocalizedString() + " (" + TimestampDisplayFormatter.GetUtcOffsetText(timeZoneInfo, true);
                _comboBoxTimeZone.ListBoxItems.Add(new NListBoxItem { Text = timeZoneText, Tag = timeZoneInfo });
            }

            foreach (TimeZoneInfo timeZoneInfo in TimeZoneInfo.GetSystemTimeZones())
            {
                _comboBoxTimeZone.ListBoxItems.Add(new NListBoxItem { Text = timeZoneInfo.ToString(), Tag = timeZoneInfo });
            }
        }

        private void PopulateCsvSeparatorComboBox()
        {
            _comboCsvSeparator.ListBoxItems.Clear();

            // Tags are chars, so the tab separator is the single character '\t'. The designer sets
            // Sorted to true on this combo, so the shown order may differ from the insertion
            // order.
            _comboCsvSeparator.ListBoxItems.Add(new NListBoxItem { Text = Properties.Resources.CsvSeparator_Comma, Tag = ',' });
            _comboCsvSeparator.ListBoxItems.Add(new NListBoxItem { Text = Properties.Resources.CsvSeparator_Semicolon, Tag = ';' });
            _comboCsvSeparator.ListBoxItems.Add(new NListBoxItem { Text = Properties.Resources.CsvSeparator_Tab, Tag = '\t' });
        }

        private void PopulateEncodings()
        {
            _comboBoxEncoding.ListBoxItems.Clear();
            // Items are ordered by DisplayName, not by code page. The text puts the code page
            // first, for example "65001 - Unicode (UTF-8)", and the Tag is the Encoding instance
            // returned by GetEncoding.
            foreach (EncodingInfo encodingInfo in Encoding.GetEncodings().OrderBy(e => e.DisplayName))
            {
                _comboBoxEncoding.ListBoxItems.Add(new NListBoxItem { Text = $"{encodingInfo.CodePage} - {encodingInfo.DisplayName}", Tag = encodingInfo.GetEncoding() });
            }
        }
        /// <summary>
        /// Standard WinForms disposal: the container is released only on explicit disposal, and the
        /// base control then disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds a 10-row, 6-column table inside a docked panel. The columns are: label, 50%
        /// field, 20 px gap, label, 50% field, and a 21 px help icon column. Controls.Add takes
        /// (column, row), so the separator sits at row 5 on the left with the time zone to its
        /// right, and the encoding sits at row 6 beside the timestamp column. Layout is suspended
        /// while the children are added and is resumed only at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CsvGatewayPane));
            tableLayoutPanel1 = new TableLayoutPanel();
            _comboCsvSeparator = new LantariaComboBox();
            _comboBoxTimeZone = new LantariaComboBox();
            _comboBoxEncoding = new LantariaComboBox();
            _labelTimezone = new Label();
            _labelEncoding = new Label();
            _textBoxTimestampPattern = new LantariaTextBox();
            _textBoxTimestampColumn = new LantariaTextBox();
            _labelTimestampPattern = new Label();
            _labelTimestampColumn = new Label();
            _labelCsvSeparator = new Label();
            _labelInputDirectory = new Label();
            _enabledDisabledBoxState = new LantariaEnabledDisabledBox();
            _labelName = new Label();
            _textBoxName = new LantariaTextBox();
            _labelState = new Label();
            _folderLookupFile = new LantariaFolderLookup();
            _checkEditRemoveInvalidCsv = new LantariaCheckBox();
            _checkEditRemoveInputCsv = new LantariaCheckBox();
            _labelRemoveInvalidCsvHelp = new DevExpress.XtraEditors.LabelControl();
            _labelInputDirectoryHelp = new DevExpress.XtraEditors.LabelControl();
            nuiPanel1 = new NUIPanel();
            tableLayoutPanel1.SuspendLayout();
            nuiPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 6;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 21F));
            tableLayoutPanel1.Controls.Add(_comboCsvSeparator, 1, 5);
            tableLayoutPanel1.Controls.Add(_comboBoxTimeZone, 4, 5);
            tableLayoutPanel1.Controls.Add(_comboBoxEncoding, 1, 6);
            tableLayoutPanel1.Controls.Add(_labelTimezone, 3, 5);
            tableLayoutPanel1.Controls.Add(_labelEncoding, 0, 6);
            tableLayoutPanel1.Controls.Add(_textBoxTimestampPattern, 4, 7);
            tableLayoutPanel1.Controls.Add(_textBoxTimestampColumn, 4, 6);
            tableLayoutPanel1.Controls.Add(_labelTimestampPattern, 3, 7);
            tableLayoutPanel1.Controls.Add(_labelTimestampColumn, 3, 6);
            tableLayoutPanel1.Controls.Add(_labelCsvSeparator, 0, 5);
            tableLayoutPanel1.Controls.Add(_labelInputDirectory, 0, 1);
            tableLayoutPanel1.Controls.Add(_enabledDisabledBoxState, 4, 0);
            tableLayoutPanel1.Controls.Add(_labelName, 0, 0);
            tableLayoutPanel1.Controls.Add(_textBoxName, 1, 0);
            tableLayoutPanel1.Controls.Add(_labelState, 3, 0);
            tableLayoutPanel1.Controls.Add(_folderLookupFile, 1, 1);
            tableLayoutPanel1.Controls.Add(_checkEditRemoveInvalidCsv, 0, 3);
            tableLayoutPanel1.Controls.Add(_checkEditRemoveInputCsv, 0, 2);
            tableLayoutPanel1.Controls.Add(_labelRemoveInvalidCsvHelp, 1, 3);
            tableLayoutPanel1.Controls.Add(_labelInputDirectoryHelp, 5, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new Padding(10, 10, 10, 0);
            tableLayoutPanel1.RowCount = 10;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            tableLayoutPanel1.Size = new System.Drawing.Size(581, 353);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // _comboCsvSeparator
            // 
            _comboCsvSeparator.Dock = DockStyle.Fill;
            _comboCsvSeparator.DropDownWidth = 0;
            _comboCsvSeparator.Editable = false;
            _comboCsvSeparator.FieldReadOnly = false;
            _comboCsvSeparator.ImageList = null;
            _comboCsvSeparator.Location = new System.Drawing.Point(162, 135);
            _comboCsvSeparator.Margin = new Padding(2);
            _comboCsvSeparator.Name = "_comboCsvSeparator";
            _comboCsvSeparator.SelectedIndex = -1;
            _comboCsvSeparator.SelectedItem = null;
            _comboCsvSeparator.SelectedValue = null;
            _comboCsvSeparator.Size = new System.Drawing.Size(129, 20);
            _comboCsvSeparator.Sorted = true;
            _comboCsvSeparator.TabIndex = 48;
            _comboCsvSeparator.UseAutoDropDownWidth = true;
            _comboCsvSeparator.UseAutoFill = true;
            // 
            // _comboBoxTimeZone
            // 
            _comboBoxTimeZone.Dock = DockStyle.Fill;
            _comboBoxTimeZone.DropDownWidth = 0;
            _comboBoxTimeZone.Editable = false;
            _comboBoxTimeZone.FieldReadOnly = false;
            _comboBoxTimeZone.ImageList = null;
            _comboBoxTimeZone.Location = new System.Drawing.Point(418, 135);
            _comboBoxTimeZone.Margin = new Padding(2);
            _comboBoxTimeZone.Name = "_comboBoxTimeZone";
            _comboBoxTimeZone.SelectedIndex = -1;
            _comboBoxTimeZone.SelectedItem = null;
            _comboBoxTimeZone.SelectedValue = null;
            _comboBoxTimeZone.Size = new System.Drawing.Size(129, 20);
            _comboBoxTimeZone.Sorted = false;
            _comboBoxTimeZone.TabIndex = 47;
            _comboBoxTimeZone.UseAutoDropDownWidth = true;
            _comboBoxTimeZone.UseAutoFill = true;
            // 
            // _comboBoxEncoding
            // 
            _comboBoxEncoding.Dock = DockStyle.Fill;
            _comboBoxEncoding.DropDownWidth = 0;
            _comboBoxEncoding.Editable = false;
            _comboBoxEncoding.FieldReadOnly = false;
            _comboBoxEncoding.ImageList = null;
            _comboBoxEncoding.Location = new System.Drawing.Point(418, 135);
            _comboBoxEncoding.Margin = new Padding(2);
            _comboBoxEncoding.Name = "_comboBoxEncoding";
            _comboBoxEncoding.SelectedIndex = -1;
            _comboBoxEncoding.SelectedItem = null;
            _comboBoxEncoding.SelectedValue = null;
            _comboBoxEncoding.Size = new System.Drawing.Size(129, 20);
            _comboBoxEncoding.Sorted = false;
            _comboBoxEncoding.TabIndex = 49;
            _comboBoxEncoding.UseAutoDropDownWidth = true;
            _comboBoxEncoding.UseAutoFill = true;
            // 
            // _labelTimezone
            // 
            _labelTimezone.AutoSize = true;
            _labelTimezone.Dock = DockStyle.Fill;
            _labelTimezone.ImeMode = ImeMode.NoControl;
            _labelTimezone.Location = new System.Drawing.Point(316, 133);
            _labelTimezone.Name = "_labelTimezone";
            _labelTimezone.Size = new System.Drawing.Size(97, 24);
            _labelTimezone.TabIndex = 46;
            _labelTimezone.Text = "Timezone";
            _labelTimezone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelEncoding
            // 
            _labelEncoding.AutoSize = true;
            _labelEncoding.Dock = DockStyle.Fill;
            _labelEncoding.ImeMode = ImeMode.NoControl;
            _labelEncoding.Location = new System.Drawing.Point(316, 133);
            _labelEncoding.Name = "_labelEncoding";
            _labelEncoding.Size = new System.Drawing.Size(97, 24);
            _labelEncoding.TabIndex = 50;
            _labelEncoding.Text = "Encoding";
            _labelEncoding.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _textBoxTimestampPattern
            // 
            _textBoxTimestampPattern.Dock = DockStyle.Fill;
            _textBoxTimestampPattern.Enabled = true;
            _textBoxTimestampPattern.FieldReadOnly = false;
            _textBoxTimestampPattern.InformationMessage = "";
            _textBoxTimestampPattern.IsForwardNavigation = false;
            _textBoxTimestampPattern.Location = new System.Drawing.Point(418, 160);
            _textBoxTimestampPattern.Margin = new Padding(2, 3, 3, 1);
            _textBoxTimestampPattern.Name = "_textBoxTimestampPattern";
            _textBoxTimestampPattern.NavigationName = null;
            _textBoxTimestampPattern.ReadOnly = false;
            _textBoxTimestampPattern.ShowNavigation = false;
            _textBoxTimestampPattern.Size = new System.Drawing.Size(128, 20);
            _textBoxTimestampPattern.TabIndex = 45;
            _textBoxTimestampPattern.UseDefaultLookAndFeel = true;
            _textBoxTimestampPattern.UseSystemPasswordChar = false;
            // 
            // _textBoxTimestampColumn
            // 
            _textBoxTimestampColumn.Dock = DockStyle.Fill;
            _textBoxTimestampColumn.Enabled = true;
            _textBoxTimestampColumn.FieldReadOnly = false;
            _textBoxTimestampColumn.InformationMessage = "";
            _textBoxTimestampColumn.IsForwardNavigation = false;
            _textBoxTimestampColumn.Location = new System.Drawing.Point(162, 160);
            _textBoxTimestampColumn.Margin = new Padding(2, 3, 3, 1);
            _textBoxTimestampColumn.Name = "_textBoxTimestampColumn";
            _textBoxTimestampColumn.NavigationName = null;
            _textBoxTimestampColumn.ReadOnly = false;
            _textBoxTimestampColumn.ShowNavigation = false;
            _textBoxTimestampColumn.Size = new System.Drawing.Size(128, 20);
            _textBoxTimestampColumn.TabIndex = 44;
            _textBoxTimestampColumn.UseDefaultLookAndFeel = true;
            _textBoxTimestampColumn.UseSystemPasswordChar = false;
            // 
            // _labelTimestampPattern
            // 
            _labelTimestampPattern.AutoSize = true;
            _labelTimestampPattern.Dock = DockStyle.Fill;
            _labelTimestampPattern.ImeMode = ImeMode.NoControl;
            _labelTimestampPattern.Location = new System.Drawing.Point(316, 157);
            _labelTimestampPattern.Name = "_labelTimestampPattern";
            _labelTimestampPattern.Size = new System.Drawing.Size(97, 24);
            _labelTimestampPattern.TabIndex = 43;
            _labelTimestampPattern.Text = "Timestamp Pattern";
            _labelTimestampPattern.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelTimestampColumn
            // 
            _labelTimestampColumn.AutoSize = true;
            _labelTimestampColumn.Dock = DockStyle.Fill;
            _labelTimestampColumn.ImeMode = ImeMode.NoControl;
            _labelTimestampColumn.Location = new System.Drawing.Point(13, 157);
            _labelTimestampColumn.Name = "_labelTimestampColumn";
            _labelTimestampColumn.Size = new System.Drawing.Size(144, 24);
            _labelTimestampColumn.TabIndex = 42;
            _labelTimestampColumn.Text = "Timestamp Column Name";
            _labelTimestampColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelCsvSeparator
            // 
            _labelCsvSeparator.AutoSize = true;
            _labelCsvSeparator.Dock = DockStyle.Fill;
            _labelCsvSeparator.ImeMode = ImeMode.NoControl;
            _labelCsvSeparator.Location = new System.Drawing.Point(13, 133);
            _labelCsvSeparator.Name = "_labelCsvSeparator";
            _labelCsvSeparator.Size = new System.Drawing.Size(144, 24);
            _labelCsvSeparator.TabIndex = 40;
            _labelCsvSeparator.Text = "CSV Separator";
            _labelCsvSeparator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelInputDirectory
            // 
            _labelInputDirectory.AutoSize = true;
            _labelInputDirectory.Dock = DockStyle.Fill;
            _labelInputDirectory.ImeMode = ImeMode.NoControl;
            _labelInputDirectory.Location = new System.Drawing.Point(13, 34);
            _labelInputDirectory.Name = "_labelInputDirectory";
            _labelInputDirectory.Size = new System.Drawing.Size(144, 27);
            _labelInputDirectory.TabIndex = 24;
            _labelInputDirectory.Text = "Input Directory";
            _labelInputDirectory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _enabledDisabledBoxState
            // 
            _enabledDisabledBoxState.Dock = DockStyle.Fill;
            _enabledDisabledBoxState.Location = new System.Drawing.Point(418, 13);
            _enabledDisabledBoxState.Margin = new Padding(2, 3, 3, 1);
            _enabledDisabledBoxState.Name = "_enabledDisabledBoxState";
            _enabledDisabledBoxState.Size = new System.Drawing.Size(128, 20);
            _enabledDisabledBoxState.TabIndex = 23;
            _enabledDisabledBoxState.Value = false;
            // 
            // _labelName
            // 
            _labelName.AutoSize = true;
            _labelName.Dock = DockStyle.Fill;
            _labelName.ImeMode = ImeMode.NoControl;
            _labelName.Location = new System.Drawing.Point(13, 10);
            _labelName.Name = "_labelName";
            _labelName.Size = new System.Drawing.Size(144, 24);
            _labelName.TabIndex = 0;
            _labelName.Text = "Name";
            _labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _textBoxName
            // 
            _textBoxName.Dock = DockStyle.Fill;
            _textBoxName.Enabled = true;
            _textBoxName.FieldReadOnly = false;
            _textBoxName.InformationMessage = "";
            _textBoxName.IsForwardNavigation = false;
            _textBoxName.Location = new System.Drawing.Point(162, 13);
            _textBoxName.Margin = new Padding(2, 3, 3, 1);
            _textBoxName.Name = "_textBoxName";
            _textBoxName.NavigationName = null;
            _textBoxName.ReadOnly = false;
            _textBoxName.ShowNavigation = false;
            _textBoxName.Size = new System.Drawing.Size(128, 20);
            _textBoxName.TabIndex = 1;
            _textBoxName.UseDefaultLookAndFeel = true;
            _textBoxName.UseSystemPasswordChar = false;
            // 
            // _labelState
            // 
            _labelState.AutoSize = true;
            _labelState.Dock = DockStyle.Fill;
            _labelState.ImeMode = ImeMode.NoControl;
            _labelState.Location = new System.Drawing.Point(316, 10);
            _labelState.Name = "_labelState";
            _labelState.Size = new System.Drawing.Size(97, 24);
            _labelState.TabIndex = 5;
            _labelState.Text = "State";
            _labelState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _folderLookupFile
            // 
            _folderLookupFile.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            _folderLookupFile.BackgroundImageLayout = ImageLayout.None;
            _folderLookupFile.Border.Style = Nevron.UI.BorderStyle3D.Inset;
            tableLayoutPanel1.SetColumnSpan(_folderLookupFile, 4);
            _folderLookupFile.Description = null;
            _folderLookupFile.Dock = DockStyle.Fill;
            _folderLookupFile.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            _folderLookupFile.Location = new System.Drawing.Point(163, 37);
            _folderLookupFile.Name = "_folderLookupFile";
            _folderLookupFile.RootFolder = Environment.SpecialFolder.MyComputer;
            _folderLookupFile.ShowNewFolderButton = false;
            _folderLookupFile.Size = new System.Drawing.Size(383, 21);
            _folderLookupFile.TabIndex = 25;
            _folderLookupFile.Value = "";
            // 
            // _checkEditRemoveInvalidCsv
            // 
            _checkEditRemoveInvalidCsv.AutoSize = true;
            _checkEditRemoveInvalidCsv.ButtonProperties.BorderOffset = 2;
            _checkEditRemoveInvalidCsv.ImeMode = ImeMode.NoControl;
            _checkEditRemoveInvalidCsv.Location = new System.Drawing.Point(13, 88);
            _checkEditRemoveInvalidCsv.Name = "_checkEditRemoveInvalidCsv";
            _checkEditRemoveInvalidCsv.Size = new System.Drawing.Size(144, 17);
            _checkEditRemoveInvalidCsv.TabIndex = 36;
            _checkEditRemoveInvalidCsv.Text = "Remove invalid CSV file";
            // 
            // _checkEditRemoveInputCsv
            // 
            _checkEditRemoveInputCsv.AutoSize = true;
            _checkEditRemoveInputCsv.ButtonProperties.BorderOffset = 2;
            tableLayoutPanel1.SetColumnSpan(_checkEditRemoveInputCsv, 2);
            _checkEditRemoveInputCsv.ImeMode = ImeMode.NoControl;
            _checkEditRemoveInputCsv.Location = new System.Drawing.Point(13, 64);
            _checkEditRemoveInputCsv.Name = "_checkEditRemoveInputCsv";
            _checkEditRemoveInputCsv.Size = new System.Drawing.Size(189, 17);
            _checkEditRemoveInputCsv.TabIndex = 35;
            _checkEditRemoveInputCsv.Text = "Remove CSV file after processing";
            // 
            // _labelRemoveInvalidCsvHelp
            // 
            _labelRemoveInvalidCsvHelp.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_labelRemoveInvalidCsvHelp.Appearance.Image")));
            _labelRemoveInvalidCsvHelp.Appearance.Options.UseImage = true;
            _labelRemoveInvalidCsvHelp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            _labelRemoveInvalidCsvHelp.Location = new System.Drawing.Point(163, 88);
            _labelRemoveInvalidCsvHelp.Name = "_labelRemoveInvalidCsvHelp";
            _labelRemoveInvalidCsvHelp.Size = new System.Drawing.Size(18, 17);
            _labelRemoveInvalidCsvHelp.TabIndex = 38;
            _labelRemoveInvalidCsvHelp.UseMnemonic = false;
            // 
            // _labelInputDirectoryHelp
            // 
            _labelInputDirectoryHelp.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("_labelInputDirectoryHelp.Appearance.Image")));
            _labelInputDirectoryHelp.Appearance.Options.UseImage = true;
            _labelInputDirectoryHelp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            _labelInputDirectoryHelp.Location = new System.Drawing.Point(552, 37);
            _labelInputDirectoryHelp.Name = "_labelInputDirectoryHelp";
            _labelInputDirectoryHelp.Size = new System.Drawing.Size(14, 17);
            _labelInputDirectoryHelp.TabIndex = 39;
            _labelInputDirectoryHelp.UseMnemonic = false;
            // 
            // nuiPanel1
            // 
            nuiPanel1.Border.Style = Nevron.UI.BorderStyle3D.Solid;
            nuiPanel1.Controls.Add(tableLayoutPanel1);
            nuiPanel1.Dock = DockStyle.Fill;
            nuiPanel1.Location = new System.Drawing.Point(0, 0);
            nuiPanel1.Name = "nuiPanel1";
            nuiPanel1.Size = new System.Drawing.Size(581, 353);
            nuiPanel1.TabIndex = 1;
            nuiPanel1.Text = "nuiPanel1";
            nuiPanel1.UseCustomScrollBars = true;
            // 
            // CsvGatewayPane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(nuiPanel1);
            Name = "CsvGatewayPane";
            Size = new System.Drawing.Size(581, 353);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            nuiPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

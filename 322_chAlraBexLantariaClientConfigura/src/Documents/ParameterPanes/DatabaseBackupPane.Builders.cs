/*
 * A parameter pane that edits a DatabaseBackup object: its name, enabled state, periodicity, start
 * time of day, destination folder, default-folder flag, incremental flag and report flag.
 * RegisterControls ties each editor to a property name through the base ControlsManager.
 * BindParameters and UnbindParameters add and remove a PropertyChanged handler on the bound
 * object, which copies Folder and UseDefaultFolder back into their editors when the object changes
 * them. The folder text is checked whenever it changes and when it is validated, and an error icon
 * is shown while the path fails the check. InitializeComponent builds the layout, including labels
 * and arrow images that no method reads or registers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.FolderBrowserButtonEdit;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    /// <summary>
    /// GetObject, ControlsManager and the bind, unbind and register hooks overridden below all come
    /// from ParameterBasePane.
    /// </summary>
    public class DatabaseBackupPane : ParameterBasePane
    {
        #region Attributes

        /// <summary>
        /// Owns the three check boxes, which are created with it, and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private GroupControl m_groupBoxPeriodicity;
        private TableLayoutPanel m_tableLayoutPanelDataSpan;
        private TableLayoutPanel m_tableLayoutPanelDataSpanLeft;
        private LabelControl m_labelControlStartBackupAt;
        private LabelControl m_labelControlBackupPeriodicity;
        private LantariaDurationBox m_durationBoxBackupPeriodicity;
        private TableLayoutPanel m_tableLayoutPanelDataSpanRight;
        private LabelControl m_labelControlDataLogging;
        private TableLayoutPanel m_tableLayoutPanelDataSpanMiddle;
        private LabelControl m_labelControlOnlineDatabaseBackup;
        private Panel m_panelArrow1;
        private LabelControl m_labelControlOnlineDatabase;
        private TableLayoutPanel m_tableLayoutPanelDataBackup;
        private Panel m_panelArrow3;
        private Panel m_panelArrow2;
        private Panel m_panelArrow4;
        private LabelControl m_labelControlDataBackup;
        private Panel m_panelArrow5;
        private Panel m_panelArrow6;
        private Panel m_panelArrow7;
        private Panel m_panelArrow8;
        private Panel m_panelArrowRight;
        private LabelControl m_labelName;
        private LantariaTextBox m_textBoxName;
        private TableLayoutPanel m_tableLayoutPanelHeaderLeft;
        private LabelControl m_labelState;
        private LantariaEnabledDisabledBox m_enabledDisabledBoxState;
        private TableLayoutPanel m_tableLayoutPanelHeaderRight;
        private TableLayoutPanel m_tableLayoutPanelHeader;
        private TableLayoutPanel m_tableLayoutPanelGlobal;
        private GroupControl m_groupBoxOutputSettings;
        private TableLayoutPanel m_tableLayoutPanel;
        private LabelControl m_labelLocation;
        private LantariaCheckBox m_checkBoxIncrementalBackup;
        private LantariaCheckBox m_checkBoxCreateLogReportFile;
        private LantariaCheckBox m_checkBoxDefaultLocation;
        /// <summary>
        /// Its Text is both the value registered as "Folder" and the input to UpdateErrors.
        /// </summary>
        private FolderBrowserButtonEdit m_folderBrowserButtonEdit;
        private LantariaTimeSpan m_timeSpanStartBackupAt;

        #endregion Attributes

        #region Methods

        public DatabaseBackupPane()
        {
            this.InitializeComponent();
            // These handlers are attached after InitializeComponent because the editor exists only
            // from then on.
            this.m_folderBrowserButtonEdit.Validated += this.OnFolderBrowserButtonEditValidated;
            this.m_folderBrowserButtonEdit.TextChanged += this.OnFolderBrowserButtonEditTextChanged;
        }

        protected override void BindParameters()
        {
            base.BindParameters();

            // Calls the base first, then hooks the object; UnbindParameters removes the same
            // handler so the pane stops reacting to an object it no longer edits.
            this.GetObject<DatabaseBackup>().PropertyChanged += OnDatabaseBackupPropertyChanged;
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            this.GetObject<DatabaseBackup>().PropertyChanged -= OnDatabaseBackupPropertyChanged;
        }

        protected override void RegisterControls()
        {
            base.ControlsManager.RegisterControl(this.m_textBoxName, "Name");
            // This is the only registration that passes roles, Admin and Service.
            base.ControlsManager.RegisterControl(this.m_enabledDisabledBoxState, "Enabled", LantariaAccessRightsDefinitions.LantariaRole.Admin, LantariaAccessRightsDefinitions.LantariaRole.Service);
            base.ControlsManager.RegisterControl(this.m_durationBoxBackupPeriodicity, "Periodicity");
            base.ControlsManager.RegisterControl(this.m_timeSpanStartBackupAt, "TimeOfDay");
            base.ControlsManager.RegisterControl(this.m_folderBrowserButtonEdit, "Folder");
            base.ControlsManager.RegisterControl(this.m_checkBoxDefaultLocation, "UseDefaultFolder");
            base.ControlsManager.RegisterControl(this.m_checkBoxIncrementalBackup, "IsIncremental");
            base.ControlsManager.RegisterControl(this.m_checkBoxCreateLogReportFile, "GenerateReport");
        }

        private void OnFolderBrowserButtonEditValidated(object sender, EventArgs eventArgs)
        {
            // Rechecks the path when focus leaves the editor.
            this.UpdateErrors();
        }

        private void OnFolderBrowserButtonEditTextChanged(object sender, EventArgs eventArgs)
        {
            // Rechecks on every keystroke or programmatic change, so the error appears while
            // typing.
            this.UpdateErrors();
        }

        /// <summary>
        /// Shows a critical error icon on the folder editor whenever the current text fails
        /// ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataManagement.IsValidFolderPath, and clears the error when it passes.
        /// </summary>
        private void UpdateErrors()
        {
            // If the folder path passes the check, only ErrorText is cleared below; the icon and
            // alignment set here stay on the control for the next failure.
            if (!ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement.DataManagement.IsValidFolderPath(this.m_folderBrowserButtonEdit.Text))
            {
                this.m_folderBrowserButtonEdit.ErrorText    = ch.AlraBex.Lantaria.Winform.Properties.Resources.Error_DestinationPathInvalid;
                this.m_folderBrowserButtonEdit.ErrorIcon    = DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider.GetErrorIconInternal(DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                this.m_folderBrowserButtonEdit.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
            }
            else
            {
                this.m_folderBrowserButtonEdit.ErrorText = string.Empty;
            }
        }

        private void OnDatabaseBackupPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Folder and UseDefaultFolder are pushed back to the editors; any other property
            // name has no effect here.
            switch (e.PropertyName)
            {
                case "Folder":
                {
                    var obj                             = this.GetObject<DatabaseBackup>();
                    // Assigning Text raises TextChanged when the value differs, so a folder set on
                    // the object also reruns UpdateErrors.
                    this.m_folderBrowserButtonEdit.Text = obj.Folder;
                }
                    break;

                case "UseDefaultFolder":
                {
                    var obj                         = this.GetObject<DatabaseBackup>();
                    // Keeps the check box in step when UseDefaultFolder is changed on the object
                    // rather than through the box.
                    this.m_checkBoxDefaultLocation.Checked = obj.UseDefaultFolder;
                }
                    break;
            }
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit Dispose; the base call then
            // releases the controls themselves.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.components                        = new System.ComponentModel.Container();
            this.m_groupBoxPeriodicity             = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelDataSpan        = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelDataSpanLeft    = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlStartBackupAt       = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlBackupPeriodicity   = new DevExpress.XtraEditors.LabelControl();
            this.m_durationBoxBackupPeriodicity    = new ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox.LantariaDurationBox();
            this.m_timeSpanStartBackupAt           = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTimeSpan();
            this.m_tableLayoutPanelDataSpanRight   = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlDataLogging         = new DevExpress.XtraEditors.LabelControl();
            this.m_panelArrowRight                 = new System.Windows.Forms.Panel();
            this.m_tableLayoutPanelDataSpanMiddle  = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlOnlineDatabaseBackup = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlOnlineDatabase      = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelDataBackup      = new System.Windows.Forms.TableLayoutPanel();
            this.m_panelArrow1                     = new System.Windows.Forms.Panel();
            this.m_panelArrow2                     = new System.Windows.Forms.Panel();
            this.m_panelArrow3                     = new System.Windows.Forms.Panel();
            this.m_panelArrow4                     = new System.Windows.Forms.Panel();
            this.m_labelControlDataBackup          = new DevExpress.XtraEditors.LabelControl();
            this.m_panelArrow5                     = new System.Windows.Forms.Panel();
            this.m_panelArrow6                     = new System.Windows.Forms.Panel();
            this.m_panelArrow7                     = new System.Windows.Forms.Panel();
            this.m_panelArrow8                     = new System.Windows.Forms.Panel();
            this.m_labelName                       = new DevExpress.XtraEditors.LabelControl();
            this.m_textBoxName                     = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_tableLayoutPanelHeaderLeft      = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelState                      = new DevExpress.XtraEditors.LabelControl();
            this.m_enabledDisabledBoxState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_tableLayoutPanelHeaderRight     = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelHeader          = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelGlobal          = new System.Windows.Forms.TableLayoutPanel();
            this.m_groupBoxOutputSettings          = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanel                = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkBoxIncrementalBackup       = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_checkBoxCreateLogReportFile     = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_checkBoxDefaultLocation         = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox(this.components);
            this.m_labelLocation                   = new DevExpress.XtraEditors.LabelControl();
            this.m_folderBrowserButtonEdit         = new ch.AlraBex.Lantaria.Client.Configurator.Controls.FolderBrowserButtonEdit.FolderBrowserButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxPeriodicity)).BeginInit();
            this.m_groupBoxPeriodicity.SuspendLayout();
            this.m_tableLayoutPanelDataSpan.SuspendLayout();
            this.m_tableLayoutPanelDataSpanLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_durationBoxBackupPeriodicity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_timeSpanStartBackupAt.Properties)).BeginInit();
            this.m_tableLayoutPanelDataSpanRight.SuspendLayout();
            this.m_tableLayoutPanelDataSpanMiddle.SuspendLayout();
            this.m_tableLayoutPanelDataBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textBoxName.Properties)).BeginInit();
            this.m_tableLayoutPanelHeaderLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_enabledDisabledBoxState.Properties)).BeginInit();
            this.m_tableLayoutPanelHeaderRight.SuspendLayout();
            this.m_tableLayoutPanelHeader.SuspendLayout();
            this.m_tableLayoutPanelGlobal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxOutputSettings)).BeginInit();
            this.m_groupBoxOutputSettings.SuspendLayout();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxIncrementalBackup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxCreateLogReportFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxDefaultLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_folderBrowserButtonEdit.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // m_groupBoxPeriodicity
            //
            this.m_groupBoxPeriodicity.Controls.Add(this.m_tableLayoutPanelDataSpan);
            this.m_groupBoxPeriodicity.Dock     = System.Windows.Forms.DockStyle.Fill;
            this.m_groupBoxPeriodicity.Location = new System.Drawing.Point(3, 51);
            this.m_groupBoxPeriodicity.Name     = "m_groupBoxPeriodicity";
            this.m_groupBoxPeriodicity.Size     = new System.Drawing.Size(780, 264);
            this.m_groupBoxPeriodicity.TabIndex = 0;
            this.m_groupBoxPeriodicity.Text     = "Backup configuration";
            //
            // m_tableLayoutPanelDataSpan
            //
            this.m_tableLayoutPanelDataSpan.ColumnCount = 3;
            this.m_tableLayoutPanelDataSpan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.m_tableLayoutPanelDataSpan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDataSpan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.m_tableLayoutPanelDataSpan.Controls.Add(this.m_tableLayoutPanelDataSpanLeft, 0, 0);
            this.m_tableLayoutPanelDataSpan.Controls.Add(this.m_tableLayoutPanelDataSpanRight, 2, 0);
            this.m_tableLayoutPanelDataSpan.Controls.Add(this.m_tableLayoutPanelDataSpanMiddle, 1, 0);
            this.m_tableLayoutPanelDataSpan.Dock     = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelDataSpan.Location = new System.Drawing.Point(2, 23);
            this.m_tableLayoutPanelDataSpan.Name     = "m_tableLayoutPanelDataSpan";
            this.m_tableLayoutPanelDataSpan.RowCount = 1;
            this.m_tableLayoutPanelDataSpan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDataSpan.Size     = new System.Drawing.Size(776, 239);
            this.m_tableLayoutPanelDataSpan.TabIndex = 16;
            //
            // m_tableLayoutPanelDataSpanLeft
            //
            this.m_tableLayoutPanelDataSpanLeft.ColumnCount = 1;
            this.m_tableLayoutPanelDataSpanLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDataSpanLeft.Controls.Add(this.m_labelControlStartBackupAt, 0, 4);
            this.m_tableLayoutPanelDataSpanLeft.Controls.Add(this.m_labelControlBackupPeriodicity, 0, 1);
            this.m_tableLayoutPanelDataSpanLeft.Controls.Add(this.m_durationBoxBackupPeriodicity, 0, 2);
            this.m_tableLayoutPanelDataSpanLeft.Controls.Add(this.m_timeSpanStartBackupAt, 0, 5);
            this.m_tableLayoutPanelDataSpanLeft.Dock     = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelDataSpanLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelDataSpanLeft.Margin   = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.m_tableLayoutPanelDataSpanLeft.Name     = "m_tableLayoutPanelDataSpanLeft";
            this.m_tableLayoutPanelDataSpanLeft.RowCount = 7;
            this.m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDataSpanLeft.Size = new System.Drawing.Size(177, 239);
            this.m_tableLayoutPanelDataSpanLeft.TabIndex = 16;
            //
            // m_labelControlStartBackupAt
            //
            this.m_labelControlStartBackupAt.Appearance.Options.UseTextOptions = true;
            this.m_labelControlStartBackupAt.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelControlStartBackupAt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlStartBackupAt.Location = new System.Drawing.Point(3, 151);
            this.m_labelControlStartBackupAt.Name = "m_labelControlStartBackupAt";
            this.m_labelControlStartBackupAt.Size = new System.Drawing.Size(171, 13);
            this.m_labelControlStartBackupAt.TabIndex = 16;
            this.m_labelControlStartBackupAt.Text = "Start Backup At (local server time)";
            //
            // m_labelControlBackupPeriodicity
            //
            this.m_labelControlBackupPeriodicity.Appearance.Options.UseTextOptions = true;
            this.m_labelControlBackupPeriodicity.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelControlBackupPeriodicity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlBackupPeriodicity.Location = new System.Drawing.Point(3, 88);
            this.m_labelControlBackupPeriodicity.Name = "m_labelControlBackupPeriodicity";
            this.m_labelControlBackupPeriodicity.Size = new System.Drawing.Size(171, 13);
            this.m_labelControlBackupPeriodicity.TabIndex = 14;
            this.m_labelControlBackupPeriodicity.Text = "Backup Periodicity (suffix d, h or m)";
            //
            // m_durationBoxBackupPeriodicity
            //
            this.m_durationBoxBackupPeriodicity.BindingPropertyName = null;
            this.m_durationBoxBackupPeriodicity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_durationBoxBackupPeriodicity.Location = new System.Drawing.Point(2, 107);
            this.m_durationBoxBackupPeriodicity.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_durationBoxBackupPeriodicity.Name = "m_durationBoxBackupPeriodicity";
            this.m_durationBoxBackupPeriodicity.Size = new System.Drawing.Size(172, 20);
            this.m_durationBoxBackupPeriodicity.TabIndex = 15;
            this.m_durationBoxBackupPeriodicity.TabStop = false;
            this.m_durationBoxBackupPeriodicity.UseDefaultLookAndFeel = true;
            //
            // m_timeSpanStartBackupAt
            //
            this.m_timeSpanStartBackupAt.BindingPropertyName = null;
            this.m_timeSpanStartBackupAt.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_timeSpanStartBackupAt.EditValue = System.TimeSpan.Parse("00:00:00");
            this.m_timeSpanStartBackupAt.Location = new System.Drawing.Point(3, 170);
            this.m_timeSpanStartBackupAt.Name = "m_timeSpanStartBackupAt";
            this.m_timeSpanStartBackupAt.Properties.AllowEditDays = false;
            this.m_timeSpanStartBackupAt.Properties.AllowEditSeconds = false;
            this.m_timeSpanStartBackupAt.Properties.BeepOnError = false;
            this.m_timeSpanStartBackupAt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_timeSpanStartBackupAt.Properties.DisplayFormat.FormatString = "t";
            this.m_timeSpanStartBackupAt.Properties.DisplayFormat.FormatType   = DevExpress.Utils.FormatType.Custom;
            this.m_timeSpanStartBackupAt.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            this.m_timeSpanStartBackupAt.Size     = new System.Drawing.Size(70, 20);
            this.m_timeSpanStartBackupAt.TabIndex = 17;
        //
        // m_tableLayoutPanelDataSpanRight
        //
            this.m_tableLayoutPanelDataSpanRight.ColumnCount = 2;
            this.m_tableLayoutPanelDataSpanRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.m_tableLayoutPanelDataSpanRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.m_tableLayoutPanelDataSpanRight.Controls.Add(this.m_labelControlDataLogging, 1, 1);
            this.m_tableLayoutPanelDataSpanRight.Controls.Add(this.m_panelArrowRight, 0, 1);
            this.m_tableLayoutPanelDataSpanRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelDataSpanRight.Location = new System.Drawing.Point(689, 0);
            this.m_tableLayoutPanelDataSpanRight.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.m_tableLayoutPanelDataSpanRight.Name = "m_tableLayoutPanelDataSpanRight";
            this.m_tableLayoutPanelDataSpanRight.RowCount = 3;
            this.m_tableLayoutPanelDataSpanRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.m_tableLayoutPanelDataSpanRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            this.m_tableLayoutPanelDataSpanRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDataSpanRight.Size = new System.Drawing.Size(87, 239);
            this.m_tableLayoutPanelDataSpanRight.TabIndex = 15;
            //
            // m_labelControlDataLogging
            //
            this.m_labelControlDataLogging.Appearance.Options.UseTextOptions = true;
            this.m_labelControlDataLogging.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelControlDataLogging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlDataLogging.Location = new System.Drawing.Point(43, 19);
            this.m_labelControlDataLogging.Name = "m_labelControlDataLogging";
            this.m_labelControlDataLogging.Size = new System.Drawing.Size(41, 77);
            this.m_labelControlDataLogging.TabIndex = 14;
            this.m_labelControlDataLogging.Text = "Logging";
            //
            // m_panelArrowRight
            //
            this.m_panelArrowRight.BackgroundImage                  = Properties.Resources.Arrow1;
            this.m_panelArrowRight.BackgroundImageLayout            = System.Windows.Forms.ImageLayout.Stretch;
            this.m_panelArrowRight.Dock                             = System.Windows.Forms.DockStyle.Fill;
            this.m_panelArrowRight.Location                         = new System.Drawing.Point(3, 19);
            this.m_panelArrowRight.Name                             = "m_panelArrowRight";
            this.m_panelArrowRight.Size                             = new System.Drawing.Size(34, 77);
            this.m_panelArrowRight.TabIndex                         = 17;
            //
            // m_tableLayoutPanelDataSpanMiddle
            //
            this.m_tableLayoutPanelDataSpanMiddle.ColumnCount = 1;
            this.m_tableLayoutPanelDataSpanMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDataSpanMiddle.Controls.Add(this.m_labelControlOnlineDatabaseBackup, 0, 3);
            this.m_tableLayoutPanelDataSpanMiddle.Controls.Add(this.m_labelControlOnlineDatabase, 0, 1);
            this.m_tableLayoutPanelDataSpanMiddle.Controls.Add(this.m_tableLayoutPanelDataBackup, 0, 2);
            this.m_tableLayoutPanelDataSpanMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelDataSpanMiddle.Location = new System.Drawing.Point(180, 0);
            this.m_tableLayoutPanelDataSpanMiddle.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelDataSpanMiddle.Name = "m_tableLayoutPanelDataSpanMiddle";
            this.m_tableLayoutPanelDataSpanMiddle.RowCount = 5;
            this.m_tableLayoutPanelDataSpanMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.m_tableLayoutPanelDataSpanMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataSpanMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataSpanMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataSpanMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDataSpanMiddle.Size = new System.Drawing.Size(506, 239);
            this.m_tableLayoutPanelDataSpanMiddle.TabIndex = 14;
            //
            // m_labelControlOnlineDatabaseBackup
            //
            this.m_labelControlOnlineDatabaseBackup.Appearance.BackColor    = Color.LightCoral;
            this.m_labelControlOnlineDatabaseBackup.Appearance.Font         = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.m_labelControlOnlineDatabaseBackup.Appearance.ForeColor    = Color.White;
            this.m_labelControlOnlineDatabaseBackup.Appearance.Options.UseBackColor = true;
            this.m_labelControlOnlineDatabaseBackup.Appearance.Options.UseFont = true;
            this.m_labelControlOnlineDatabaseBackup.Appearance.Options.UseForeColor = true;
            this.m_labelControlOnlineDatabaseBackup.Appearance.Options.UseTextOptions = true;
            this.m_labelControlOnlineDatabaseBackup.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelControlOnlineDatabaseBackup.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelControlOnlineDatabaseBackup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlOnlineDatabaseBackup.Location = new System.Drawing.Point(3, 166);
            this.m_labelControlOnlineDatabaseBackup.Name = "m_labelControlOnlineDatabaseBackup";
            this.m_labelControlOnlineDatabaseBackup.Padding = new System.Windows.Forms.Padding(30, 8, 30, 8);
            this.m_labelControlOnlineDatabaseBackup.Size = new System.Drawing.Size(500, 41);
            this.m_labelControlOnlineDatabaseBackup.TabIndex = 16;
            this.m_labelControlOnlineDatabaseBackup.Text = "Online \r\nDatabase Backup";
            //
            // m_labelControlOnlineDatabase
            //
            this.m_labelControlOnlineDatabase.Appearance.BackColor    = Color.Red;
            this.m_labelControlOnlineDatabase.Appearance.Font         = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.m_labelControlOnlineDatabase.Appearance.ForeColor    = Color.White;
            this.m_labelControlOnlineDatabase.Appearance.Options.UseBackColor = true;
            this.m_labelControlOnlineDatabase.Appearance.Options.UseFont = true;
            this.m_labelControlOnlineDatabase.Appearance.Options.UseForeColor = true;
            this.m_labelControlOnlineDatabase.Appearance.Options.UseTextOptions = true;
            this.m_labelControlOnlineDatabase.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelControlOnlineDatabase.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelControlOnlineDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlOnlineDatabase.Location = new System.Drawing.Point(3, 63);
            this.m_labelControlOnlineDatabase.Name = "m_labelControlOnlineDatabase";
            this.m_labelControlOnlineDatabase.Padding = new System.Windows.Forms.Padding(30, 8, 30, 8);
            this.m_labelControlOnlineDatabase.Size = new System.Drawing.Size(500, 41);
            this.m_labelControlOnlineDatabase.TabIndex = 10;
            this.m_labelControlOnlineDatabase.Text = "Online Database";
            //
            // m_tableLayoutPanelDataBackup
            //
            this.m_tableLayoutPanelDataBackup.AutoSize      = true;
            this.m_tableLayoutPanelDataBackup.ColumnCount   = 9;
            this.m_tableLayoutPanelDataBackup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.m_tableLayoutPanelDataBackup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.m_tableLayoutPanelDataBackup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.m_tableLayoutPanelDataBackup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.m_tableLayoutPanelDataBackup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelDataBackup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.m_tableLayoutPanelDataBackup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.m_tableLayoutPanelDataBackup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.m_tableLayoutPanelDataBackup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.m_tableLayoutPanelDataBackup.Controls.Add(this.m_panelArrow1, 0, 0);
            this.m_tableLayoutPanelDataBackup.Controls.Add(this.m_panelArrow2, 0, 0);
            this.m_tableLayoutPanelDataBackup.Controls.Add(this.m_panelArrow3, 0, 0);
            this.m_tableLayoutPanelDataBackup.Controls.Add(this.m_panelArrow4, 0, 0);
            this.m_tableLayoutPanelDataBackup.Controls.Add(this.m_labelControlDataBackup, 4, 0);
            this.m_tableLayoutPanelDataBackup.Controls.Add(this.m_panelArrow5, 5, 0);
            this.m_tableLayoutPanelDataBackup.Controls.Add(this.m_panelArrow6, 6, 0);
            this.m_tableLayoutPanelDataBackup.Controls.Add(this.m_panelArrow7, 7, 0);
            this.m_tableLayoutPanelDataBackup.Controls.Add(this.m_panelArrow8, 8, 0);
            this.m_tableLayoutPanelDataBackup.Dock          = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelDataBackup.Location      = new System.Drawing.Point(3, 110);
            this.m_tableLayoutPanelDataBackup.Name          = "m_tableLayoutPanelDataBackup";
            this.m_tableLayoutPanelDataBackup.RowCount      = 1;
            this.m_tableLayoutPanelDataBackup.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDataBackup.Size          = new System.Drawing.Size(500, 50);
            this.m_tableLayoutPanelDataBackup.TabIndex      = 17;
            //
            // m_panelArrow1
            //
            this.m_panelArrow1.AutoSize = true;
            this.m_panelArrow1.BackgroundImage = Properties.Resources.ArrowDown;
            this.m_panelArrow1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_panelArrow1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelArrow1.Location = new System.Drawing.Point(110, 0);
            this.m_panelArrow1.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelArrow1.Name = "m_panelArrow1";
            this.m_panelArrow1.Size = new System.Drawing.Size(55, 50);
            this.m_panelArrow1.TabIndex = 21;
            //
            // m_panelArrow2
            //
            this.m_panelArrow2.AutoSize = true;
            this.m_panelArrow2.BackgroundImage                       = Properties.Resources.ArrowDown;
            this.m_panelArrow2.BackgroundImageLayout                 = System.Windows.Forms.ImageLayout.Center;
            this.m_panelArrow2.Dock                                  = System.Windows.Forms.DockStyle.Fill;
            this.m_panelArrow2.Location                              = new System.Drawing.Point(165, 0);
            this.m_panelArrow2.Margin                                = new System.Windows.Forms.Padding(0);
            this.m_panelArrow2.Name                                  = "m_panelArrow2";
            this.m_panelArrow2.Size                                  = new System.Drawing.Size(55, 50);
            this.m_panelArrow2.TabIndex                              = 26;
            //
            // m_panelArrow3
            //
            this.m_panelArrow3.AutoSize = true;
            this.m_panelArrow3.BackgroundImage                       = Properties.Resources.ArrowDown;
            this.m_panelArrow3.BackgroundImageLayout                 = System.Windows.Forms.ImageLayout.Center;
            this.m_panelArrow3.Dock                                  = System.Windows.Forms.DockStyle.Fill;
            this.m_panelArrow3.Location                              = new System.Drawing.Point(0, 0);
            this.m_panelArrow3.Margin                                = new System.Windows.Forms.Padding(0);
            this.m_panelArrow3.Name                                  = "m_panelArrow3";
            this.m_panelArrow3.Size                                  = new System.Drawing.Size(55, 50);
            this.m_panelArrow3.TabIndex                              = 27;
            //
            // m_panelArrow4
            //
            this.m_panelArrow4.AutoSize = true;
            this.m_panelArrow4.BackgroundImage = Properties.Resources.ArrowDown;
            this.m_panelArrow4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_panelArrow4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelArrow4.Location = new System.Drawing.Point(55, 0);
            this.m_panelArrow4.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelArrow4.Name = "m_panelArrow4";
            this.m_panelArrow4.Size = new System.Drawing.Size(55, 50);
            this.m_panelArrow4.TabIndex = 25;
            //
            // m_labelControlDataBackup
            //
            this.m_labelControlDataBackup.Appearance.Font    = new System.Drawing.Font("Tahoma", 11F);
            this.m_labelControlDataBackup.Appearance.Options.UseFont = true;
            this.m_labelControlDataBackup.Appearance.Options.UseTextOptions = true;
            this.m_labelControlDataBackup.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelControlDataBackup.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelControlDataBackup.Dock                               = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlDataBackup.Location                           = new System.Drawing.Point(223, 8);
            this.m_labelControlDataBackup.Margin                             = new System.Windows.Forms.Padding(3, 8, 3, 8);
            this.m_labelControlDataBackup.Name                               = "m_labelControlDataBackup";
            this.m_labelControlDataBackup.Size                               = new System.Drawing.Size(47, 34);
            this.m_labelControlDataBackup.TabIndex                           = 15;
            this.m_labelControlDataBackup.Text                               = "Backup";
            //
            // m_panelArrow5
            //
            this.m_panelArrow5.AutoSize = true;
            this.m_panelArrow5.BackgroundImage = Properties.Resources.ArrowDown;
            this.m_panelArrow5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_panelArrow5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelArrow5.Location = new System.Drawing.Point(273, 0);
            this.m_panelArrow5.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelArrow5.Name = "m_panelArrow5";
            this.m_panelArrow5.Size = new System.Drawing.Size(55, 50);
            this.m_panelArrow5.TabIndex = 24;
            //
            // m_panelArrow6
            //
            this.m_panelArrow6.AutoSize = true;
            this.m_panelArrow6.BackgroundImage = Properties.Resources.ArrowDown;
            this.m_panelArrow6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_panelArrow6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelArrow6.Location = new System.Drawing.Point(328, 0);
            this.m_panelArrow6.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelArrow6.Name = "m_panelArrow6";
            this.m_panelArrow6.Size = new System.Drawing.Size(55, 50);
            this.m_panelArrow6.TabIndex = 23;
            //
            // m_panelArrow7
            //
            this.m_panelArrow7.AutoSize = true;
            this.m_panelArrow7.BackgroundImage = Properties.Resources.ArrowDown;
            this.m_panelArrow7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_panelArrow7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelArrow7.Location = new System.Drawing.Point(383, 0);
            this.m_panelArrow7.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelArrow7.Name = "m_panelArrow7";
            this.m_panelArrow7.Size = new System.Drawing.Size(55, 50);
            this.m_panelArrow7.TabIndex = 20;
            //
            // m_panelArrow8
            //
            this.m_panelArrow8.AutoSize = true;
            this.m_panelArrow8.BackgroundImage = Properties.Resources.ArrowDown;
            this.m_panelArrow8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_panelArrow8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelArrow8.Location = new System.Drawing.Point(438, 0);
            this.m_panelArrow8.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelArrow8.Name = "m_panelArrow8";
            this.m_panelArrow8.Size = new System.Drawing.Size(62, 50);
            this.m_panelArrow8.TabIndex = 19;
            //
            // m_labelName
            //
            this.m_labelName.Dock     = System.Windows.Forms.DockStyle.Fill;
            this.m_labelName.Location = new System.Drawing.Point(3, 3);
            this.m_labelName.Name     = "m_labelName";
            this.m_labelName.Size     = new System.Drawing.Size(31, 18);
            this.m_labelName.TabIndex = 2;
            this.m_labelName.Text     = "Name";
            //
            // m_textBoxName
            //
            this.m_textBoxName.BindingPropertyName = null;
            this.m_textBoxName.Dock                = System.Windows.Forms.DockStyle.Fill;
            this.m_textBoxName.Location            = new System.Drawing.Point(39, 3);
            this.m_textBoxName.Margin              = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_textBoxName.Name                = "m_textBoxName";
            this.m_textBoxName.Size                = new System.Drawing.Size(341, 20);
            this.m_textBoxName.TabIndex            = 4;
            //
            // m_tableLayoutPanelHeaderLeft
            //
            this.m_tableLayoutPanelHeaderLeft.ColumnCount = 2;
            this.m_tableLayoutPanelHeaderLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelHeaderLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelHeaderLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelHeaderLeft.Controls.Add(this.m_labelName, 0, 0);
            this.m_tableLayoutPanelHeaderLeft.Controls.Add(this.m_textBoxName, 1, 0);
            this.m_tableLayoutPanelHeaderLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelHeaderLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelHeaderLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelHeaderLeft.Name = "m_tableLayoutPanelHeaderLeft";
            this.m_tableLayoutPanelHeaderLeft.RowCount = 1;
            this.m_tableLayoutPanelHeaderLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelHeaderLeft.Size = new System.Drawing.Size(383, 24);
            this.m_tableLayoutPanelHeaderLeft.TabIndex = 7;
            //
            // m_labelState
            //
            this.m_labelState.Dock                = System.Windows.Forms.DockStyle.Fill;
            this.m_labelState.Location            = new System.Drawing.Point(3, 3);
            this.m_labelState.Name                = "m_labelState";
            this.m_labelState.Size                = new System.Drawing.Size(30, 18);
            this.m_labelState.TabIndex            = 3;
            this.m_labelState.Text                = "State";
            //
            // m_enabledDisabledBoxState
            //
            this.m_enabledDisabledBoxState.BindingPropertyName          = null;
            this.m_enabledDisabledBoxState.Dock                         = System.Windows.Forms.DockStyle.Fill;
            this.m_enabledDisabledBoxState.Location                     = new System.Drawing.Point(38, 3);
            this.m_enabledDisabledBoxState.Margin                       = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_enabledDisabledBoxState.Name                         = "m_enabledDisabledBoxState";
            this.m_enabledDisabledBoxState.Properties.AutoComplete      = false;
            this.m_enabledDisabledBoxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_enabledDisabledBoxState.SelectedValue                =null;
            this.m_enabledDisabledBoxState.Size                         = new System.Drawing.Size(342, 20);
            this.m_enabledDisabledBoxState.TabIndex                     = 5;
            //
            // m_tableLayoutPanelHeaderRight
            //
            this.m_tableLayoutPanelHeaderRight.ColumnCount = 2;
            this.m_tableLayoutPanelHeaderRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelHeaderRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelHeaderRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelHeaderRight.Controls.Add(this.m_labelState, 0, 0);
            this.m_tableLayoutPanelHeaderRight.Controls.Add(this.m_enabledDisabledBoxState, 1, 0);
            this.m_tableLayoutPanelHeaderRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelHeaderRight.Location = new System.Drawing.Point(403, 0);
            this.m_tableLayoutPanelHeaderRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelHeaderRight.Name = "m_tableLayoutPanelHeaderRight";
            this.m_tableLayoutPanelHeaderRight.RowCount = 1;
            this.m_tableLayoutPanelHeaderRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelHeaderRight.Size = new System.Drawing.Size(383, 24);
            this.m_tableLayoutPanelHeaderRight.TabIndex = 8;
            //
            // m_tableLayoutPanelHeader
            //
            this.m_tableLayoutPanelHeader.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelHeader.Size = new System.Drawing.Size(786, 24);
            this.m_tableLayoutPanelHeader.ColumnCount = 3;
            this.m_tableLayoutPanelHeader.RowCount = 1;
            this.m_tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelHeader.Controls.Add(this.m_tableLayoutPanelHeaderRight, 2, 0);
            this.m_tableLayoutPanelHeader.Controls.Add(this.m_tableLayoutPanelHeaderLeft, 0, 0);
            this.m_tableLayoutPanelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelHeader.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelHeader.Name = "m_tableLayoutPanelHeader";
            this.m_tableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelHeader.TabIndex = 6;
            //
            // m_tableLayoutPanelGlobal
            //
            this.m_tableLayoutPanelGlobal.ColumnCount = 1;
            this.m_tableLayoutPanelGlobal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelGlobal.Controls.Add(this.m_groupBoxOutputSettings, 0, 5);
            this.m_tableLayoutPanelGlobal.Controls.Add(this.m_tableLayoutPanelHeader, 0, 0);
            this.m_tableLayoutPanelGlobal.Controls.Add(this.m_groupBoxPeriodicity, 0, 2);
            this.m_tableLayoutPanelGlobal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelGlobal.Location = new System.Drawing.Point(10, 10);
            this.m_tableLayoutPanelGlobal.Name = "m_tableLayoutPanelGlobal";
            this.m_tableLayoutPanelGlobal.RowCount = 7;
            this.m_tableLayoutPanelGlobal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGlobal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelGlobal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 270F));
            this.m_tableLayoutPanelGlobal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLayoutPanelGlobal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGlobal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGlobal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelGlobal.Size = new System.Drawing.Size(786, 617);
            this.m_tableLayoutPanelGlobal.TabIndex = 10;
            //
            // m_groupBoxOutputSettings
            //
            this.m_groupBoxOutputSettings.AutoSize = true;
            this.m_groupBoxOutputSettings.Controls.Add(this.m_tableLayoutPanel);
            this.m_groupBoxOutputSettings.Dock     = System.Windows.Forms.DockStyle.Fill;
            this.m_groupBoxOutputSettings.Location = new System.Drawing.Point(3, 345);
            this.m_groupBoxOutputSettings.Name     = "m_groupBoxOutputSettings";
            this.m_groupBoxOutputSettings.Size     = new System.Drawing.Size(780, 99);
            this.m_groupBoxOutputSettings.TabIndex = 7;
            this.m_groupBoxOutputSettings.Text     = "Output Settings";
            //
            // m_tableLayoutPanel
            //
            this.m_tableLayoutPanel.AutoSize = true;
            this.m_tableLayoutPanel.ColumnCount = 3;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 450F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Controls.Add(this.m_checkBoxIncrementalBackup, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkBoxCreateLogReportFile, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkBoxDefaultLocation, 2, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelLocation, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_folderBrowserButtonEdit, 1, 0);
            this.m_tableLayoutPanel.Dock        = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(2, 23);
            this.m_tableLayoutPanel.Name     = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 3;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.Size     = new System.Drawing.Size(776, 74);
            this.m_tableLayoutPanel.TabIndex = 13;
            //
            // m_checkBoxIncrementalBackup
            //
            this.m_checkBoxIncrementalBackup.BindingPropertyName      = null;
            this.m_tableLayoutPanel.SetColumnSpan(this.m_checkBoxIncrementalBackup, 3);
            this.m_checkBoxIncrementalBackup.Dock                     = System.Windows.Forms.DockStyle.Fill;
            this.m_checkBoxIncrementalBackup.Location                 = new System.Drawing.Point(0, 29);
            this.m_checkBoxIncrementalBackup.Margin                   = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_checkBoxIncrementalBackup.Name                     = "m_checkBoxIncrementalBackup";
            this.m_checkBoxIncrementalBackup.Properties.Caption       = "Incremental Backups";
            this.m_checkBoxIncrementalBackup.Size                     = new System.Drawing.Size(773, 20);
            this.m_checkBoxIncrementalBackup.TabIndex                 = 15;
            //
            // m_checkBoxCreateLogReportFile
            //
            this.m_checkBoxCreateLogReportFile.BindingPropertyName       = null;
            this.m_tableLayoutPanel.SetColumnSpan(this.m_checkBoxCreateLogReportFile, 3);
            this.m_checkBoxCreateLogReportFile.Dock                      = System.Windows.Forms.DockStyle.Fill;
            this.m_checkBoxCreateLogReportFile.Location                  = new System.Drawing.Point(0, 53);
            this.m_checkBoxCreateLogReportFile.Margin                    = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_checkBoxCreateLogReportFile.Name                      = "m_checkBoxCreateLogReportFile";
            this.m_checkBoxCreateLogReportFile.Properties.Caption        = "Create report file at end of each compression job";
            this.m_checkBoxCreateLogReportFile.Size                      = new System.Drawing.Size(773, 20);
            this.m_checkBoxCreateLogReportFile.TabIndex                  = 14;
            //
            // m_checkBoxDefaultLocation
            //
            this.m_checkBoxDefaultLocation.BindingPropertyName                      = null;
            this.m_checkBoxDefaultLocation.Dock                                     = System.Windows.Forms.DockStyle.Fill;
            this.m_checkBoxDefaultLocation.Location                                 = new System.Drawing.Point(529, 3);
            this.m_checkBoxDefaultLocation.Margin                                   = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_checkBoxDefaultLocation.Name                                     = "m_checkBoxDefaultLocation";
            this.m_checkBoxDefaultLocation.Properties.AutoWidth                     = true;
            this.m_checkBoxDefaultLocation.Properties.Caption                       = "Use default backup folder";
            this.m_checkBoxDefaultLocation.Size                                     = new System.Drawing.Size(244, 22);
            this.m_checkBoxDefaultLocation.TabIndex                                 = 12;
            //
            // m_labelLocation
            //
            this.m_labelLocation.Appearance.Options.UseTextOptions = true;
            this.m_labelLocation.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelLocation.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelLocation.Dock       = System.Windows.Forms.DockStyle.Fill;
            this.m_labelLocation.Location   = new System.Drawing.Point(3, 3);
            this.m_labelLocation.Name       = "m_labelLocation";
            this.m_labelLocation.Size       = new System.Drawing.Size(73, 20);
            this.m_labelLocation.TabIndex   = 7;
            this.m_labelLocation.Text       = "Destination";
            //
            // m_folderBrowserButtonEdit
            //
            this.m_folderBrowserButtonEdit.BindingPropertyName = null;
            this.m_folderBrowserButtonEdit.Dock                = System.Windows.Forms.DockStyle.Fill;
            this.m_folderBrowserButtonEdit.EditValue           = "";
            this.m_folderBrowserButtonEdit.Location            = new System.Drawing.Point(82, 3);
            this.m_folderBrowserButtonEdit.Name                = "m_folderBrowserButtonEdit";
            this.m_folderBrowserButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_folderBrowserButtonEdit.Size                = new System.Drawing.Size(444, 20);
            this.m_folderBrowserButtonEdit.TabIndex            = 6;
            //
            // DatabaseBackupPane
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode       = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelGlobal);
            this.Name = "DatabaseBackupPane";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(806, 637);
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxPeriodicity)).EndInit();
            this.m_groupBoxPeriodicity.ResumeLayout(false);
            this.m_tableLayoutPanelDataSpan.ResumeLayout(false);
            this.m_tableLayoutPanelDataSpanLeft.ResumeLayout(false);
            this.m_tableLayoutPanelDataSpanLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_durationBoxBackupPeriodicity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_timeSpanStartBackupAt.Properties)).EndInit();
            this.m_tableLayoutPanelDataSpanRight.ResumeLayout(false);
            this.m_tableLayoutPanelDataSpanRight.PerformLayout();
            this.m_tableLayoutPanelDataSpanMiddle.ResumeLayout(false);
            this.m_tableLayoutPanelDataSpanMiddle.PerformLayout();
            this.m_tableLayoutPanelDataBackup.ResumeLayout(false);
            this.m_tableLayoutPanelDataBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textBoxName.Properties)).EndInit();
            this.m_tableLayoutPanelHeaderLeft.ResumeLayout(false);
            this.m_tableLayoutPanelHeaderLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_enabledDisabledBoxState.Properties)).EndInit();
            this.m_tableLayoutPanelHeaderRight.ResumeLayout(false);
            this.m_tableLayoutPanelHeaderRight.PerformLayout();
            this.m_tableLayoutPanelHeader.ResumeLayout(false);
            this.m_tableLayoutPanelGlobal.ResumeLayout(false);
            this.m_tableLayoutPanelGlobal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupBoxOutputSettings)).EndInit();
            this.m_groupBoxOutputSettings.ResumeLayout(false);
            this.m_groupBoxOutputSettings.PerformLayout();
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxIncrementalBackup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxCreateLogReportFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxDefaultLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_folderBrowserButtonEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Methods
    }
}

/*
 * Wizard pane that collects the settings for a new server instance: its name, an autostart flag, a
 * location folder, and whether an existing data repository file may be overwritten. The location
 * and the destination file path are derived from a base folder and the instance name. The location
 * is built first, then the destination from it. Next is enabled only when OnValidated finds no
 * errors. When the pane is left, the entered values are copied onto the shared create action.
 */
#region Using Directives

using System.IO;
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Forms.Wizard;
using ch.AlraBex.Lantaria.Interfaces.Actions;
using ch.AlraBex.Lantaria.Winform.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform;

using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria;

#endregion

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServersManagementCreate.Panes
{
    using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;
    internal class ServersManagementCreatePane : WizardContentPaneBase
    {
        #region  Fields

        private const string ConfigurationSubPathStandard = "Servers";
        private const string ConfigurationSubPathLocal = "Servers";

        /// <summary>
        /// Create action shared with the wizard. It answers the local-host and registration
        /// questions and receives the entered values in OnDeactivated.
        /// </summary>
        private readonly ServersManagementCreateAction _action;
        /// <summary>
        /// Base folder that the location text is rebuilt from, set by LoadDefaultValues or by the
        /// browse dialog. The instance name is appended to this base rather than to the typed text.
        /// </summary>
        private string _selectedLocation;
        #endregion

        #region  Public Methods

        public ServersManagementCreatePane(ServersManagementCreateAction action)
            : base(ServersManagementCreateResources.ShortDescription, ServersManagementCreateResources.LongDescription)
        {
            InitializeComponent();

            _action = action;

            // For a remote host, the first location button (which opens the folder browser) and
            // the overwrite row are hidden.
            if (!_action.IsLocalHost)
            {
                m_txtLocation.Properties.Buttons[0].Visible = false;
                m_lblOverwriteDataRepositoryFile.Visible = false;
                m_cbOverwriteDataRepositoryFile.Visible = false;
            }
            LoadDefaultValues();
        }

        #endregion

        #region Action event handlers


        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);
            m_txtInstanceName.Focus();
            // Derives the paths and sets AllowNext, so the Next state matches the fields as soon
            // as the pane is shown.
            UpdateControlState(this);
        }

        public override bool OnValidated()
        {
            // Errors from an earlier pass are cleared first, so HasErrors at the end reflects only
            // this pass.
            ClearErrors();

            try
            {
                String errorString;
                // Registration is checked only when the name itself is valid, so at most one of
                // these two name errors is set.
                if (!ProjectPropertiesPane.IsValidServerInstanceName(m_txtInstanceName.Text, out errorString))
                {
                    SetError(m_txtInstanceName, errorString);
                }
                else if (_action.CheckIfServerAlreadyRegistered(m_txtInstanceName.Text))
                {
                    SetError(m_txtInstanceName, Resources.ErrorInstanceNameAlreadyExists);
                }

                if (!PathEx.IsValidAbsoluteDirectoryPath(m_txtLocation.Text, true))
                {
                    SetError(m_txtLocation, ServersManagementCreateResources.ErrorProjectLocationInvalid);
                }

                // With overwrite chosen, an existing destination is accepted unless it is locked.
                // Without overwrite, any existing file there is an error, shown on the name field
                // because the name decides the file path.
                if (m_cbOverwriteDataRepositoryFile.Checked)
                {
                    if (FileEx.IsLocked(m_txtDestination.Text, true))
                    {
                        SetError(m_cbOverwriteDataRepositoryFile,
                                 ServersManagementCreateResources.Error_DestinationDataRepositoryInUse,
                                 ErrorIconAlignment.MiddleRight);
                    }
                }
                else
                {
                    if (File.Exists(m_txtDestination.Text))
                    {
                        SetError(m_txtInstanceName, ServersManagementCreateResources.ErrorDataRepositoryExists);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from these checks, including the registration lookup on the
                // action, shows a message and closes the whole wizard dialog instead of marking a
                // field.
                LantariaMessageBox.ShowError(ServersManagementCreateResources.ServerCreationRemoteErrorMsg);
                Dialog.Close();
            }

            return !HasErrors;
        }

        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            // The destination is taken from the derived label text, not recomputed here.
            _action.ServerDataRepositoryFile = m_txtDestination.Text;
            _action.Location = m_txtLocation.Text;
            _action.OverwriteServerDataRepositoryFile = m_cbOverwriteDataRepositoryFile.Checked;
            _action.InstanceName = m_txtInstanceName.Text;
            _action.AutoStartup = m_cbAutostart.Checked;
        }

        protected override void UpdateControlState(object sender)
        {
            // The destination is built from the location text, so the location must be refreshed
            // first. Validation then runs on both derived values.
            UpdateDataRepositoryLocation();
            UpdateDataRepositoryFileName();

            AllowNext = OnValidated();
        }

        private void UpdateDataRepositoryLocation()
        {
            ServerInstanceNameErrorType errorType;
            // Rebuilds the location from _selectedLocation, not from the typed text. For example,
            // base C:\Data\Servers\ with name Alpha gives C:\Data\Servers\Alpha. An invalid name
            // leaves just the base, and an invalid current location clears the box.
            m_txtLocation.Text = PathEx.IsValidAbsoluteDirectoryPath(m_txtLocation.Text, true)
                                     ? LantariaServerUtilEx.IsValidServerInstanceName(m_txtInstanceName.Text, out errorType)
                                           ? Path.Combine(_selectedLocation, m_txtInstanceName.Text)
                                           : _selectedLocation
                                     : string.Empty;
        }

        private void UpdateDataRepositoryFileName()
        {
            // The destination is the location folder joined with the instance name and the
            // database file extension. It is empty if either the location or the name is invalid.
            m_txtDestination.Text = PathEx.IsValidAbsoluteDirectoryPath(m_txtLocation.Text, false) &&
                                    LantariaServerUtilEx.IsValidServerInstanceName(m_txtInstanceName.Text)
                                        ? PathEx.CombineExt(m_txtLocation.Text, m_txtInstanceName.Text,
                                                            VmConstants.FileExtensions.Database)
                                        : string.Empty;
        }

        private void LoadDefaultValues()
        {
            // The default base is the Servers folder under the common application data folder,
            // with a trailing separator ensured. An empty result leaves both the base and the
            // location box empty.
            var location = LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.CommonApplicationData,
                                                                 ConfigurationSubPathStandard);
            _selectedLocation = !string.IsNullOrEmpty(location)
                                    ? PathEx.EnsureFinalDirectorySeparatorChar(location)
                                    : string.Empty;

            m_txtLocation.Text = _selectedLocation;
        }

        private void OnBtnBrowseClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var folderBrowserDialog = new FolderBrowserDialog
                                         {
                                             SelectedPath =
                                                 LantariaEnvironment.Instance.GetFolderPath(
                                                     LantariaEnvironment.SpecialFolder.CommonApplicationData, ConfigurationSubPathLocal)
                                         };

            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen folder becomes the new base, but only the location is re-derived
                // here. The destination text and AllowNext change on the next UpdateControlState
                // call.
                _selectedLocation = folderBrowserDialog.SelectedPath;
                m_txtLocation.Text = _selectedLocation;
                UpdateDataRepositoryLocation();
            }
        }


        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl m_lblInstanceName;
        private DevExpress.XtraEditors.TextEdit m_txtInstanceName;
        private DevExpress.XtraEditors.CheckEdit m_cbAutostart;
        private DevExpress.XtraEditors.LabelControl m_lblLocation;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private DevExpress.XtraEditors.LabelControl m_lblAutostart;
        private DevExpress.XtraEditors.ButtonEdit m_txtLocation;
        private DevExpress.XtraEditors.LabelControl m_lblDestination;
        /// <summary>
        /// The destination is a label, so the user cannot type it; only
        /// UpdateDataRepositoryFileName sets it.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl m_txtDestination;
        private DevExpress.XtraEditors.LabelControl m_lblSep1;
        private DevExpress.XtraEditors.LabelControl m_lblOverwriteDataRepositoryFile;
        private DevExpress.XtraEditors.CheckEdit m_cbOverwriteDataRepositoryFile;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Lays out a two-column table, with labels on the left and editors in the stretching right
        /// column. Row 2 is a separator line spanning both columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblInstanceName = new DevExpress.XtraEditors.LabelControl();
            this.m_txtInstanceName = new DevExpress.XtraEditors.TextEdit();
            this.m_cbAutostart = new DevExpress.XtraEditors.CheckEdit();
            this.m_lblLocation = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblSep1 = new DevExpress.XtraEditors.LabelControl();
            this.m_lblAutostart = new DevExpress.XtraEditors.LabelControl();
            this.m_txtLocation = new DevExpress.XtraEditors.ButtonEdit();
            this.m_lblDestination = new DevExpress.XtraEditors.LabelControl();
            this.m_txtDestination = new DevExpress.XtraEditors.LabelControl();
            this.m_lblOverwriteDataRepositoryFile = new DevExpress.XtraEditors.LabelControl();
            this.m_cbOverwriteDataRepositoryFile = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtInstanceName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbAutostart.Properties)).BeginInit();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbOverwriteDataRepositoryFile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblInstanceName
            // 
            this.m_lblInstanceName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblInstanceName.Location = new System.Drawing.Point(3, 6);
            this.m_lblInstanceName.Name = "m_lblInstanceName";
            this.m_lblInstanceName.Size = new System.Drawing.Size(108, 13);
            this.m_lblInstanceName.TabIndex = 0;
            this.m_lblInstanceName.Text = ServersManagementCreateResources.InstanceName;
            //
            // m_txtInstanceName
            //
            this.m_txtInstanceName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.m_txtInstanceName.Location = new System.Drawing.Point(155, 3);
            this.m_txtInstanceName.Name = "m_txtInstanceName";
            this.m_txtInstanceName.Size = new System.Drawing.Size(382, 20);
            this.m_txtInstanceName.TabIndex = 1;
            // 
            // m_cbAutostart
            // 
            this.m_cbAutostart.Anchor = AnchorStyles.Left;
            this.m_cbAutostart.Location = new System.Drawing.Point(155, 29);
            this.m_cbAutostart.Name = "m_cbAutostart";
            this.m_cbAutostart.Properties.Caption = "";
            this.m_cbAutostart.Size = new System.Drawing.Size(19, 13);
            this.m_cbAutostart.TabIndex = 3;
            // 
            // m_lblLocation
            // 
            this.m_lblLocation.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblLocation.Location = new System.Drawing.Point(3, 78);
            this.m_lblLocation.Name = "m_lblLocation";
            this.m_lblLocation.Size = new System.Drawing.Size(119, 13);
            this.m_lblLocation.TabIndex = 7;
            this.m_lblLocation.Text = ServersManagementCreateResources.Location;
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 2;
            this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Controls.Add(this.m_lblSep1, 0, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_lblInstanceName, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_txtInstanceName, 1, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_lblAutostart, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_cbAutostart, 1, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_lblLocation, 0, 3);
            this.m_tableLayoutPanel.Controls.Add(this.m_txtLocation, 1, 3);
            this.m_tableLayoutPanel.Controls.Add(this.m_lblDestination, 0, 4);
            this.m_tableLayoutPanel.Controls.Add(this.m_txtDestination, 1, 4);
            this.m_tableLayoutPanel.Controls.Add(this.m_lblOverwriteDataRepositoryFile, 0, 5);
            this.m_tableLayoutPanel.Controls.Add(this.m_cbOverwriteDataRepositoryFile, 1, 5);
            this.m_tableLayoutPanel.Dock = DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 7;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 26F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 26F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 26F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 26F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 26F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 26F));
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(540, 320);
            this.m_tableLayoutPanel.TabIndex = 0;
            // 
            // m_lblSep1
            // 
            this.m_lblSep1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblSep1.AutoSizeMode = LabelAutoSizeMode.None;
            this.m_tableLayoutPanel.SetColumnSpan(this.m_lblSep1, 2);
            this.m_lblSep1.LineVisible = true;
            this.m_lblSep1.Location = new System.Drawing.Point(3, 55);
            this.m_lblSep1.Name = "m_lblSep1";
            this.m_lblSep1.Size = new System.Drawing.Size(534, 14);
            this.m_lblSep1.TabIndex = 4;
            // 
            // m_lblAutostart
            // 
            this.m_lblAutostart.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblAutostart.Location = new System.Drawing.Point(3, 32);
            this.m_lblAutostart.Name = "m_lblAutostart";
            this.m_lblAutostart.Size = new System.Drawing.Size(50, 13);
            this.m_lblAutostart.TabIndex = 2;
            this.m_lblAutostart.Text = ServersManagementCreateResources.AutoStartup;
            // 
            // m_txtLocation
            // 
            this.m_txtLocation.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.m_txtLocation.Location = new System.Drawing.Point(155, 75);
            this.m_txtLocation.Name = "m_txtLocation";
            this.m_txtLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.m_txtLocation.Size = new System.Drawing.Size(382, 20);
            this.m_txtLocation.TabIndex = 8;
            this.m_txtLocation.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnBtnBrowseClick);
            // 
            // m_lblDestination
            // 
            this.m_lblDestination.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblDestination.Location = new System.Drawing.Point(3, 104);
            this.m_lblDestination.Name = "m_lblDestination";
            this.m_lblDestination.Size = new System.Drawing.Size(125, 13);
            this.m_lblDestination.TabIndex = 9;
            this.m_lblDestination.Text = ServersManagementCreateResources.Destination;
            // 
            // m_txtDestination
            // 
            this.m_txtDestination.Anchor = AnchorStyles.Left;
            this.m_txtDestination.Location = new System.Drawing.Point(155, 104);
            this.m_txtDestination.Name = "m_txtDestination";
            this.m_txtDestination.Size = new System.Drawing.Size(53, 13);
            this.m_txtDestination.TabIndex = 10;
            this.m_txtDestination.Text = "labelControl1";
            // 
            // m_lblOverwriteDataRepositoryFile
            // 
            this.m_lblOverwriteDataRepositoryFile.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.m_lblOverwriteDataRepositoryFile.Location = new System.Drawing.Point(3, 130);
            this.m_lblOverwriteDataRepositoryFile.Name = "m_lblOverwriteDataRepositoryFile";
            this.m_lblOverwriteDataRepositoryFile.Size = new System.Drawing.Size(146, 13);
            this.m_lblOverwriteDataRepositoryFile.TabIndex = 13;
            this.m_lblOverwriteDataRepositoryFile.Text = ServersManagementCreateResources.OverwriteDataRepository;
            // 
            // m_cbOverwriteDataRepositoryFile
            // 
            this.m_cbOverwriteDataRepositoryFile.Anchor = AnchorStyles.Left;
            this.m_cbOverwriteDataRepositoryFile.Location = new System.Drawing.Point(155, 127);
            this.m_cbOverwriteDataRepositoryFile.Name = "m_cbOverwriteDataRepositoryFile";
            this.m_cbOverwriteDataRepositoryFile.Size = new System.Drawing.Size(19, 13);
            this.m_cbOverwriteDataRepositoryFile.Text = string.Empty;
            this.m_cbOverwriteDataRepositoryFile.TabIndex = 14;
            // 
            // ServersManagementCreatePane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "ServersManagementCreatePane";
            this.Size = new System.Drawing.Size(540, 320);
            ((System.ComponentModel.ISupportInitialize)(this.m_txtInstanceName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbAutostart.Properties)).EndInit();
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbOverwriteDataRepositoryFile.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

/*
 * Collects a new project's name and parent folder in a wizard step, shows the destination path
 * built from them, and asks whether to overwrite an existing file there. Every edit reaches
 * UpdateControlState through the base class's change handlers. UpdateControlState rewrites the
 * location from the name, refreshes the destination label and runs OnValidated to gate the Next
 * button. OnValidated reads the label text filled in by UpdateControlState, so it relies on that
 * call having run first. When the step is left, OnDeactivated copies the four values into the
 * shared IProjectAction.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Actions;
using ch.AlraBex.Lantaria.Forms.Wizard;
using ch.AlraBex.Lantaria.Winform.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Path = System.IO.Path;

namespace ch.AlraBex.Lantaria.Controls
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    public class ProjectPropertiesPane : WizardContentPaneBase
    {
        /// <summary>
        /// Zero or a negative value turns off the length check in OnValidated.
        /// </summary>
        private readonly int _maximumDestinationFolderLength;
        private readonly IProjectAction _action;

        private IContainer components;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private LabelControl m_labelControlInstanceName;
        private LabelControl m_labelControlLocation;
        private TextEdit m_textEditInstanceName;
        private CheckEdit m_checkEditOverwrite;
        private LabelControl m_labelControlDestination;
        private LabelControl m_labelControlDestinationText;
        private ButtonEdit m_buttonEditLocation;
        private LabelControl m_labelControlOverwriteDestination;
        private LabelControl m_labelControlSeparator1;

        public ProjectPropertiesPane(IProjectAction action, int maximumDestinationFolderLength) :
            base(Resources.ServerPropertiesPane_ShortDescription, string.Empty)
        {
            InitializeComponent();

            // The separate overwrite label in column 0 carries the caption, so the check box
            // itself shows no text.
            m_checkEditOverwrite.Text = string.Empty;
            _action = action;
            _maximumDestinationFolderLength = maximumDestinationFolderLength;
            // Runs before OnFirstLoad attaches the change handlers, so these defaults do not
            // trigger UpdateControlState.
            LoadDefaultValues();
        }

        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            m_textEditInstanceName.Focus();
            // Recomputes location, destination and AllowNext each time the pane is shown, because
            // the fields may have changed while it was hidden.
            UpdateControlState(this);
        }

        /// <summary>
        /// Clears all error icons and then runs every check, so several errors can be shown at
        /// once; the result is true only if no check set an error.
        /// </summary>
        public override bool OnValidated()
        {
            ClearErrors();
            if (!IsValidServerInstanceName(m_textEditInstanceName.Text, out var errorMessage))
            {
                SetError(m_textEditInstanceName, errorMessage);
            }

            if (!PathEx.IsValidAbsoluteDirectoryPath(m_buttonEditLocation.Text, true))
            {
                SetError(m_buttonEditLocation, Resources.ProjectPathInvalid);
            }

            if ((_maximumDestinationFolderLength > 0) && (m_buttonEditLocation.Text.Length > _maximumDestinationFolderLength))
            {
                SetError(m_buttonEditLocation, Resources.Error_DestinationFolderTooLong);
            }

            // Without overwrite, an existing file at the destination blocks the step;
            // GetDataRepositoryFullFilename returns an empty string for invalid input, and
            // File.Exists then returns false.
            if (!m_checkEditOverwrite.Checked)
            {
                if (File.Exists(GetDataRepositoryFullFilename()))
                {
                    SetError(m_buttonEditLocation, Resources.Error_DestinationFileExists);
                }
            }
            else
            {
                // With overwrite, the check targets the destination label text, which
                // UpdateControlState must have filled in beforehand.
                if (FileEx.IsLocked(m_labelControlDestinationText.Text, true))
                {
                    SetError(m_checkEditOverwrite, Resources.Error_DestinationFileInUse, ErrorIconAlignment.MiddleRight);
                }
            }

            return !HasErrors;
        }

        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            _action.InstanceName = m_textEditInstanceName.Text;
            _action.Location = m_buttonEditLocation.Text;
            _action.ServerDataRepositoryFile = m_labelControlDestinationText.Text;
            _action.OverwriteServerDataRepositoryFile = m_checkEditOverwrite.Checked;
        }

        /// <summary>
        /// Maps the utility's error kind to a resource message; the return value comes from the
        /// utility alone, and an unknown kind throws.
        /// </summary>
        public static bool IsValidServerInstanceName(string name, out string errorMessage)
        {
            errorMessage = null;
            bool result = LantariaServerUtilEx.IsValidServerInstanceName(name, out ServerInstanceNameErrorType error);
            switch (error)
            {
                case ServerInstanceNameErrorType.None:
                    break;

                case ServerInstanceNameErrorType.NameEmpty:
                    errorMessage = Resources.ServerNameEmpty;
                    break;

                case ServerInstanceNameErrorType.NameTooLong:
                    errorMessage = string.Format(Resources.ServerNameTooLong, 18);
                    break;

                case ServerInstanceNameErrorType.NameInvalid:
                    errorMessage = Resources.ProjectNameInvalid;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            return result;
        }

        protected override void UpdateControlState(object sender)
        {
            // Setting this text does not re-enter this method, because the base class detaches its
            // handlers while UpdateControlState runs.
            m_buttonEditLocation.Text = GetDataRepositoryFilenameLocation();
            m_labelControlDestinationText.Text = GetDataRepositoryFullFilename();
            AllowNext = OnValidated();
        }

        private void LoadDefaultValues()
        {
            m_textEditInstanceName.Text = string.Empty;
            string myDocumentsFolder = LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.Projects, string.Empty);
            // The trailing separator makes Path.GetDirectoryName keep the whole folder, e.g.
            // "C:\Docs\Projects\" gives "C:\Docs\Projects".
            myDocumentsFolder = string.IsNullOrEmpty(myDocumentsFolder) ? string.Empty : PathEx.EnsureFinalDirectorySeparatorChar(myDocumentsFolder);

            m_buttonEditLocation.Text = myDocumentsFolder;
            m_checkEditOverwrite.Checked = false;
        }

        /// <summary>
        /// Returns an empty string unless both the location and the name are valid; otherwise
        /// PathEx.CombineExt joins them with an empty extension.
        /// </summary>
        private string GetDataRepositoryFullFilename()
        {
            string result = string.Empty;
            string serverInstanceName = m_textEditInstanceName.Text;
            var valid = PathEx.IsValidAbsoluteDirectoryPath(m_buttonEditLocation.Text, true);
            valid &= LantariaServerUtilEx.IsValidServerInstanceName(m_textEditInstanceName.Text);
            if (valid)
            {
                result = PathEx.CombineExt(m_buttonEditLocation.Text, serverInstanceName, string.Empty);
            }

            return result;
        }

        /// <summary>
        /// Replaces the last segment of the location with the project name. Tracing "C:\Projects\"
        /// with name "Alpha": GetDirectoryName gives "C:\Projects", so the result is
        /// "C:\Projects\Alpha". Running again on that text gives "C:\Projects\Alpha" again. With an
        /// empty or invalid name it gives "C:\Projects\".
        /// </summary>
        private string GetDataRepositoryFilenameLocation()
        {
            if (!string.IsNullOrEmpty(m_buttonEditLocation.Text))
            {
                string directoryName = Path.GetDirectoryName(m_buttonEditLocation.Text);

                // A root such as "C:\" has no directory name, so the root itself is used as the
                // base.
                if (string.IsNullOrEmpty(directoryName))
                {
                    string basePath = m_buttonEditLocation.Text.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    return String.IsNullOrEmpty(m_textEditInstanceName.Text) || !LantariaServerUtilEx.IsValidServerInstanceName(m_textEditInstanceName.Text)
                        ? basePath
                        : Path.Combine(basePath, m_textEditInstanceName.Text);
                }

                if (String.IsNullOrEmpty(m_textEditInstanceName.Text) || !LantariaServerUtilEx.IsValidServerInstanceName(m_textEditInstanceName.Text))
                {
                    return directoryName + Path.DirectorySeparatorChar;
                }

                return Path.Combine(directoryName, m_textEditInstanceName.Text);
            }

            return string.Empty;
        }

        private void OnBtnBrowseClick(object sender, EventArgs e)
        {
            // The dialog starts at the deepest part of the current location that already exists on
            // disk.
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog
            {
                SelectedPath = PathEx.GetExistingFolderPathPart(m_buttonEditLocation.Text)
            })
            {
                DialogResult dialogResult = folderBrowserDialog.ShowDialog(this);
                if (dialogResult == DialogResult.OK)
                {
                    // The location box is read-only, so only this assignment changes it from the
                    // UI. Its change notification then appends the project name.
                    m_buttonEditLocation.Text = PathEx.EnsureFinalDirectorySeparatorChar(folderBrowserDialog.SelectedPath);
                }
            }
        }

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
        /// Lays out a two-column table with captions in column 0 and editors in column 1. The
        /// location box's editor button opens the folder browser, and the destination label has
        /// mnemonics off so an ampersand in a path shows literally.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlSeparator1 = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlInstanceName = new DevExpress.XtraEditors.LabelControl();
            this.m_textEditInstanceName = new DevExpress.XtraEditors.TextEdit();
            this.m_labelControlLocation = new DevExpress.XtraEditors.LabelControl();
            this.m_buttonEditLocation = new DevExpress.XtraEditors.ButtonEdit();
            this.m_labelControlDestination = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlDestinationText = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlOverwriteDestination = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditOverwrite = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditInstanceName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_buttonEditLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditOverwrite.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 2;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlSeparator1, 0, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlInstanceName, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_textEditInstanceName, 1, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlLocation, 0, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_buttonEditLocation, 1, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlDestination, 0, 3);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlDestinationText, 1, 3);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlOverwriteDestination, 0, 4);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditOverwrite, 1, 4);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 6;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(540, 300);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_labelControlSeparator1
            // 
            this.m_labelControlSeparator1.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.m_labelControlSeparator1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_tableLayoutPanelMain.SetColumnSpan(this.m_labelControlSeparator1, 2);
            this.m_labelControlSeparator1.LineVisible = true;
            this.m_labelControlSeparator1.Location = new System.Drawing.Point(3, 29);
            this.m_labelControlSeparator1.Name = "m_labelControlSeparator1";
            this.m_labelControlSeparator1.Size = new System.Drawing.Size(534, 14);
            this.m_labelControlSeparator1.TabIndex = 16;
            // 
            // m_labelControlInstanceName
            // 
            this.m_labelControlInstanceName.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.m_labelControlInstanceName.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlInstanceName.Name = "m_labelControlInstanceName";
            this.m_labelControlInstanceName.Size = new System.Drawing.Size(108, 13);
            this.m_labelControlInstanceName.TabIndex = 0;
            this.m_labelControlInstanceName.Text = "Project &Name:";
            // 
            // m_textEditInstanceName
            // 
            this.m_textEditInstanceName.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.m_textEditInstanceName.Location = new System.Drawing.Point(155, 3);
            this.m_textEditInstanceName.Name = "m_textEditInstanceName";
            this.m_textEditInstanceName.Size = new System.Drawing.Size(382, 20);
            this.m_textEditInstanceName.TabIndex = 1;
            // 
            // m_labelControlLocation
            // 
            this.m_labelControlLocation.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.m_labelControlLocation.Location = new System.Drawing.Point(3, 52);
            this.m_labelControlLocation.Name = "m_labelControlLocation";
            this.m_labelControlLocation.Size = new System.Drawing.Size(119, 13);
            this.m_labelControlLocation.TabIndex = 2;
            this.m_labelControlLocation.Text = "Project &Location:";
            // 
            // m_buttonEditLocation
            // 
            this.m_buttonEditLocation.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.m_buttonEditLocation.Location = new System.Drawing.Point(155, 49);
            this.m_buttonEditLocation.Name = "m_buttonEditLocation";
            this.m_buttonEditLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_buttonEditLocation.Properties.ReadOnly = true;
            this.m_buttonEditLocation.Size = new System.Drawing.Size(382, 20);
            this.m_buttonEditLocation.TabIndex = 3;
            this.m_buttonEditLocation.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnBtnBrowseClick);
            // 
            // m_labelControlDestination
            // 
            this.m_labelControlDestination.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.m_labelControlDestination.Location = new System.Drawing.Point(3, 75);
            this.m_labelControlDestination.Name = "m_labelControlDestination";
            this.m_labelControlDestination.Size = new System.Drawing.Size(125, 13);
            this.m_labelControlDestination.TabIndex = 4;
            this.m_labelControlDestination.Text = "Project Destination:";
            // 
            // m_labelControlDestinationText
            // 
            this.m_labelControlDestinationText.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlDestinationText.Location = new System.Drawing.Point(155, 75);
            this.m_labelControlDestinationText.Name = "m_labelControlDestinationText";
            this.m_labelControlDestinationText.Size = new System.Drawing.Size(0, 13);
            this.m_labelControlDestinationText.TabIndex = 5;
            this.m_labelControlDestinationText.UseMnemonic = false;
            // 
            // m_labelControlOverwriteDestination
            // 
            this.m_labelControlOverwriteDestination.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.m_labelControlOverwriteDestination.Location = new System.Drawing.Point(3, 97);
            this.m_labelControlOverwriteDestination.Name = "m_labelControlOverwriteDestination";
            this.m_labelControlOverwriteDestination.Size = new System.Drawing.Size(146, 13);
            this.m_labelControlOverwriteDestination.TabIndex = 11;
            this.m_labelControlOverwriteDestination.Text = "&Overwrite Destination Server";
            // 
            // m_checkEditOverwrite
            // 
            this.m_checkEditOverwrite.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_checkEditOverwrite.Location = new System.Drawing.Point(155, 94);
            this.m_checkEditOverwrite.Name = "m_checkEditOverwrite";
            this.m_checkEditOverwrite.Properties.Caption = "";
            this.m_checkEditOverwrite.Size = new System.Drawing.Size(40, 19);
            this.m_checkEditOverwrite.TabIndex = 12;
            // 
            // ProjectPropertiesPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "ProjectPropertiesPane";
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditInstanceName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_buttonEditLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditOverwrite.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

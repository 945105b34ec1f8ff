/*
 * Wizard pane where the user types or browses for the configuration file. It writes only paths
 * that pass its checks into the shared action. Two error flags, one for an empty path and one for
 * a missing file, gate the Next button. Both flags start set, so Next stays disabled until a
 * usable file is given.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SetModbusConfiguration {
    internal class SetModbusConfigurationFileSelectionPane : WizardContentPaneBaseOld{

        private readonly SetModbusConfiguration m_action;

        /// <summary>
        /// Both start true, so AllowNext is false until a path is checked.
        /// </summary>
        private bool m_fileEmptyError = true;
        private bool m_fileNotFoundError = true;

        public override string NextButtonText => SetModbusConfigurationResources.Button_Execute;

        public SetModbusConfigurationFileSelectionPane(SetModbusConfiguration action)
            : base(
            SetModbusConfigurationResources.FileSelection_ShortDescription,
            SetModbusConfigurationResources.FileSelection_LongDescription) {

            InitializeComponent();
            m_action = action;
            m_errorProvider.SetError(m_tbFilePath, SetModbusConfigurationResources.ConfigurationFileEmptyErrorMessage);
            m_fileEmptyError = true;
        }

        public override bool AllowNext() {
            return !m_fileNotFoundError && !m_fileEmptyError;
        }

        private void OnFileSelectionClick(object sender, EventArgs e) {

            var dlg = new OpenFileDialog {
                Filter = SetModbusConfigurationResources.ConfigurationFileFilter
            };

            // Setting the text box below raises TextChanged, which checks the path again before
            // these lines set the action's filename and clear both flags directly.
            if (dlg.ShowDialog(this) == DialogResult.OK) {

                m_tbFilePath.Text = dlg.FileName;

                m_action.ConfigurationFilename = dlg.FileName;
                m_errorProvider.SetError(m_tbFilePath, string.Empty);

                m_fileEmptyError = false;
                m_fileNotFoundError = false;
            }

            SetControlState();
        }

        private void OnFilePathTextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(m_tbFilePath.Text)) {
                m_errorProvider.SetError(m_tbFilePath, SetModbusConfigurationResources.ConfigurationFileEmptyErrorMessage);
                m_fileEmptyError = true;
            } else {

                m_fileEmptyError = false;

                // A typed path that does not exist sets the error but leaves the action's filename
                // at its last valid value. Next stays disabled until the path is fixed.
                var configFile = new FileInfo(m_tbFilePath.Text);

                if (!configFile.Exists) {
                    m_errorProvider.SetError(m_tbFilePath, SetModbusConfigurationResources.ConfigurationFileNotFoundErrorMessage);
                    m_fileNotFoundError = true;
                } else {
                    m_fileNotFoundError = false;

                    m_action.ConfigurationFilename = m_tbFilePath.Text;
                    m_errorProvider.SetError(m_tbFilePath, string.Empty);
                }
            }

            SetControlState();
        }

        private void SetControlState() {
            // WizardDialog can be null before the pane is attached to a dialog, and then the
            // button is left as it is.
            if (WizardDialog != null) {
                WizardDialog.IsNextButtonEnabled = AllowNext();
            }
        }


        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The components container owns the error provider, so disposing the container
            // releases it.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.m_gbConfigFile = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblConfigFile = new System.Windows.Forms.Label();
            this.m_tbFilePath = new Nevron.UI.WinForm.Controls.NTextBox();
            this.m_btnFileSelection = new Nevron.UI.WinForm.Controls.NButton();
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_gbConfigFile.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbConfigFile
            // 
            this.m_gbConfigFile.AutoSize = true;
            this.m_gbConfigFile.Controls.Add(this.tableLayoutPanel1);
            this.m_gbConfigFile.Location = new System.Drawing.Point(14, 3);
            this.m_gbConfigFile.Name = MYNJYWKWEJ.KSRPWLJPBG(6293);
            this.m_gbConfigFile.Size = new System.Drawing.Size(515, 52);
            this.m_gbConfigFile.TabIndex = 0;
            this.m_gbConfigFile.TabStop = false;
            this.m_gbConfigFile.Text = MYNJYWKWEJ.KSRPWLJPBG(6259);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right); 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Controls.Add(this.m_lblConfigFile, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_tbFilePath, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btnFileSelection, 3, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel1.Name = MYNJYWKWEJ.KSRPWLJPBG(6246);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(500, 24);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // m_lblConfigFile
            // 
            this.m_lblConfigFile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblConfigFile.AutoSize = true;
            this.m_lblConfigFile.Location = new System.Drawing.Point(3, 5);
            this.m_lblConfigFile.Name = MYNJYWKWEJ.KSRPWLJPBG(4945);
            this.m_lblConfigFile.Size = new System.Drawing.Size(26, 13);
            this.m_lblConfigFile.TabIndex = 0;
            this.m_lblConfigFile.Text = MYNJYWKWEJ.KSRPWLJPBG(4929);
            this.m_lblConfigFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbFilePath
            // 
            this.m_tbFilePath.Location = new System.Drawing.Point(127, 3);
            this.m_tbFilePath.Name = MYNJYWKWEJ.KSRPWLJPBG(4905);
            this.m_tbFilePath.Size = new System.Drawing.Size(340, 18);
            this.m_tbFilePath.TabIndex = 1;
            this.m_tbFilePath.TextChanged += new System.EventHandler(this.OnFilePathTextChanged);
            // 
            // m_btnFileSelection
            // 
            this.m_btnFileSelection.Location = new System.Drawing.Point(473, 3);
            this.m_btnFileSelection.Name = MYNJYWKWEJ.KSRPWLJPBG(5647);
            this.m_btnFileSelection.Size = new System.Drawing.Size(24, 17);
            this.m_btnFileSelection.TabIndex = 2;
            this.m_btnFileSelection.Text = MYNJYWKWEJ.KSRPWLJPBG(5615);
            this.m_btnFileSelection.Click += new System.EventHandler(this.OnFileSelectionClick);
            // 
            // m_errorProvider
            // 
        
            this.m_errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.m_errorProvider.ContainerControl = this;
            this.m_errorProvider.RightToLeft = true;
            // 
            // SetModbusConfigurationFileSelectionPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_gbConfigFile);
            this.Name = MYNJYWKWEJ.KSRPWLJPBG(5566);
            this.m_gbConfigFile.ResumeLayout(false);
            this.m_gbConfigFile.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NGroupBox m_gbConfigFile;
        private Label m_lblConfigFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Nevron.UI.WinForm.Controls.NTextBox m_tbFilePath;
        private Nevron.UI.WinForm.Controls.NButton m_btnFileSelection;
        private System.Windows.Forms.ErrorProvider m_errorProvider;
    }
}

namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class ExportDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonSave = new System.Windows.Forms.Button();
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlPrefixHelp = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlNewFolderHelp = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlLocationHelp = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlExportLocation = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlLocation = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlFilenamePrefix = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlNewFolder = new DevExpress.XtraEditors.LabelControl();
            this.m_textEditPrefix = new DevExpress.XtraEditors.TextEdit();
            this.m_textEditNewFolder = new DevExpress.XtraEditors.TextEdit();
            this.m_fileDirBrowser = new Controls.FileDirBrowser();
            this.m_comboBoxEditExportType = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_exportPanel = new ExportPanel();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.m_flowLayoutPanelButtons.SuspendLayout();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditPrefix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditNewFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditExportType.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // m_tableLayoutPanelMain
            //
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_flowLayoutPanelButtons, 0, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_exportPanel, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanel, 0, 1);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 3;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(375, 508);
            this.m_tableLayoutPanelMain.TabIndex = 1;
            //
            // m_flowLayoutPanelButtons
            //
            this.m_flowLayoutPanelButtons.AutoSize = true;
            this.m_flowLayoutPanelButtons.Controls.Add(this.m_buttonCancel);
            this.m_flowLayoutPanelButtons.Controls.Add(this.m_buttonSave);
            this.m_flowLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.m_flowLayoutPanelButtons.Location = new System.Drawing.Point(10, 475);
            this.m_flowLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(10, 7, 10, 10);
            this.m_flowLayoutPanelButtons.Name = "m_flowLayoutPanelButtons";
            this.m_flowLayoutPanelButtons.Size = new System.Drawing.Size(355, 23);
            this.m_flowLayoutPanelButtons.TabIndex = 1;
            //
            // m_buttonCancel
            //
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Location = new System.Drawing.Point(280, 0);
            this.m_buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.m_buttonCancel.TabIndex = 2;
            this.m_buttonCancel.Text = "Cancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            //
            // m_buttonSave
            //
            this.m_buttonSave.Location = new System.Drawing.Point(198, 0);
            this.m_buttonSave.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.m_buttonSave.Name = "m_buttonSave";
            this.m_buttonSave.Size = new System.Drawing.Size(75, 23);
            this.m_buttonSave.TabIndex = 1;
            this.m_buttonSave.Text = "Save";
            this.m_buttonSave.UseVisualStyleBackColor = true;
            this.m_buttonSave.Click += new System.EventHandler(this.OnButtonSaveClick);
            //
            // m_tableLayoutPanel
            //
            this.m_tableLayoutPanel.AutoSize = true;
            this.m_tableLayoutPanel.ColumnCount = 3;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.Controls.Add(this.m_labelControlPrefixHelp, 2, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelControlNewFolderHelp, 2, 3);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelControlLocationHelp, 2, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelControlExportLocation, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelControlLocation, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelControlFilenamePrefix, 0, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelControlNewFolder, 0, 3);
            this.m_tableLayoutPanel.Controls.Add(this.m_textEditPrefix, 1, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_textEditNewFolder, 1, 3);
            this.m_tableLayoutPanel.Controls.Add(this.m_fileDirBrowser, 1, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_comboBoxEditExportType, 1, 0);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(10, 361);
            this.m_tableLayoutPanel.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 4;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(355, 104);
            this.m_tableLayoutPanel.TabIndex = 3;
            //
            // m_labelControlPrefixHelp
            //
            this.m_labelControlPrefixHelp.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlPrefixHelp.Location = new System.Drawing.Point(332, 55);
            this.m_labelControlPrefixHelp.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlPrefixHelp.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlPrefixHelp.Name = "m_labelControlPrefixHelp";
            this.m_labelControlPrefixHelp.Size = new System.Drawing.Size(20, 20);
            this.m_labelControlPrefixHelp.TabIndex = 21;
            this.m_labelControlPrefixHelp.ToolTip = "Prefix must be a valid Windows file name.";
            //
            // m_labelControlNewFolderHelp
            //
            this.m_labelControlNewFolderHelp.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlNewFolderHelp.Location = new System.Drawing.Point(332, 81);
            this.m_labelControlNewFolderHelp.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlNewFolderHelp.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlNewFolderHelp.Name = "m_labelControlNewFolderHelp";
            this.m_labelControlNewFolderHelp.Size = new System.Drawing.Size(20, 20);
            this.m_labelControlNewFolderHelp.TabIndex = 20;
            this.m_labelControlNewFolderHelp.ToolTip = "New folder must be a valid Windows file name.";
            //
            // m_labelControlLocationHelp
            //
            this.m_labelControlLocationHelp.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlLocationHelp.Location = new System.Drawing.Point(332, 29);
            this.m_labelControlLocationHelp.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlLocationHelp.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlLocationHelp.Name = "m_labelControlLocationHelp";
            this.m_labelControlLocationHelp.Size = new System.Drawing.Size(20, 20);
            this.m_labelControlLocationHelp.TabIndex = 19;
            this.m_labelControlLocationHelp.ToolTip = "Select the base location where the export data will be written.\r\nCreate a subfol" +
		"der using the \'New folder\' input";
            //
            // m_labelControlExportLocation
            //
            this.m_labelControlExportLocation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlExportLocation.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlExportLocation.Name = "m_labelControlExportLocation";
            this.m_labelControlExportLocation.Size = new System.Drawing.Size(49, 13);
            this.m_labelControlExportLocation.TabIndex = 0;
            this.m_labelControlExportLocation.Text = "Data format";
            //
            // m_labelControlLocation
            //
            this.m_labelControlLocation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlLocation.Location = new System.Drawing.Point(3, 32);
            this.m_labelControlLocation.Name = "m_labelControlLocation";
            this.m_labelControlLocation.Size = new System.Drawing.Size(44, 13);
            this.m_labelControlLocation.TabIndex = 1;
            this.m_labelControlLocation.Text = "Location";
            //
            // m_labelControlFilenamePrefix
            //
            this.m_labelControlFilenamePrefix.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlFilenamePrefix.Location = new System.Drawing.Point(3, 58);
            this.m_labelControlFilenamePrefix.Name = "m_labelControlFilenamePrefix";
            this.m_labelControlFilenamePrefix.Size = new System.Drawing.Size(77, 13);
            this.m_labelControlFilenamePrefix.TabIndex = 2;
            this.m_labelControlFilenamePrefix.Text = "Filename prefix";
            //
            // m_labelControlNewFolder
            //
            this.m_labelControlNewFolder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlNewFolder.Location = new System.Drawing.Point(3, 84);
            this.m_labelControlNewFolder.Name = "m_labelControlNewFolder";
            this.m_labelControlNewFolder.Size = new System.Drawing.Size(56, 13);
            this.m_labelControlNewFolder.TabIndex = 3;
            this.m_labelControlNewFolder.Text = "New Folder";
            //
            // m_textEditPrefix
            //
            this.m_textEditPrefix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_textEditPrefix.Location = new System.Drawing.Point(86, 55);
            this.m_textEditPrefix.Name = "m_textEditPrefix";
            this.m_textEditPrefix.Size = new System.Drawing.Size(240, 20);
            this.m_textEditPrefix.TabIndex = 5;
            this.m_textEditPrefix.TextChanged += new System.EventHandler(this.OnPrefixTextChanged);
            //
            // m_textEditNewFolder
            //
            this.m_textEditNewFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_textEditNewFolder.Location = new System.Drawing.Point(86, 81);
            this.m_textEditNewFolder.Name = "m_textEditNewFolder";
            this.m_textEditNewFolder.Size = new System.Drawing.Size(240, 20);
            this.m_textEditNewFolder.TabIndex = 6;
            this.m_textEditNewFolder.TextChanged += new System.EventHandler(this.OnFolderTextChanged);
            //
            // m_fileDirBrowser
            //
            this.m_fileDirBrowser.DefaultDirectory = null;
            this.m_fileDirBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_fileDirBrowser.ErrorText = "";
            this.m_fileDirBrowser.FileFilter = null;
            this.m_fileDirBrowser.IsBrowsingForFile = false;
            this.m_fileDirBrowser.Location = new System.Drawing.Point(86, 29);
            this.m_fileDirBrowser.Name = "m_fileDirBrowser";
            this.m_fileDirBrowser.SelectedPath = "";
            this.m_fileDirBrowser.Size = new System.Drawing.Size(240, 20);
            this.m_fileDirBrowser.TabIndex = 7;
            this.m_fileDirBrowser.SelectedPathChanged += new System.Action<Controls.FileDirBrowser, string>(this.OnSelectedPathChanged);
            //
            // m_comboBoxEditExportType
            //
            this.m_comboBoxEditExportType.Location = new System.Drawing.Point(86, 3);
            this.m_comboBoxEditExportType.Name = "m_comboBoxEditExportType";
            this.m_comboBoxEditExportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.m_comboBoxEditExportType.Size = new System.Drawing.Size(141, 20);
            this.m_comboBoxEditExportType.TabIndex = 4;
            this.m_comboBoxEditExportType.TextChanged += new System.EventHandler(this.OnExportTypeTextChanged);
            //
            // m_exportPanel
            //
            this.m_exportPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_exportPanel.ImagePlotExportConfiguration = new DataHandling.Export.ImagePlotExportConfiguration { ImageFormat = System.Drawing.Imaging.ImageFormat.Jpeg, ImageQualityPercent = 95, ImageSize = new System.Drawing.Size(0, 0) };
            this.m_exportPanel.Location = new System.Drawing.Point(10, 10);
            this.m_exportPanel.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.m_exportPanel.Name = "m_exportPanel";
            this.m_exportPanel.PlotImageSize = new System.Drawing.Size(0, 0);
            this.m_exportPanel.Size = new System.Drawing.Size(355, 348);
            this.m_exportPanel.TabIndex = 2;
            this.m_exportPanel.DataSelectionChanged += new System.EventHandler(this.OnExportPanelDataSelectionChanged);
            //
            // ExportDialog
            //
            this.AcceptButton = this.m_buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.m_buttonCancel;
            this.ClientSize = new System.Drawing.Size(375, 508);
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ExportDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export";
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            this.m_flowLayoutPanelButtons.ResumeLayout(false);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditPrefix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditNewFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditExportType.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private System.Windows.Forms.FlowLayoutPanel m_flowLayoutPanelButtons;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.Button m_buttonSave;
        private ExportPanel m_exportPanel;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private DevExpress.XtraEditors.LabelControl m_labelControlExportLocation;
        private DevExpress.XtraEditors.LabelControl m_labelControlLocation;
        private DevExpress.XtraEditors.LabelControl m_labelControlFilenamePrefix;
        private DevExpress.XtraEditors.LabelControl m_labelControlNewFolder;
        private DevExpress.XtraEditors.TextEdit m_textEditPrefix;
        private DevExpress.XtraEditors.TextEdit m_textEditNewFolder;
        private Controls.FileDirBrowser m_fileDirBrowser;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditExportType;
        private DevExpress.XtraEditors.LabelControl m_labelControlLocationHelp;
        private DevExpress.XtraEditors.LabelControl m_labelControlPrefixHelp;
        private DevExpress.XtraEditors.LabelControl m_labelControlNewFolderHelp;
    }
}

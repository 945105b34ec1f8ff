namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.FirmwareUpgrade.Panes
{
    internal partial class FirmwareUpgradePane
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._textBoxFirmwareFile = new System.Windows.Forms.TextBox();
            this._buttonBrowse = new System.Windows.Forms.Button();
            this._listViewModules = new System.Windows.Forms.ListView();
            this._columnModule = new System.Windows.Forms.ColumnHeader();
            this._columnVersion = new System.Windows.Forms.ColumnHeader();
            this._columnError = new System.Windows.Forms.ColumnHeader();
            SuspendLayout();
            // 
            // _textBoxFirmwareFile
            // 
            this._textBoxFirmwareFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._textBoxFirmwareFile.Location = new System.Drawing.Point(3, 5);
            this._textBoxFirmwareFile.Name = "_textBoxFirmwareFile";
            this._textBoxFirmwareFile.ReadOnly = true;
            this._textBoxFirmwareFile.Size = new System.Drawing.Size(498, 20);
            this._textBoxFirmwareFile.TabIndex = 0;
            // 
            // _buttonBrowse
            // 
            this._buttonBrowse.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._buttonBrowse.Location = new System.Drawing.Point(507, 3);
            this._buttonBrowse.Name = "_buttonBrowse";
            this._buttonBrowse.Size = new System.Drawing.Size(30, 23);
            this._buttonBrowse.TabIndex = 1;
            this._buttonBrowse.Text = "...";
            this._buttonBrowse.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // _listViewModules
            // 
            this._listViewModules.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._listViewModules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this._columnModule, this._columnVersion, this._columnError });
            this._listViewModules.Location = new System.Drawing.Point(3, 32);
            this._listViewModules.Name = "_listViewModules";
            this._listViewModules.Size = new System.Drawing.Size(534, 265);
            this._listViewModules.TabIndex = 2;
            this._listViewModules.View = System.Windows.Forms.View.Details;
            this._columnModule.Width = 180;
            this._columnVersion.Text = FirmwareUpgradeResources.FirmwareUpgradePane_Version;
            this._columnVersion.Width = 180;
            this._columnError.Width = 170;
            // 
            // FirmwareUpgradePane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(this._listViewModules);
            Controls.Add(this._buttonBrowse);
            Controls.Add(this._textBoxFirmwareFile);
            LongDescriptionText = FirmwareUpgradeResources.DescriptorText;
            Name = "FirmwareUpgradePane";
            ShortDescriptionText = FirmwareUpgradeResources.MessageBoxTitle_FirmwareUpgrade;
            Title = FirmwareUpgradeResources.MessageBoxTitle_FirmwareUpgrade;
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.TextBox _textBoxFirmwareFile;
        private System.Windows.Forms.Button _buttonBrowse;
        private System.Windows.Forms.ListView _listViewModules;
        private System.Windows.Forms.ColumnHeader _columnModule;
        private System.Windows.Forms.ColumnHeader _columnVersion;
        private System.Windows.Forms.ColumnHeader _columnError;
    }
}

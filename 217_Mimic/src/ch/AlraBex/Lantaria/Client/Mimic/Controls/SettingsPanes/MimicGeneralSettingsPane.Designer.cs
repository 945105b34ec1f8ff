namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.SettingsPanes
{
    partial class MimicGeneralSettingsPane
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelMain;
        private DevExpress.XtraEditors.GroupControl _groupControlMimicTabLoading;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelValues;
        private DevExpress.XtraEditors.LabelControl _labelControlOnTabDisplayHelp;
        private DevExpress.XtraEditors.LabelControl _labelControlOnProjectOpeningHelp;
        private DevExpress.XtraEditors.CheckEdit _checkEditOnTabDisplay;
        private DevExpress.XtraEditors.CheckEdit _checkEditOnProjectOpening;
        private DevExpress.XtraEditors.LabelControl _labelControlRestartNeeded;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MimicGeneralSettingsPane));
            this._tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this._groupControlMimicTabLoading = new DevExpress.XtraEditors.GroupControl();
            this._tableLayoutPanelValues = new System.Windows.Forms.TableLayoutPanel();
            this._labelControlOnTabDisplayHelp = new DevExpress.XtraEditors.LabelControl();
            this._labelControlOnProjectOpeningHelp = new DevExpress.XtraEditors.LabelControl();
            this._checkEditOnTabDisplay = new DevExpress.XtraEditors.CheckEdit();
            this._checkEditOnProjectOpening = new DevExpress.XtraEditors.CheckEdit();
            this._labelControlRestartNeeded = new DevExpress.XtraEditors.LabelControl();
            this._tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._groupControlMimicTabLoading)).BeginInit();
            this._groupControlMimicTabLoading.SuspendLayout();
            this._tableLayoutPanelValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkEditOnTabDisplay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkEditOnProjectOpening.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // TableLayoutPanelMain
            // 
            this._tableLayoutPanelMain.ColumnCount = 1;
            this._tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelMain.Controls.Add(this._groupControlMimicTabLoading, 0, 0);
            this._tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelMain.Location = new System.Drawing.Point(5, 5);
            this._tableLayoutPanelMain.Name = "_tableLayoutPanelMain";
            this._tableLayoutPanelMain.RowCount = 2;
            this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelMain.Size = new System.Drawing.Size(390, 310);
            this._tableLayoutPanelMain.TabIndex = 0;
            // 
            // groupControlMimicTabLoading
            // 
            this._groupControlMimicTabLoading.AutoSize = true;
            this._groupControlMimicTabLoading.Controls.Add(this._tableLayoutPanelValues);
            this._groupControlMimicTabLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this._groupControlMimicTabLoading.Location = new System.Drawing.Point(3, 3);
            this._groupControlMimicTabLoading.Name = "_groupControlMimicTabLoading";
            this._groupControlMimicTabLoading.Size = new System.Drawing.Size(384, 109);
            this._groupControlMimicTabLoading.TabIndex = 0;
            this._groupControlMimicTabLoading.Text = "Mimic";
            // 
            // tableLayoutPanelValues
            // 
            this._tableLayoutPanelValues.AutoSize = true;
            this._tableLayoutPanelValues.ColumnCount = 3;
            this._tableLayoutPanelValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tableLayoutPanelValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this._tableLayoutPanelValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanelValues.Controls.Add(this._labelControlOnTabDisplayHelp, 1, 1);
            this._tableLayoutPanelValues.Controls.Add(this._labelControlOnProjectOpeningHelp, 1, 0);
            this._tableLayoutPanelValues.Controls.Add(this._checkEditOnTabDisplay, 0, 1);
            this._tableLayoutPanelValues.Controls.Add(this._checkEditOnProjectOpening, 0, 0);
            this._tableLayoutPanelValues.Controls.Add(this._labelControlRestartNeeded, 0, 2);
            this._tableLayoutPanelValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanelValues.Location = new System.Drawing.Point(2, 23);
            this._tableLayoutPanelValues.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanelValues.Name = "_tableLayoutPanelValues";
            this._tableLayoutPanelValues.RowCount = 3;
            this._tableLayoutPanelValues.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelValues.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelValues.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tableLayoutPanelValues.Size = new System.Drawing.Size(380, 84);
            this._tableLayoutPanelValues.TabIndex = 3;
            // 
            // labelControlOnTabDisplayHelp
            // 
            this._labelControlOnTabDisplayHelp.Appearance.Options.UseImage = true;
            this._labelControlOnTabDisplayHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelControlOnTabDisplayHelp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("_labelControlOnTabDisplayHelp.ImageOptions.Image")));
            this._labelControlOnTabDisplayHelp.Location = new System.Drawing.Point(118, 29);
            this._labelControlOnTabDisplayHelp.Margin = new System.Windows.Forms.Padding(0);
            this._labelControlOnTabDisplayHelp.MinimumSize = new System.Drawing.Size(30, 29);
            this._labelControlOnTabDisplayHelp.Name = "_labelControlOnTabDisplayHelp";
            this._labelControlOnTabDisplayHelp.Size = new System.Drawing.Size(30, 29);
            this._labelControlOnTabDisplayHelp.TabIndex = 35;
            this._labelControlOnTabDisplayHelp.ToolTip = "Mimics tabs are loaded when clicking on a mimic in the Project Tree.";
            // 
            // labelControlOnProjectOpeningHelp
            // 
            this._labelControlOnProjectOpeningHelp.Appearance.Options.UseImage = true;
            this._labelControlOnProjectOpeningHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelControlOnProjectOpeningHelp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("_labelControlOnProjectOpeningHelp.ImageOptions.Image")));
            this._labelControlOnProjectOpeningHelp.Location = new System.Drawing.Point(118, 0);
            this._labelControlOnProjectOpeningHelp.Margin = new System.Windows.Forms.Padding(0);
            this._labelControlOnProjectOpeningHelp.MinimumSize = new System.Drawing.Size(30, 29);
            this._labelControlOnProjectOpeningHelp.Name = "_labelControlOnProjectOpeningHelp";
            this._labelControlOnProjectOpeningHelp.Size = new System.Drawing.Size(30, 29);
            this._labelControlOnProjectOpeningHelp.TabIndex = 34;
            this._labelControlOnProjectOpeningHelp.ToolTip = "Upon opening a project, all the project mimics tabs are loaded.";
            // 
            // _checkEditOnTabDisplay
            // 
            this._checkEditOnTabDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this._checkEditOnTabDisplay.Location = new System.Drawing.Point(3, 32);
            this._checkEditOnTabDisplay.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this._checkEditOnTabDisplay.Name = "_checkEditOnTabDisplay";
            this._checkEditOnTabDisplay.Properties.AutoWidth = true;
            this._checkEditOnTabDisplay.Properties.Caption = "On Tab Display";
            this._checkEditOnTabDisplay.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._checkEditOnTabDisplay.Properties.RadioGroupIndex = 0;
            this._checkEditOnTabDisplay.Size = new System.Drawing.Size(115, 23);
            this._checkEditOnTabDisplay.TabIndex = 33;
            this._checkEditOnTabDisplay.TabStop = false;
            // 
            // checkEditOnProjectOpening
            // 
            this._checkEditOnProjectOpening.Dock = System.Windows.Forms.DockStyle.Fill;
            this._checkEditOnProjectOpening.Location = new System.Drawing.Point(3, 3);
            this._checkEditOnProjectOpening.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this._checkEditOnProjectOpening.Name = "_checkEditOnProjectOpening";
            this._checkEditOnProjectOpening.Properties.AutoWidth = true;
            this._checkEditOnProjectOpening.Properties.Caption = "On Project Opening";
            this._checkEditOnProjectOpening.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this._checkEditOnProjectOpening.Properties.RadioGroupIndex = 0;
            this._checkEditOnProjectOpening.Size = new System.Drawing.Size(115, 23);
            this._checkEditOnProjectOpening.TabIndex = 32;
            this._checkEditOnProjectOpening.TabStop = false;
            // 
            // LabelControlRestartNeeded
            // 
            this._tableLayoutPanelValues.SetColumnSpan(this._labelControlRestartNeeded, 3);
            this._labelControlRestartNeeded.Location = new System.Drawing.Point(3, 68);
            this._labelControlRestartNeeded.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this._labelControlRestartNeeded.Name = "_labelControlRestartNeeded";
            this._labelControlRestartNeeded.Size = new System.Drawing.Size(266, 13);
            this._labelControlRestartNeeded.TabIndex = 36;
            this._labelControlRestartNeeded.Text = "(Restart needed to take effect on next client start)";
            // 
            // MimicGeneralSettingsPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanelMain);
            this.GroupName = "Mimic";
            this.Name = "MimicGeneralSettingsPane";
            this.SettingsItemName = "Mimic";
            this._tableLayoutPanelMain.ResumeLayout(false);
            this._tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._groupControlMimicTabLoading)).EndInit();
            this._groupControlMimicTabLoading.ResumeLayout(false);
            this._groupControlMimicTabLoading.PerformLayout();
            this._tableLayoutPanelValues.ResumeLayout(false);
            this._tableLayoutPanelValues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._checkEditOnTabDisplay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._checkEditOnProjectOpening.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

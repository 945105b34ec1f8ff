namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.SetLicense.Panes
{
    partial class SetLicense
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._lblLicenseFile = new DevExpress.XtraEditors.LabelControl();
            this._buttonLicenseFile = new DevExpress.XtraEditors.ButtonEdit();
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._buttonLicenseFile.Properties)).BeginInit();
            this.m_tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblLicenseFile
            // 
            this._lblLicenseFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblLicenseFile.Location = new System.Drawing.Point(3, 27);
            this._lblLicenseFile.Name = "_lblLicenseFile";
            this._lblLicenseFile.Size = new System.Drawing.Size(77, 18);
            this._lblLicenseFile.TabIndex = 1;
            this._lblLicenseFile.Text = "License file:";
            // 
            // _buttonLicenseFile
            // 
            this._buttonLicenseFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this._buttonLicenseFile.Location = new System.Drawing.Point(86, 27);
            this._buttonLicenseFile.Name = "_buttonLicenseFile";
            this._buttonLicenseFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._buttonLicenseFile.Properties.ValidateOnEnterKey = true;
            this._buttonLicenseFile.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnButtonLicenseFileClick);
            this._buttonLicenseFile.Size = new System.Drawing.Size(431, 26);
            this._buttonLicenseFile.TabIndex = 0;
            this._buttonLicenseFile.EditValueChanged += new System.EventHandler(this.OnLicenseFileValueChanged);
            this._buttonLicenseFile.Validating += new System.ComponentModel.CancelEventHandler(this.OnLicenseFileValidating);
            // 
            // m_tlpMain
            // 
            this.m_tlpMain.ColumnCount = 2;
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Controls.Add(this._buttonLicenseFile, 1, 1);
            this.m_tlpMain.Controls.Add(this._lblLicenseFile, 0, 1);
            this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMain.Location = new System.Drawing.Point(10, 10);
            this.m_tlpMain.Name = "m_tlpMain";
            this.m_tlpMain.RowCount = 3;
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMain.Size = new System.Drawing.Size(520, 280);
            this.m_tlpMain.TabIndex = 0;
            // 
            // SetLicense
            // 
            this.Controls.Add(this.m_tlpMain);
            this.DescriptionText = "Please select software license.";
            this.LongDescriptionText = "Please select software license.";
            this.Name = "SetLicense";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShortDescriptionText = "Software License";
            this.Title = "Software License";
            ((System.ComponentModel.ISupportInitialize)(this._buttonLicenseFile.Properties)).EndInit();
            this.m_tlpMain.ResumeLayout(false);
            this.m_tlpMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl _lblLicenseFile;
        private DevExpress.XtraEditors.ButtonEdit _buttonLicenseFile;
        private System.Windows.Forms.TableLayoutPanel m_tlpMain;

       
    }
}

namespace ch.AlraBex.Lantaria.Controls
{
    partial class LoginControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private DevExpress.XtraEditors.LabelControl m_labelControlUser;
        private DevExpress.XtraEditors.LabelControl m_labelControlPassword;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditUser;
        private DevExpress.XtraEditors.TextEdit m_textEditPassword;
        private DevExpress.XtraEditors.LabelControl m_labelCurrentUserLevel;
        private DevExpress.XtraEditors.LabelControl m_labelCurrentUserLevelValue;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelBottom;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditDomain;
        private DevExpress.XtraEditors.LabelControl m_labelControlDomain;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_imageComboBoxEditDomain = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_labelControlUser = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlPassword = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditUser = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.m_tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelCurrentUserLevelValue = new DevExpress.XtraEditors.LabelControl();
            this.m_labelCurrentUserLevel = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlDomain = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditDomain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditPassword.Properties)).BeginInit();
            this.m_tableLayoutPanelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 3;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tableLayoutPanel.Controls.Add(this.m_imageComboBoxEditDomain, 1, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelControlUser, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelControlPassword, 0, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_imageComboBoxEditUser, 1, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_textEditPassword, 1, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_tableLayoutPanelBottom, 0, 3);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelControlDomain, 0, 0);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(10, 10);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.m_tableLayoutPanel.RowCount = 4;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(230, 130);
            this.m_tableLayoutPanel.TabIndex = 0;
            // 
            // m_imageComboBoxEditDomain
            // 
            this.m_imageComboBoxEditDomain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imageComboBoxEditDomain.Location = new System.Drawing.Point(60, 8);
            this.m_imageComboBoxEditDomain.Name = "m_imageComboBoxEditDomain";
            this.m_imageComboBoxEditDomain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditDomain.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_imageComboBoxEditDomain.Size = new System.Drawing.Size(123, 20);
            this.m_imageComboBoxEditDomain.TabIndex = 9;
            // 
            // m_labelControlUser
            // 
            this.m_labelControlUser.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlUser.Location = new System.Drawing.Point(3, 37);
            this.m_labelControlUser.Name = "m_labelControlUser";
            this.m_labelControlUser.Size = new System.Drawing.Size(51, 13);
            this.m_labelControlUser.TabIndex = 10;
            this.m_labelControlUser.Text = "User:";
            // 
            // m_labelControlPassword
            // 
            this.m_labelControlPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlPassword.Location = new System.Drawing.Point(3, 63);
            this.m_labelControlPassword.Name = "m_labelControlPassword";
            this.m_labelControlPassword.Size = new System.Drawing.Size(50, 13);
            this.m_labelControlPassword.TabIndex = 12;
            this.m_labelControlPassword.Text = "Password:";
            // 
            // m_imageComboBoxEditUser
            // 
            this.m_imageComboBoxEditUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imageComboBoxEditUser.Location = new System.Drawing.Point(60, 34);
            this.m_imageComboBoxEditUser.Name = "m_imageComboBoxEditUser";
            this.m_imageComboBoxEditUser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditUser.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_imageComboBoxEditUser.Size = new System.Drawing.Size(123, 20);
            this.m_imageComboBoxEditUser.TabIndex = 11;
            this.m_imageComboBoxEditUser.SelectedIndexChanged += new System.EventHandler(this.OnUserSelectedIndexChanged);
            this.m_imageComboBoxEditUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnUserKeyDown);
            // 
            // m_textEditPassword
            // 
            this.m_textEditPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_textEditPassword.Location = new System.Drawing.Point(60, 60);
            this.m_textEditPassword.Name = "m_textEditPassword";
            this.m_textEditPassword.Properties.PasswordChar = '*';
            this.m_textEditPassword.Size = new System.Drawing.Size(123, 20);
            this.m_textEditPassword.TabIndex = 13;
            this.m_textEditPassword.EditValueChanged += new System.EventHandler(this.OnPasswordTextChanged);
            this.m_textEditPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnPasswordKeyPress);
            // 
            // m_tableLayoutPanelBottom
            // 
            this.m_tableLayoutPanelBottom.AutoSize = true;
            this.m_tableLayoutPanelBottom.ColumnCount = 2;
            this.m_tableLayoutPanel.SetColumnSpan(this.m_tableLayoutPanelBottom, 3);
            this.m_tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelBottom.Controls.Add(this.m_labelCurrentUserLevelValue, 1, 0);
            this.m_tableLayoutPanelBottom.Controls.Add(this.m_labelCurrentUserLevel, 0, 0);
            this.m_tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelBottom.Location = new System.Drawing.Point(0, 83);
            this.m_tableLayoutPanelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelBottom.Name = "m_tableLayoutPanelBottom";
            this.m_tableLayoutPanelBottom.RowCount = 1;
            this.m_tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBottom.Size = new System.Drawing.Size(230, 47);
            this.m_tableLayoutPanelBottom.TabIndex = 7;
            // 
            // m_labelCurrentUserLevelValue
            // 
            this.m_labelCurrentUserLevelValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelCurrentUserLevelValue.Location = new System.Drawing.Point(99, 3);
            this.m_labelCurrentUserLevelValue.Name = "m_labelCurrentUserLevelValue";
            this.m_labelCurrentUserLevelValue.Size = new System.Drawing.Size(25, 13);
            this.m_labelCurrentUserLevelValue.TabIndex = 6;
            this.m_labelCurrentUserLevelValue.Text = "-";
            // 
            // m_labelCurrentUserLevel
            // 
            this.m_labelCurrentUserLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelCurrentUserLevel.Location = new System.Drawing.Point(3, 3);
            this.m_labelCurrentUserLevel.Name = "m_labelCurrentUserLevel";
            this.m_labelCurrentUserLevel.Size = new System.Drawing.Size(90, 13);
            this.m_labelCurrentUserLevel.TabIndex = 5;
            this.m_labelCurrentUserLevel.Text = "Current user level:";
            // 
            // m_labelControlDomain
            // 
            this.m_labelControlDomain.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlDomain.Location = new System.Drawing.Point(3, 11);
            this.m_labelControlDomain.Name = "m_labelControlDomain";
            this.m_labelControlDomain.Size = new System.Drawing.Size(39, 13);
            this.m_labelControlDomain.TabIndex = 8;
            this.m_labelControlDomain.Text = "Domain:";
            // 
            // LoginControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.BorderColor = System.Drawing.Color.Red;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseBorderColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "LoginControl";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(250, 150);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditDomain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditPassword.Properties)).EndInit();
            this.m_tableLayoutPanelBottom.ResumeLayout(false);
            this.m_tableLayoutPanelBottom.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

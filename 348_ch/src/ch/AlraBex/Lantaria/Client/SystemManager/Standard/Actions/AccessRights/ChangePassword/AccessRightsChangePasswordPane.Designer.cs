namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.AccessRights.ChangePassword
{
    partial class AccessRightsChangePasswordPane
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Generated Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tlpPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblCurrenUser = new System.Windows.Forms.Label();
            this.m_gbxMaster = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtMasterNewPassword = new Nevron.UI.WinForm.Controls.NTextBox();
            this.m_txtMasterConfirmPassword = new Nevron.UI.WinForm.Controls.NTextBox();
            this.m_lblMasterNewPassword = new System.Windows.Forms.Label();
            this.m_lblMasterConfirmPassword = new System.Windows.Forms.Label();
            this.m_gbxAdmin = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtAdminNewPassword = new Nevron.UI.WinForm.Controls.NTextBox();
            this.m_txtAdminConfirmPassword = new Nevron.UI.WinForm.Controls.NTextBox();
            this.m_lblAdminNewPassword = new System.Windows.Forms.Label();
            this.m_lblAdminConfirmPassword = new System.Windows.Forms.Label();
            this.m_gbxLogin = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblUserLevel = new System.Windows.Forms.Label();
            this.m_tlpPanel.SuspendLayout();
            this.m_gbxMaster.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.m_gbxAdmin.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.m_gbxLogin.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tlpPanel
            // 
            this.m_tlpPanel.ColumnCount = 1;
            this.m_tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpPanel.Controls.Add(this.m_gbxMaster, 0, 1);
            this.m_tlpPanel.Controls.Add(this.m_gbxAdmin, 0, 1);
            this.m_tlpPanel.Controls.Add(this.m_gbxLogin, 0, 0);
            this.m_tlpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpPanel.Location = new System.Drawing.Point(0, 0);
            this.m_tlpPanel.Name = "m_tlpPanel";
            this.m_tlpPanel.RowCount = 4;
            this.m_tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.m_tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpPanel.Size = new System.Drawing.Size(542, 320);
            this.m_tlpPanel.TabIndex = 0;
            // 
            // m_gbxMaster
            // 
            this.m_gbxMaster.Controls.Add(this.tableLayoutPanel2);
            this.m_gbxMaster.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbxMaster.Location = new System.Drawing.Point(10, 75);
            this.m_gbxMaster.Margin = new System.Windows.Forms.Padding(10);
            this.m_gbxMaster.Name = "m_gbxMaster";
            this.m_gbxMaster.Size = new System.Drawing.Size(522, 80);
            this.m_gbxMaster.TabIndex = 1;
            this.m_gbxMaster.TabStop = false;
            this.m_gbxMaster.Text = "Change Master Level Password";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.m_txtMasterNewPassword, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_txtMasterConfirmPassword, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_lblMasterNewPassword, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_lblMasterConfirmPassword, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(516, 61);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // m_txtMasterNewPassword
            // 
            this.m_txtMasterNewPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtMasterNewPassword.Location = new System.Drawing.Point(108, 5);
            this.m_txtMasterNewPassword.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtMasterNewPassword.Name = "m_txtMasterNewPassword";
            this.m_txtMasterNewPassword.PasswordChar = '*';
            this.m_txtMasterNewPassword.Size = new System.Drawing.Size(403, 20);
            this.m_txtMasterNewPassword.TabIndex = 0;
            this.m_txtMasterNewPassword.TextChanged += new System.EventHandler(this.OnMasterNewPasswordTextChanged);
            this.m_txtMasterNewPassword.Leave += new System.EventHandler(this.OnMasterNewPasswordLeave);
            // 
            // m_txtMasterConfirmPassword
            // 
            this.m_txtMasterConfirmPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtMasterConfirmPassword.Location = new System.Drawing.Point(108, 35);
            this.m_txtMasterConfirmPassword.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtMasterConfirmPassword.Name = "m_txtMasterConfirmPassword";
            this.m_txtMasterConfirmPassword.PasswordChar = '*';
            this.m_txtMasterConfirmPassword.Size = new System.Drawing.Size(403, 20);
            this.m_txtMasterConfirmPassword.TabIndex = 1;
            this.m_txtMasterConfirmPassword.TextChanged += new System.EventHandler(this.OnMasterConfirmPasswordTextChanged);
            this.m_txtMasterConfirmPassword.Leave += new System.EventHandler(this.OnMasterConfirmPasswordLeave);
            // 
            // m_lblMasterNewPassword
            // 
            this.m_lblMasterNewPassword.AutoSize = true;
            this.m_lblMasterNewPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblMasterNewPassword.Location = new System.Drawing.Point(3, 0);
            this.m_lblMasterNewPassword.Name = "m_lblMasterNewPassword";
            this.m_lblMasterNewPassword.Size = new System.Drawing.Size(97, 30);
            this.m_lblMasterNewPassword.TabIndex = 2;
            this.m_lblMasterNewPassword.Text = "New Password:";
            this.m_lblMasterNewPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblMasterConfirmPassword
            // 
            this.m_lblMasterConfirmPassword.AutoSize = true;
            this.m_lblMasterConfirmPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblMasterConfirmPassword.Location = new System.Drawing.Point(3, 30);
            this.m_lblMasterConfirmPassword.Name = "m_lblMasterConfirmPassword";
            this.m_lblMasterConfirmPassword.Size = new System.Drawing.Size(97, 30);
            this.m_lblMasterConfirmPassword.TabIndex = 3;
            this.m_lblMasterConfirmPassword.Text = "Confirm Password:";
            this.m_lblMasterConfirmPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_gbxAdmin
            // 
            this.m_gbxAdmin.Controls.Add(this.tableLayoutPanel3);
            this.m_gbxAdmin.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbxAdmin.Location = new System.Drawing.Point(10, 175);
            this.m_gbxAdmin.Margin = new System.Windows.Forms.Padding(10);
            this.m_gbxAdmin.Name = "m_gbxAdmin";
            this.m_gbxAdmin.Size = new System.Drawing.Size(522, 80);
            this.m_gbxAdmin.TabIndex = 2;
            this.m_gbxAdmin.TabStop = false;
            this.m_gbxAdmin.Text = "Change Administrator Level Password";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.m_txtAdminNewPassword, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_txtAdminConfirmPassword, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_lblAdminNewPassword, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_lblAdminConfirmPassword, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(516, 61);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // m_txtAdminNewPassword
            // 
            this.m_txtAdminNewPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtAdminNewPassword.Location = new System.Drawing.Point(108, 5);
            this.m_txtAdminNewPassword.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtAdminNewPassword.Name = "m_txtAdminNewPassword";
            this.m_txtAdminNewPassword.PasswordChar = '*';
            this.m_txtAdminNewPassword.Size = new System.Drawing.Size(403, 20);
            this.m_txtAdminNewPassword.TabIndex = 0;
            this.m_txtAdminNewPassword.TextChanged += new System.EventHandler(this.OnAdminNewPasswordTextChanged);
            this.m_txtAdminNewPassword.Leave += new System.EventHandler(this.OnAdminNewPasswordLeave);
            // 
            // m_txtAdminConfirmPassword
            // 
            this.m_txtAdminConfirmPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtAdminConfirmPassword.Location = new System.Drawing.Point(108, 35);
            this.m_txtAdminConfirmPassword.Margin = new System.Windows.Forms.Padding(5);
            this.m_txtAdminConfirmPassword.Name = "m_txtAdminConfirmPassword";
            this.m_txtAdminConfirmPassword.PasswordChar = '*';
            this.m_txtAdminConfirmPassword.Size = new System.Drawing.Size(403, 20);
            this.m_txtAdminConfirmPassword.TabIndex = 1;
            this.m_txtAdminConfirmPassword.TextChanged += new System.EventHandler(this.OnAdminConfirmPasswordTextChanged);
            this.m_txtAdminConfirmPassword.Leave += new System.EventHandler(this.OnAdminConfirmPasswordLeave);
            // 
            // m_lblAdminNewPassword
            // 
            this.m_lblAdminNewPassword.AutoSize = true;
            this.m_lblAdminNewPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblAdminNewPassword.Location = new System.Drawing.Point(3, 0);
            this.m_lblAdminNewPassword.Name = "m_lblAdminNewPassword";
            this.m_lblAdminNewPassword.Size = new System.Drawing.Size(97, 30);
            this.m_lblAdminNewPassword.TabIndex = 2;
            this.m_lblAdminNewPassword.Text = "New Password:";
            this.m_lblAdminNewPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblAdminConfirmPassword
            // 
            this.m_lblAdminConfirmPassword.AutoSize = true;
            this.m_lblAdminConfirmPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblAdminConfirmPassword.Location = new System.Drawing.Point(3, 30);
            this.m_lblAdminConfirmPassword.Name = "m_lblAdminConfirmPassword";
            this.m_lblAdminConfirmPassword.Size = new System.Drawing.Size(97, 30);
            this.m_lblAdminConfirmPassword.TabIndex = 3;
            this.m_lblAdminConfirmPassword.Text = "Confirm Password:";
            this.m_lblAdminConfirmPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_gbxLogin
            // 
            this.m_gbxLogin.Controls.Add(this.tableLayoutPanel1);
            this.m_gbxLogin.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbxLogin.Location = new System.Drawing.Point(10, 3);
            this.m_gbxLogin.Margin = new System.Windows.Forms.Padding(10, 3, 10, 10);
            this.m_gbxLogin.Name = "m_gbxLogin";
            this.m_gbxLogin.Size = new System.Drawing.Size(522, 49);
            this.m_gbxLogin.TabIndex = 0;
            this.m_gbxLogin.TabStop = false;
            this.m_gbxLogin.Text = "Login";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.m_lblCurrenUser, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_lblUserLevel, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(516, 30);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // m_lblUserLevel
            // 
            this.m_lblUserLevel.AutoSize = true;
            this.m_lblUserLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblUserLevel.Location = new System.Drawing.Point(3, 0);
            this.m_lblUserLevel.Name = "m_lblUserLevel";
            this.m_lblUserLevel.Size = new System.Drawing.Size(64, 30);
            this.m_lblUserLevel.TabIndex = 0;
            this.m_lblUserLevel.Text = "User Level:";
            this.m_lblUserLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblCurrenUser
            // 
            this.m_lblCurrenUser.AutoSize = true;
            this.m_lblCurrenUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblCurrenUser.Location = new System.Drawing.Point(73, 0);
            this.m_lblCurrenUser.Name = "m_lblCurrenUser";
            this.m_lblCurrenUser.Size = new System.Drawing.Size(440, 30);
            this.m_lblCurrenUser.TabIndex = 1;
            this.m_lblCurrenUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccessRightsChangePasswordPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpPanel);
            this.Name = "AccessRightsChangePasswordPane";
            this.Size = new System.Drawing.Size(542, 320);
            this.m_tlpPanel.ResumeLayout(false);
            this.m_gbxMaster.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.m_gbxAdmin.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.m_gbxLogin.ResumeLayout(false);
            this.m_gbxLogin.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tlpPanel;
        private Nevron.UI.WinForm.Controls.NGroupBox m_gbxLogin;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label m_lblUserLevel;
        private Nevron.UI.WinForm.Controls.NGroupBox m_gbxMaster;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Nevron.UI.WinForm.Controls.NTextBox m_txtMasterNewPassword;
        private Nevron.UI.WinForm.Controls.NTextBox m_txtMasterConfirmPassword;
        private System.Windows.Forms.Label m_lblMasterNewPassword;
        private System.Windows.Forms.Label m_lblMasterConfirmPassword;
        private Nevron.UI.WinForm.Controls.NGroupBox m_gbxAdmin;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Nevron.UI.WinForm.Controls.NTextBox m_txtAdminNewPassword;
        private Nevron.UI.WinForm.Controls.NTextBox m_txtAdminConfirmPassword;
        private System.Windows.Forms.Label m_lblAdminNewPassword;
        private System.Windows.Forms.Label m_lblAdminConfirmPassword;
        private System.Windows.Forms.Label m_lblCurrenUser;
    }
}

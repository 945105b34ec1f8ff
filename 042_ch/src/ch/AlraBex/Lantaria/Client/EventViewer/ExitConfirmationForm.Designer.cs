namespace ch.AlraBex.Lantaria.Client.EventViewer
{
    partial class ExitConfirmationForm
    {
        /// <summary>
        /// Editor required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean the resources that are in use.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed;
        /// otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Editor required method - Do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExitConfirmationForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.m_simpleButtonMinimize = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlTitle = new DevExpress.XtraEditors.LabelControl();
            this.m_simpleButtonExit = new DevExpress.XtraEditors.SimpleButton();
            this.m_labelControlExitDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditRemember = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditRemember.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.Controls.Add(this.m_simpleButtonCancel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_simpleButtonMinimize, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_labelControlTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_simpleButtonExit, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_labelControlExitDescription, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_checkEditRemember, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(316, 249);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // m_simpleButtonCancel
            // 
            this.m_simpleButtonCancel.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.m_simpleButtonCancel.Appearance.Image = global::ch.AlraBex.Lantaria.Client.EventViewer.Properties.Resources.go_next;
            this.m_simpleButtonCancel.Appearance.Options.UseImage = true;
            this.m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_simpleButtonCancel.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.TopCenter;
            this.m_simpleButtonCancel.Location = new System.Drawing.Point(5, 167);
            this.m_simpleButtonCancel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.m_simpleButtonCancel.Margin = new System.Windows.Forms.Padding(5);
            this.m_simpleButtonCancel.Name = "m_simpleButtonCancel";
            this.m_simpleButtonCancel.Size = new System.Drawing.Size(116, 50);
            this.m_simpleButtonCancel.TabIndex = 5;
            this.m_simpleButtonCancel.Text = "Cancel";
            this.m_simpleButtonCancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(131, 185);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(5);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(180, 13);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "Go back to the program";
            // 
            // m_simpleButtonMinimize
            // 
            this.m_simpleButtonMinimize.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.m_simpleButtonMinimize.Appearance.Image = global::ch.AlraBex.Lantaria.Client.EventViewer.Properties.Resources.go_next;
            this.m_simpleButtonMinimize.Appearance.Options.UseImage = true;
            this.m_simpleButtonMinimize.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.TopCenter;
            this.m_simpleButtonMinimize.Location = new System.Drawing.Point(5, 107);
            this.m_simpleButtonMinimize.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.m_simpleButtonMinimize.Margin = new System.Windows.Forms.Padding(5);
            this.m_simpleButtonMinimize.Name = "m_simpleButtonMinimize";
            this.m_simpleButtonMinimize.Size = new System.Drawing.Size(116, 50);
            this.m_simpleButtonMinimize.TabIndex = 3;
            this.m_simpleButtonMinimize.Text = "Keep in system tray";
            this.m_simpleButtonMinimize.Click += new System.EventHandler(this.OnMinimizeClick);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(131, 112);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(5);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(180, 39);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "The application will only be minimized in the system tray. Notifications will co" +
    "ntinue to be displayed";
            // 
            // m_labelControlTitle
            // 
            this.m_labelControlTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlTitle.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("m_labelControlTitle.Appearance.Image")));
            this.tableLayoutPanel1.SetColumnSpan(this.m_labelControlTitle, 2);
            this.m_labelControlTitle.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.m_labelControlTitle.Location = new System.Drawing.Point(3, 3);
            this.m_labelControlTitle.Name = "m_labelControlTitle";
            this.m_labelControlTitle.Size = new System.Drawing.Size(189, 36);
            this.m_labelControlTitle.TabIndex = 0;
            this.m_labelControlTitle.Text = "Are you sure you want to exit ?";
            // 
            // m_simpleButtonExit
            // 
            this.m_simpleButtonExit.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.m_simpleButtonExit.Appearance.Image = global::ch.AlraBex.Lantaria.Client.EventViewer.Properties.Resources.go_next;
            this.m_simpleButtonExit.Appearance.Options.UseImage = true;
            this.m_simpleButtonExit.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.TopCenter;
            this.m_simpleButtonExit.Location = new System.Drawing.Point(5, 47);
            this.m_simpleButtonExit.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.m_simpleButtonExit.Margin = new System.Windows.Forms.Padding(5);
            this.m_simpleButtonExit.Name = "m_simpleButtonExit";
            this.m_simpleButtonExit.Size = new System.Drawing.Size(116, 50);
            this.m_simpleButtonExit.TabIndex = 1;
            this.m_simpleButtonExit.Text = "Exit anyway";
            this.m_simpleButtonExit.Click += new System.EventHandler(this.OnExitClick);
            // 
            // m_labelControlExitDescription
            // 
            this.m_labelControlExitDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlExitDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.m_labelControlExitDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_labelControlExitDescription.Location = new System.Drawing.Point(131, 59);
            this.m_labelControlExitDescription.Margin = new System.Windows.Forms.Padding(5);
            this.m_labelControlExitDescription.Name = "m_labelControlExitDescription";
            this.m_labelControlExitDescription.Size = new System.Drawing.Size(180, 26);
            this.m_labelControlExitDescription.TabIndex = 2;
            this.m_labelControlExitDescription.Text = "If you exit the program, you will not see popup for new event";
            // 
            // m_checkEditRemember
            // 
            this.m_checkEditRemember.AutoSizeInLayoutControl = true;
            this.tableLayoutPanel1.SetColumnSpan(this.m_checkEditRemember, 2);
            this.m_checkEditRemember.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditRemember.Location = new System.Drawing.Point(3, 225);
            this.m_checkEditRemember.Name = "m_checkEditRemember";
            this.m_checkEditRemember.Properties.Caption = "Remember my choice for the next time.";
            this.m_checkEditRemember.Size = new System.Drawing.Size(310, 19);
            this.m_checkEditRemember.TabIndex = 7;
            // 
            // ExitConfirmationForm
            // 
            this.AcceptButton = this.m_simpleButtonMinimize;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(316, 249);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExitConfirmationForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exit confirmation";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditRemember.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl m_labelControlTitle;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonExit;
        private DevExpress.XtraEditors.LabelControl m_labelControlExitDescription;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonCancel;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonMinimize;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit m_checkEditRemember;
    }
}

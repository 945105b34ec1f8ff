namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class LayoutPopupControlContainer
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


        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayoutPopupControlContainer));
            this.m_tableLayoutPanelDropDown = new System.Windows.Forms.TableLayoutPanel();
            this.m_simpleButton3x1 = new DevExpress.XtraEditors.CheckButton();
            this.m_simpleButton3x2 = new DevExpress.XtraEditors.CheckButton();
            this.m_simpleButton4x1 = new DevExpress.XtraEditors.CheckButton();
            this.m_simpleButton2x1 = new DevExpress.XtraEditors.CheckButton();
            this.m_simpleButton1x4 = new DevExpress.XtraEditors.CheckButton();
            this.m_simpleButton4x4 = new DevExpress.XtraEditors.CheckButton();
            this.m_simpleButton2x3 = new DevExpress.XtraEditors.CheckButton();
            this.m_simpleButton1x3 = new DevExpress.XtraEditors.CheckButton();
            this.m_simpleButton3x3 = new DevExpress.XtraEditors.CheckButton();
            this.m_simpleButton2x2 = new DevExpress.XtraEditors.CheckButton();
            this.m_simpleButton1x2 = new DevExpress.XtraEditors.CheckButton();
            this.m_simpleButton1x1 = new DevExpress.XtraEditors.CheckButton();
            this.m_tableLayoutPanelDropDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelDropDown
            // 
            this.m_tableLayoutPanelDropDown.AutoSize = true;
            this.m_tableLayoutPanelDropDown.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tableLayoutPanelDropDown.ColumnCount = 4;
            this.m_tableLayoutPanelDropDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.m_tableLayoutPanelDropDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.m_tableLayoutPanelDropDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.m_tableLayoutPanelDropDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.m_tableLayoutPanelDropDown.Controls.Add(this.m_simpleButton3x1, 1, 2);
            this.m_tableLayoutPanelDropDown.Controls.Add(this.m_simpleButton3x2, 3, 2);
            this.m_tableLayoutPanelDropDown.Controls.Add(this.m_simpleButton4x1, 2, 2);
            this.m_tableLayoutPanelDropDown.Controls.Add(this.m_simpleButton2x1, 0, 2);
            this.m_tableLayoutPanelDropDown.Controls.Add(this.m_simpleButton1x4, 2, 1);
            this.m_tableLayoutPanelDropDown.Controls.Add(this.m_simpleButton4x4, 3, 0);
            this.m_tableLayoutPanelDropDown.Controls.Add(this.m_simpleButton2x3, 3, 1);
            this.m_tableLayoutPanelDropDown.Controls.Add(this.m_simpleButton1x3, 1, 1);
            this.m_tableLayoutPanelDropDown.Controls.Add(this.m_simpleButton3x3, 2, 0);
            this.m_tableLayoutPanelDropDown.Controls.Add(this.m_simpleButton2x2, 1, 0);
            this.m_tableLayoutPanelDropDown.Controls.Add(this.m_simpleButton1x2, 0, 1);
            this.m_tableLayoutPanelDropDown.Controls.Add(this.m_simpleButton1x1, 0, 0);
            this.m_tableLayoutPanelDropDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelDropDown.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelDropDown.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelDropDown.Name = "m_tableLayoutPanelDropDown";
            this.m_tableLayoutPanelDropDown.Padding = new System.Windows.Forms.Padding(3);
            this.m_tableLayoutPanelDropDown.RowCount = 3;
            this.m_tableLayoutPanelDropDown.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.m_tableLayoutPanelDropDown.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.m_tableLayoutPanelDropDown.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.m_tableLayoutPanelDropDown.Size = new System.Drawing.Size(198, 150);
            this.m_tableLayoutPanelDropDown.TabIndex = 1;
            // 
            // m_simpleButton3x1
            // 
            this.m_simpleButton3x1.AllowFocus = false;
            this.m_simpleButton3x1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_simpleButton3x1.Appearance.Options.UseBackColor = true;
            this.m_simpleButton3x1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.m_simpleButton3x1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleButton3x1.Image = ((System.Drawing.Image)(resources.GetObject("m_simpleButton3x1.Image")));
            this.m_simpleButton3x1.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.MiddleCenter;
            this.m_simpleButton3x1.Location = new System.Drawing.Point(51, 99);
            this.m_simpleButton3x1.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleButton3x1.Name = "m_simpleButton3x1";
            this.m_simpleButton3x1.Size = new System.Drawing.Size(48, 48);
            this.m_simpleButton3x1.TabIndex = 11;
            this.m_simpleButton3x1.TabStop = false;
            this.m_simpleButton3x1.Click += new System.EventHandler(this.OnSimpleButton3X1Click);
            // 
            // m_simpleButton3x2
            // 
            this.m_simpleButton3x2.AllowFocus = false;
            this.m_simpleButton3x2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_simpleButton3x2.Appearance.Options.UseBackColor = true;
            this.m_simpleButton3x2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.m_simpleButton3x2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleButton3x2.Image = ((System.Drawing.Image)(resources.GetObject("m_simpleButton3x2.Image")));
            this.m_simpleButton3x2.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.MiddleCenter;
            this.m_simpleButton3x2.Location = new System.Drawing.Point(147, 99);
            this.m_simpleButton3x2.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleButton3x2.Name = "m_simpleButton3x2";
            this.m_simpleButton3x2.Size = new System.Drawing.Size(48, 48);
            this.m_simpleButton3x2.TabIndex = 10;
            this.m_simpleButton3x2.TabStop = false;
            this.m_simpleButton3x2.Click += new System.EventHandler(this.OnSimpleButton3X2Click);
            // 
            // m_simpleButton4x1
            // 
            this.m_simpleButton4x1.AllowFocus = false;
            this.m_simpleButton4x1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_simpleButton4x1.Appearance.Options.UseBackColor = true;
            this.m_simpleButton4x1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.m_simpleButton4x1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleButton4x1.Image = ((System.Drawing.Image)(resources.GetObject("m_simpleButton4x1.Image")));
            this.m_simpleButton4x1.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.MiddleCenter;
            this.m_simpleButton4x1.Location = new System.Drawing.Point(99, 99);
            this.m_simpleButton4x1.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleButton4x1.Name = "m_simpleButton4x1";
            this.m_simpleButton4x1.Size = new System.Drawing.Size(48, 48);
            this.m_simpleButton4x1.TabIndex = 9;
            this.m_simpleButton4x1.TabStop = false;
            this.m_simpleButton4x1.Click += new System.EventHandler(this.OnSimpleButton4X1Click);
            // 
            // m_simpleButton2x1
            // 
            this.m_simpleButton2x1.AllowFocus = false;
            this.m_simpleButton2x1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_simpleButton2x1.Appearance.Options.UseBackColor = true;
            this.m_simpleButton2x1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.m_simpleButton2x1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleButton2x1.Image = ((System.Drawing.Image)(resources.GetObject("m_simpleButton2x1.Image")));
            this.m_simpleButton2x1.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.MiddleCenter;
            this.m_simpleButton2x1.Location = new System.Drawing.Point(3, 99);
            this.m_simpleButton2x1.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleButton2x1.Name = "m_simpleButton2x1";
            this.m_simpleButton2x1.Size = new System.Drawing.Size(48, 48);
            this.m_simpleButton2x1.TabIndex = 8;
            this.m_simpleButton2x1.TabStop = false;
            this.m_simpleButton2x1.Click += new System.EventHandler(this.OnSimpleButton2X1Click);
            // 
            // m_simpleButton1x4
            // 
            this.m_simpleButton1x4.AllowFocus = false;
            this.m_simpleButton1x4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_simpleButton1x4.Appearance.Options.UseBackColor = true;
            this.m_simpleButton1x4.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.m_simpleButton1x4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleButton1x4.Image = ((System.Drawing.Image)(resources.GetObject("m_simpleButton1x4.Image")));
            this.m_simpleButton1x4.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.MiddleCenter;
            this.m_simpleButton1x4.Location = new System.Drawing.Point(99, 51);
            this.m_simpleButton1x4.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleButton1x4.Name = "m_simpleButton1x4";
            this.m_simpleButton1x4.Size = new System.Drawing.Size(48, 48);
            this.m_simpleButton1x4.TabIndex = 7;
            this.m_simpleButton1x4.TabStop = false;
            this.m_simpleButton1x4.Click += new System.EventHandler(this.OnSimpleButton1X4Click);
            // 
            // m_simpleButton4x4
            // 
            this.m_simpleButton4x4.AllowFocus = false;
            this.m_simpleButton4x4.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_simpleButton4x4.Appearance.Options.UseBackColor = true;
            this.m_simpleButton4x4.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.m_simpleButton4x4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleButton4x4.Image = ((System.Drawing.Image)(resources.GetObject("m_simpleButton4x4.Image")));
            this.m_simpleButton4x4.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.MiddleCenter;
            this.m_simpleButton4x4.Location = new System.Drawing.Point(147, 3);
            this.m_simpleButton4x4.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleButton4x4.Name = "m_simpleButton4x4";
            this.m_simpleButton4x4.Size = new System.Drawing.Size(48, 48);
            this.m_simpleButton4x4.TabIndex = 6;
            this.m_simpleButton4x4.TabStop = false;
            this.m_simpleButton4x4.Click += new System.EventHandler(this.OnSimpleButton4X4Click);
            // 
            // m_simpleButton2x3
            // 
            this.m_simpleButton2x3.AllowFocus = false;
            this.m_simpleButton2x3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_simpleButton2x3.Appearance.Options.UseBackColor = true;
            this.m_simpleButton2x3.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.m_simpleButton2x3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleButton2x3.Image = ((System.Drawing.Image)(resources.GetObject("m_simpleButton2x3.Image")));
            this.m_simpleButton2x3.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.MiddleCenter;
            this.m_simpleButton2x3.Location = new System.Drawing.Point(147, 51);
            this.m_simpleButton2x3.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleButton2x3.Name = "m_simpleButton2x3";
            this.m_simpleButton2x3.Size = new System.Drawing.Size(48, 48);
            this.m_simpleButton2x3.TabIndex = 5;
            this.m_simpleButton2x3.TabStop = false;
            this.m_simpleButton2x3.Click += new System.EventHandler(this.OnSimpleButton2X3Click);
            // 
            // m_simpleButton1x3
            // 
            this.m_simpleButton1x3.AllowFocus = false;
            this.m_simpleButton1x3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_simpleButton1x3.Appearance.Options.UseBackColor = true;
            this.m_simpleButton1x3.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.m_simpleButton1x3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleButton1x3.Image = ((System.Drawing.Image)(resources.GetObject("m_simpleButton1x3.Image")));
            this.m_simpleButton1x3.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.MiddleCenter;
            this.m_simpleButton1x3.Location = new System.Drawing.Point(51, 51);
            this.m_simpleButton1x3.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleButton1x3.Name = "m_simpleButton1x3";
            this.m_simpleButton1x3.Size = new System.Drawing.Size(48, 48);
            this.m_simpleButton1x3.TabIndex = 4;
            this.m_simpleButton1x3.TabStop = false;
            this.m_simpleButton1x3.Click += new System.EventHandler(this.OnSimpleButton1X3Click);
            // 
            // m_simpleButton3x3
            // 
            this.m_simpleButton3x3.AllowFocus = false;
            this.m_simpleButton3x3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_simpleButton3x3.Appearance.Options.UseBackColor = true;
            this.m_simpleButton3x3.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.m_simpleButton3x3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleButton3x3.Image = ((System.Drawing.Image)(resources.GetObject("m_simpleButton3x3.Image")));
            this.m_simpleButton3x3.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.MiddleCenter;
            this.m_simpleButton3x3.Location = new System.Drawing.Point(99, 3);
            this.m_simpleButton3x3.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleButton3x3.Name = "m_simpleButton3x3";
            this.m_simpleButton3x3.Size = new System.Drawing.Size(48, 48);
            this.m_simpleButton3x3.TabIndex = 3;
            this.m_simpleButton3x3.TabStop = false;
            this.m_simpleButton3x3.Click += new System.EventHandler(this.OnSimpleButton3X3Click);
            // 
            // m_simpleButton2x2
            // 
            this.m_simpleButton2x2.AllowFocus = false;
            this.m_simpleButton2x2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_simpleButton2x2.Appearance.Options.UseBackColor = true;
            this.m_simpleButton2x2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.m_simpleButton2x2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleButton2x2.Image = ((System.Drawing.Image)(resources.GetObject("m_simpleButton2x2.Image")));
            this.m_simpleButton2x2.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.MiddleCenter;
            this.m_simpleButton2x2.Location = new System.Drawing.Point(51, 3);
            this.m_simpleButton2x2.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleButton2x2.Name = "m_simpleButton2x2";
            this.m_simpleButton2x2.Size = new System.Drawing.Size(48, 48);
            this.m_simpleButton2x2.TabIndex = 2;
            this.m_simpleButton2x2.TabStop = false;
            this.m_simpleButton2x2.Click += new System.EventHandler(this.OnSimpleButton2X2Click);
            // 
            // m_simpleButton1x2
            // 
            this.m_simpleButton1x2.AllowFocus = false;
            this.m_simpleButton1x2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_simpleButton1x2.Appearance.Options.UseBackColor = true;
            this.m_simpleButton1x2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.m_simpleButton1x2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleButton1x2.Image = ((System.Drawing.Image)(resources.GetObject("m_simpleButton1x2.Image")));
            this.m_simpleButton1x2.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.MiddleCenter;
            this.m_simpleButton1x2.Location = new System.Drawing.Point(3, 51);
            this.m_simpleButton1x2.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleButton1x2.Name = "m_simpleButton1x2";
            this.m_simpleButton1x2.Size = new System.Drawing.Size(48, 48);
            this.m_simpleButton1x2.TabIndex = 1;
            this.m_simpleButton1x2.TabStop = false;
            this.m_simpleButton1x2.Click += new System.EventHandler(this.OnSimpleButton1X2Click);
            // 
            // m_simpleButton1x1
            // 
            this.m_simpleButton1x1.AllowFocus = false;
            this.m_simpleButton1x1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_simpleButton1x1.Appearance.Options.UseBackColor = true;
            this.m_simpleButton1x1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.m_simpleButton1x1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_simpleButton1x1.Image = ((System.Drawing.Image)(resources.GetObject("m_simpleButton1x1.Image")));
            this.m_simpleButton1x1.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.MiddleCenter;
            this.m_simpleButton1x1.Location = new System.Drawing.Point(3, 3);
            this.m_simpleButton1x1.Margin = new System.Windows.Forms.Padding(0);
            this.m_simpleButton1x1.Name = "m_simpleButton1x1";
            this.m_simpleButton1x1.Size = new System.Drawing.Size(48, 48);
            this.m_simpleButton1x1.TabIndex = 0;
            this.m_simpleButton1x1.TabStop = false;
            this.m_simpleButton1x1.Click += new System.EventHandler(this.OnSimpleButton1X1Click);
            // 
            // LayoutPopupControlContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.m_tableLayoutPanelDropDown);
            this.Name = "LayoutPopupControlContainer";
            this.Size = new System.Drawing.Size(198, 150);
            this.m_tableLayoutPanelDropDown.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDropDown;
        private DevExpress.XtraEditors.CheckButton m_simpleButton3x1;
        private DevExpress.XtraEditors.CheckButton m_simpleButton3x2;
        private DevExpress.XtraEditors.CheckButton m_simpleButton4x1;
        private DevExpress.XtraEditors.CheckButton m_simpleButton2x1;
        private DevExpress.XtraEditors.CheckButton m_simpleButton1x4;
        private DevExpress.XtraEditors.CheckButton m_simpleButton4x4;
        private DevExpress.XtraEditors.CheckButton m_simpleButton2x3;
        private DevExpress.XtraEditors.CheckButton m_simpleButton1x3;
        private DevExpress.XtraEditors.CheckButton m_simpleButton3x3;
        private DevExpress.XtraEditors.CheckButton m_simpleButton2x2;
        private DevExpress.XtraEditors.CheckButton m_simpleButton1x2;
        private DevExpress.XtraEditors.CheckButton m_simpleButton1x1;
    }
}

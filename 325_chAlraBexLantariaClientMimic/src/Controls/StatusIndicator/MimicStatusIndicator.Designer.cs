namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StatusIndicator
{
    partial class MimicStatusIndicator
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel m_captionTablePanel;
        private System.Windows.Forms.Label m_lblCaption;
        private System.Windows.Forms.FlowLayoutPanel m_flowLayout;
        private System.Windows.Forms.Button m_btnSeverity4;
        private System.Windows.Forms.Button m_btnSeverity3;
        private System.Windows.Forms.Button m_btnSeverity2;
        private System.Windows.Forms.Button m_btnSeverity1;
        private System.Windows.Forms.Button m_btnSeverity0;
        private System.Windows.Forms.Button m_btnSeverityNotApplicable;
        private System.Windows.Forms.Button m_btnSeverityUnknown;
        private System.Windows.Forms.Button m_btnSeverityFaulty;
        private System.Windows.Forms.Button m_btnSeverityDisabled;

        private System.Windows.Forms.ToolTip m_toolTip;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_captionTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblCaption = new System.Windows.Forms.Label();
            this.m_flowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.m_btnSeverity4 = new System.Windows.Forms.Button();
            this.m_btnSeverity3 = new System.Windows.Forms.Button();
            this.m_btnSeverity2 = new System.Windows.Forms.Button();
            this.m_btnSeverity1 = new System.Windows.Forms.Button();
            this.m_btnSeverity0 = new System.Windows.Forms.Button();
            this.m_btnSeverityNotApplicable = new System.Windows.Forms.Button();
            this.m_btnSeverityUnknown = new System.Windows.Forms.Button();
            this.m_btnSeverityFaulty = new System.Windows.Forms.Button();
            this.m_btnSeverityDisabled = new System.Windows.Forms.Button();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_captionTablePanel.SuspendLayout();
            this.m_flowLayout.SuspendLayout();
            this.SuspendLayout();
            this.Resize += new System.EventHandler(this.OnResize);
            // 
            // m_captionTablePanel
            // 
            this.m_captionTablePanel.AutoSize = true;
            this.m_captionTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_captionTablePanel.ColumnCount = 3;
            this.m_captionTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_captionTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_captionTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_captionTablePanel.Controls.Add(this.m_lblCaption, 1, 0);
            this.m_captionTablePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_captionTablePanel.Location = new System.Drawing.Point(0, 0);
            this.m_captionTablePanel.Name = "m_captionTablePanel";
            this.m_captionTablePanel.RowCount = 1;
            this.m_captionTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_captionTablePanel.Size = new System.Drawing.Size(195, 25);
            this.m_captionTablePanel.TabIndex = 0;
            // 
            // m_lblCaption
            // 
            this.m_lblCaption.AutoSize = true;
            this.m_lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblCaption.Location = new System.Drawing.Point(3, 0);
            this.m_lblCaption.Name = "m_lblCaption";
            this.m_lblCaption.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.m_lblCaption.Size = new System.Drawing.Size(189, 25);
            this.m_lblCaption.TabIndex = 0;
            this.m_lblCaption.Text = "Implicit Status Indicator";
            this.m_lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_flowLayout
            // 
            this.m_flowLayout.Controls.Add(this.m_btnSeverity4);
            this.m_flowLayout.Controls.Add(this.m_btnSeverity3);
            this.m_flowLayout.Controls.Add(this.m_btnSeverity2);
            this.m_flowLayout.Controls.Add(this.m_btnSeverity1);
            this.m_flowLayout.Controls.Add(this.m_btnSeverity0);
            this.m_flowLayout.Controls.Add(this.m_btnSeverityNotApplicable);
            this.m_flowLayout.Controls.Add(this.m_btnSeverityUnknown);
            this.m_flowLayout.Controls.Add(this.m_btnSeverityFaulty);
            this.m_flowLayout.Controls.Add(this.m_btnSeverityDisabled);
            this.m_flowLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_flowLayout.Location = new System.Drawing.Point(0, 25);
            this.m_flowLayout.Name = "m_flowLayout";
            this.m_flowLayout.Size = new System.Drawing.Size(195, 40);
            this.m_flowLayout.TabIndex = 1;
            // 
            // m_btnSeverity4
            // 
            this.m_btnSeverity4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.m_btnSeverity4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSeverity4.Location = new System.Drawing.Point(3, 3);
            this.m_btnSeverity4.MinimumSize = new System.Drawing.Size(32, 32);
            this.m_btnSeverity4.Name = "m_btnSeverity4";
            this.m_btnSeverity4.Size = new System.Drawing.Size(32, 32);
            this.m_btnSeverity4.TabIndex = 0;
            this.m_btnSeverity4.Text = "N/A";
            this.m_btnSeverity4.UseVisualStyleBackColor = false;
            this.m_btnSeverity4.Click += new System.EventHandler(this.SeverityClicked);
            // 
            // m_btnSeverity3
            // 
            this.m_btnSeverity3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.m_btnSeverity3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSeverity3.Location = new System.Drawing.Point(41, 3);
            this.m_btnSeverity3.Name = "m_btnSeverity3";
            this.m_btnSeverity3.Size = new System.Drawing.Size(32, 32);
            this.m_btnSeverity3.TabIndex = 1;
            this.m_btnSeverity3.Text = "--";
            this.m_btnSeverity3.UseVisualStyleBackColor = false;
            this.m_btnSeverity3.Click += new System.EventHandler(this.SeverityClicked);
            // 
            // m_btnSeverity2
            // 
            this.m_btnSeverity2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.m_btnSeverity2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSeverity2.Location = new System.Drawing.Point(79, 3);
            this.m_btnSeverity2.Name = "m_btnSeverity2";
            this.m_btnSeverity2.Size = new System.Drawing.Size(32, 32);
            this.m_btnSeverity2.TabIndex = 2;
            this.m_btnSeverity2.Text = "-";
            this.m_btnSeverity2.UseVisualStyleBackColor = false;
            this.m_btnSeverity2.Click += new System.EventHandler(this.SeverityClicked);
            // 
            // m_btnSeverity1
            // 
            this.m_btnSeverity1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.m_btnSeverity1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSeverity1.Location = new System.Drawing.Point(117, 3);
            this.m_btnSeverity1.Name = "m_btnSeverity1";
            this.m_btnSeverity1.Size = new System.Drawing.Size(32, 32);
            this.m_btnSeverity1.TabIndex = 3;
            this.m_btnSeverity1.Text = "OK";
            this.m_btnSeverity1.UseVisualStyleBackColor = false;
            this.m_btnSeverity1.Click += new System.EventHandler(this.SeverityClicked);
            // 
            // m_btnSeverity0
            // 
            this.m_btnSeverity0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_btnSeverity0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSeverity0.Location = new System.Drawing.Point(155, 3);
            this.m_btnSeverity0.Name = "m_btnSeverity0";
            this.m_btnSeverity0.Size = new System.Drawing.Size(32, 32);
            this.m_btnSeverity0.TabIndex = 5;
            this.m_btnSeverity0.Text = "+";
            this.m_btnSeverity0.UseVisualStyleBackColor = false;
            this.m_btnSeverity0.Click += new System.EventHandler(this.SeverityClicked);
            // 
            // m_btnSeverityNotApplicable
            // 
            this.m_btnSeverityNotApplicable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.m_btnSeverityNotApplicable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSeverityNotApplicable.Location = new System.Drawing.Point(3, 41);
            this.m_btnSeverityNotApplicable.Name = "m_btnSeverityNotApplicable";
            this.m_btnSeverityNotApplicable.Size = new System.Drawing.Size(32, 32);
            this.m_btnSeverityNotApplicable.TabIndex = 6;
            this.m_btnSeverityNotApplicable.Text = "x";
            this.m_btnSeverityNotApplicable.UseVisualStyleBackColor = false;
            this.m_btnSeverityNotApplicable.Click += new System.EventHandler(this.SeverityClicked);
            // 
            // m_btnSeverityUnknown
            // 
            this.m_btnSeverityUnknown.BackColor = System.Drawing.Color.Silver;
            this.m_btnSeverityUnknown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSeverityUnknown.Location = new System.Drawing.Point(41, 41);
            this.m_btnSeverityUnknown.Name = "m_btnSeverityUnknown";
            this.m_btnSeverityUnknown.Size = new System.Drawing.Size(32, 32);
            this.m_btnSeverityUnknown.TabIndex = 4;
            this.m_btnSeverityUnknown.Text = "?";
            this.m_btnSeverityUnknown.UseVisualStyleBackColor = false;
            this.m_btnSeverityUnknown.Click += new System.EventHandler(this.SeverityClicked);
            // 
            // m_btnSeverityFaulty
            // 
            this.m_btnSeverityFaulty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.m_btnSeverityFaulty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSeverityFaulty.Location = new System.Drawing.Point(79, 41);
            this.m_btnSeverityFaulty.Name = "m_btnSeverityFaulty";
            this.m_btnSeverityFaulty.Size = new System.Drawing.Size(32, 32);
            this.m_btnSeverityFaulty.TabIndex = 7;
            this.m_btnSeverityFaulty.Text = "Ω";
            this.m_btnSeverityFaulty.UseVisualStyleBackColor = false;
            this.m_btnSeverityFaulty.Click += new System.EventHandler(this.SeverityClicked);
            // 
            // m_btnSeverityDisabled
            // 
            this.m_btnSeverityDisabled.BackColor = System.Drawing.Color.White;
            this.m_btnSeverityDisabled.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnSeverityDisabled.Location = new System.Drawing.Point(117, 41);
            this.m_btnSeverityDisabled.Name = "m_btnSeverityDisabled";
            this.m_btnSeverityDisabled.Size = new System.Drawing.Size(32, 32);
            this.m_btnSeverityDisabled.TabIndex = 8;
            this.m_btnSeverityDisabled.Text = "off";
            this.m_btnSeverityDisabled.UseVisualStyleBackColor = false;
            this.m_btnSeverityDisabled.Click += new System.EventHandler(this.SeverityClicked);
            // 
            // MimicStatusIndicator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_flowLayout);
            this.Controls.Add(this.m_captionTablePanel);
            this.Name = "MimicStatusIndicator";
            this.Size = new System.Drawing.Size(195, 65);
            this.m_captionTablePanel.ResumeLayout(false);
            this.m_captionTablePanel.PerformLayout();
            this.m_flowLayout.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

namespace ch.AlraBex.Lantaria.Client.EventViewer.Settings
{
	partial class NotificationSettingsPane
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
		private DevExpress.XtraEditors.GroupControl m_groupControlBehaviorOnClose;
		private DevExpress.XtraEditors.RadioGroup m_radioGroupCloseBehavior;
		private DevExpress.XtraEditors.GroupControl m_popupDelayOptions;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelPopupDuration;
        private System.Windows.Forms.NumericUpDown m_numericUpDownPopupDuration;
		private DevExpress.XtraEditors.LabelControl m_labelControlPopupTexts;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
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
			m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			m_popupDelayOptions = new DevExpress.XtraEditors.GroupControl();
            m_tableLayoutPanelPopupDuration = new System.Windows.Forms.TableLayoutPanel();
            m_numericUpDownPopupDuration = new System.Windows.Forms.NumericUpDown();
			m_labelControlPopupTexts = new DevExpress.XtraEditors.LabelControl();
			m_groupControlBehaviorOnClose = new DevExpress.XtraEditors.GroupControl();
			m_radioGroupCloseBehavior = new DevExpress.XtraEditors.RadioGroup();
			m_tableLayoutPanelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(m_popupDelayOptions)).BeginInit();
			m_popupDelayOptions.SuspendLayout();
			m_tableLayoutPanelPopupDuration.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(m_numericUpDownPopupDuration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_groupControlBehaviorOnClose)).BeginInit();
			m_groupControlBehaviorOnClose.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(m_radioGroupCloseBehavior.Properties)).BeginInit();
			SuspendLayout();
			// 
			// m_tableLayoutPanelMain
			// 
			m_tableLayoutPanelMain.ColumnCount = 1;
			m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			m_tableLayoutPanelMain.Controls.Add(m_popupDelayOptions, 0, 1);
			m_tableLayoutPanelMain.Controls.Add(m_groupControlBehaviorOnClose, 0, 0);
			m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			m_tableLayoutPanelMain.Location = new System.Drawing.Point(5, 5);
			m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
			m_tableLayoutPanelMain.RowCount = 3;
			m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			m_tableLayoutPanelMain.Size = new System.Drawing.Size(390, 345);
			m_tableLayoutPanelMain.TabIndex = 0;
			// 
			// m_popupDelayOptions
			// 
			m_popupDelayOptions.AutoSize = true;
            m_popupDelayOptions.Controls.Add(m_tableLayoutPanelPopupDuration);
            m_popupDelayOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			m_popupDelayOptions.Location = new System.Drawing.Point(3, 115);
			m_popupDelayOptions.Name = "m_popupDelayOptions";
			m_popupDelayOptions.Size = new System.Drawing.Size(384, 49);
			m_popupDelayOptions.TabIndex = 4;
			m_popupDelayOptions.Text = "Popup duration";
			// 
            // m_tableLayoutPanelPopupDuration
            // 
            m_tableLayoutPanelPopupDuration.AutoSize = true;
            m_tableLayoutPanelPopupDuration.ColumnCount = 2;
            m_tableLayoutPanelPopupDuration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelPopupDuration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelPopupDuration.Controls.Add(m_numericUpDownPopupDuration, 0, 0);
            m_tableLayoutPanelPopupDuration.Controls.Add(m_labelControlPopupTexts, 1, 0);
            m_tableLayoutPanelPopupDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanelPopupDuration.Location = new System.Drawing.Point(2, 20);
            m_tableLayoutPanelPopupDuration.Margin = new System.Windows.Forms.Padding(0);
            m_tableLayoutPanelPopupDuration.Name = "m_tableLayoutPanelPopupDuration";
            m_tableLayoutPanelPopupDuration.RowCount = 1;
            m_tableLayoutPanelPopupDuration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelPopupDuration.Size = new System.Drawing.Size(380, 27);
            m_tableLayoutPanelPopupDuration.TabIndex = 6;
			// 
            // m_numericUpDownPopupDuration
            // 
            m_numericUpDownPopupDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            m_numericUpDownPopupDuration.Location = new System.Drawing.Point(3, 3);
            m_numericUpDownPopupDuration.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			m_numericUpDownPopupDuration.Name = "m_numericUpDownPopupDuration";
			m_numericUpDownPopupDuration.Size = new System.Drawing.Size(184, 21);
			m_numericUpDownPopupDuration.TabIndex = 5;
			// 
			// m_labelControlPopupTexts
			// 
            m_labelControlPopupTexts.Anchor = System.Windows.Forms.AnchorStyles.Left;
			m_labelControlPopupTexts.Location = new System.Drawing.Point(193, 7);
			m_labelControlPopupTexts.Name = "m_labelControlPopupTexts";
			m_labelControlPopupTexts.Size = new System.Drawing.Size(70, 13);
			m_labelControlPopupTexts.TabIndex = 6;
			m_labelControlPopupTexts.Text = "time (seconds)";
			// 
			// m_groupControlBehaviorOnClose
			// 
			m_groupControlBehaviorOnClose.Controls.Add(m_radioGroupCloseBehavior);
			m_groupControlBehaviorOnClose.Dock = System.Windows.Forms.DockStyle.Fill;
			m_groupControlBehaviorOnClose.Location = new System.Drawing.Point(3, 3);
			m_groupControlBehaviorOnClose.Name = "m_groupControlBehaviorOnClose";
			m_groupControlBehaviorOnClose.Size = new System.Drawing.Size(384, 106);
			m_groupControlBehaviorOnClose.TabIndex = 3;
			m_groupControlBehaviorOnClose.Text = "Closing behavior";
			// 
			// m_radioGroupCloseBehavior
			// 
			m_radioGroupCloseBehavior.AutoSizeInLayoutControl = true;
			m_radioGroupCloseBehavior.Dock = System.Windows.Forms.DockStyle.Fill;
			m_radioGroupCloseBehavior.Location = new System.Drawing.Point(2, 20);
			m_radioGroupCloseBehavior.Name = "m_radioGroupCloseBehavior";
			m_radioGroupCloseBehavior.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			m_radioGroupCloseBehavior.Properties.Appearance.Options.UseBackColor = true;
			m_radioGroupCloseBehavior.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			m_radioGroupCloseBehavior.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Ask every time"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Exit application"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Minimize to task bar")});
			m_radioGroupCloseBehavior.Size = new System.Drawing.Size(380, 84);
			m_radioGroupCloseBehavior.TabIndex = 2;
			// 
			// NotificationSettingsPane
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(m_tableLayoutPanelMain);
			GroupName = "Interface options";
			Name = "NotificationSettingsPane";
			SettingsItemName = "User preferences";
			Size = new System.Drawing.Size(400, 355);
			m_tableLayoutPanelMain.ResumeLayout(false);
			m_tableLayoutPanelMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(m_popupDelayOptions)).EndInit();
			m_popupDelayOptions.ResumeLayout(false);
			m_popupDelayOptions.PerformLayout();
            m_tableLayoutPanelPopupDuration.ResumeLayout(false);
            m_tableLayoutPanelPopupDuration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(m_numericUpDownPopupDuration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_groupControlBehaviorOnClose)).EndInit();
			m_groupControlBehaviorOnClose.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(m_radioGroupCloseBehavior.Properties)).EndInit();
			ResumeLayout(false);
		}
		#endregion
	}
}

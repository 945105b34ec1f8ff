namespace ch.AlraBex.Lantaria.Forms
{
	partial class CancelDialog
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
			this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.m_labelControLine = new DevExpress.XtraEditors.LabelControl();
			this.m_labelMessage = new DevExpress.XtraEditors.LabelControl();
			this.m_buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.m_tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tableLayoutPanel
			// 
			this.m_tableLayoutPanel.AutoSize = true;
			this.m_tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tableLayoutPanel.ColumnCount = 1;
			this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanel.Controls.Add(this.m_labelControLine, 0, 1);
			this.m_tableLayoutPanel.Controls.Add(this.m_labelMessage, 0, 0);
			this.m_tableLayoutPanel.Controls.Add(this.m_buttonCancel, 0, 2);
			this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.m_tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
			this.m_tableLayoutPanel.RowCount = 3;
			this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanel.Size = new System.Drawing.Size(296, 81);
			this.m_tableLayoutPanel.TabIndex = 0;
			// 
			// m_labelControLine
			// 
			this.m_labelControLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.m_labelControLine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_labelControLine.LineVisible = true;
			this.m_labelControLine.Location = new System.Drawing.Point(3, 33);
			this.m_labelControLine.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.m_labelControLine.Name = "m_labelControLine";
			this.m_labelControLine.Size = new System.Drawing.Size(290, 15);
			this.m_labelControLine.TabIndex = 5;
			// 
			// m_labelMessage
			// 
			this.m_labelMessage.Location = new System.Drawing.Point(10, 10);
			this.m_labelMessage.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.m_labelMessage.Name = "m_labelMessage";
			this.m_labelMessage.Size = new System.Drawing.Size(42, 13);
			this.m_labelMessage.TabIndex = 0;
			this.m_labelMessage.Text = "Message";
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_buttonCancel.Location = new System.Drawing.Point(211, 48);
			this.m_buttonCancel.Margin = new System.Windows.Forms.Padding(10, 0, 10, 10);
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.m_buttonCancel.TabIndex = 1;
			this.m_buttonCancel.Text = "Cancel";
			// 
			// CancelDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.m_buttonCancel;
			this.ClientSize = new System.Drawing.Size(296, 81);
			this.Controls.Add(this.m_tableLayoutPanel);
			this.Name = "CancelDialog";
			this.Text = "Cancel";
			this.m_tableLayoutPanel.ResumeLayout(false);
			this.m_tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
		private DevExpress.XtraEditors.LabelControl m_labelMessage;
		private DevExpress.XtraEditors.SimpleButton m_buttonCancel;
		private DevExpress.XtraEditors.LabelControl m_labelControLine;
	}
}

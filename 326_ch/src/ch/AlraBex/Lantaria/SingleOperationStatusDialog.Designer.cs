using Nevron.UI.WinForm.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria
{
	partial class SingleOperationStatusDialog
	{
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel m_table;
		private Label m_lblMessage;
		private NTextBox m_txtMessage;
		private TableLayoutPanel m_tableClose;
		private NButton m_btnClose;
		private TableLayoutPanel m_tableStatus;
		private Label m_lblStatusTitle;
		private Label m_lblStatus;
		private Label m_lblAnimation;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			m_table = new TableLayoutPanel();
			m_lblMessage = new Label();
			m_txtMessage = new NTextBox();
			m_tableClose = new TableLayoutPanel();
			m_btnClose = new NButton();
			m_tableStatus = new TableLayoutPanel();
			m_lblStatusTitle = new Label();
			m_lblStatus = new Label();
			m_lblAnimation = new Label();
			m_table.SuspendLayout();
			m_tableClose.SuspendLayout();
			m_tableStatus.SuspendLayout();
			SuspendLayout();
			// 
			// m_table
			// 
			m_table.ColumnCount = 1;
			m_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			m_table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			m_table.Controls.Add(m_lblMessage, 0, 0);
			m_table.Controls.Add(m_txtMessage, 0, 1);
			m_table.Controls.Add(m_tableClose, 0, 3);
			m_table.Controls.Add(m_tableStatus, 0, 2);
			m_table.Dock = DockStyle.Fill;
			m_table.Location = new Point(5, 5);
			m_table.Name = "m_table";
			m_table.Padding = new Padding(6);
			m_table.RowCount = 4;
			m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
			m_table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
			m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
			m_table.Size = new Size(454, 344);
			m_table.TabIndex = 0;
			// 
			// m_lblMessage
			// 
			m_lblMessage.AutoSize = true;
			m_lblMessage.Dock = DockStyle.Fill;
			m_lblMessage.Location = new Point(9, 6);
			m_lblMessage.Name = "m_lblMessage";
			m_lblMessage.Size = new Size(436, 24);
			m_lblMessage.TabIndex = 0;
			m_lblMessage.Text = "Message:";
			m_lblMessage.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// m_txtMessage
			// 
			m_txtMessage.AcceptsReturn = true;
			m_txtMessage.Dock = DockStyle.Fill;
			m_txtMessage.Location = new Point(6, 30);
			m_txtMessage.Margin = new Padding(0);
			m_txtMessage.Multiline = true;
			m_txtMessage.Name = "m_txtMessage";
			m_txtMessage.ScrollBars = ScrollBars.Both;
			m_txtMessage.Size = new Size(442, 260);
			m_txtMessage.TabIndex = 1;
			// 
			// m_tableClose
			// 
			m_tableClose.ColumnCount = 3;
			m_tableClose.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			m_tableClose.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
			m_tableClose.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			m_tableClose.Controls.Add(m_btnClose, 1, 0);
			m_tableClose.Dock = DockStyle.Fill;
			m_tableClose.Location = new Point(6, 314);
			m_tableClose.Margin = new Padding(0);
			m_tableClose.Name = "m_tableClose";
			m_tableClose.RowCount = 1;
			m_tableClose.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			m_tableClose.Size = new Size(442, 24);
			m_tableClose.TabIndex = 2;
			// 
			// m_btnClose
			// 
			m_btnClose.Dock = DockStyle.Fill;
			m_btnClose.Location = new Point(171, 0);
			m_btnClose.Margin = new Padding(0);
			m_btnClose.Name = "m_btnClose";
			m_btnClose.Size = new Size(100, 24);
			m_btnClose.TabIndex = 0;
			m_btnClose.Text = "Close";
			m_btnClose.UseVisualStyleBackColor = false;
			m_btnClose.Click += new System.EventHandler(OnBtnCloseClick);
			// 
			// m_tableStatus
			// 
			m_tableStatus.ColumnCount = 3;
			m_tableStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
			m_tableStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24F));
			m_tableStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			m_tableStatus.Controls.Add(m_lblStatusTitle, 0, 0);
			m_tableStatus.Controls.Add(m_lblStatus, 2, 0);
			m_tableStatus.Controls.Add(m_lblAnimation, 1, 0);
			m_tableStatus.Dock = DockStyle.Fill;
			m_tableStatus.Location = new Point(6, 290);
			m_tableStatus.Margin = new Padding(0);
			m_tableStatus.Name = "m_tableStatus";
			m_tableStatus.RowCount = 1;
			m_tableStatus.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			m_tableStatus.Size = new Size(442, 24);
			m_tableStatus.TabIndex = 3;
			// 
			// m_lblStatusTitle
			// 
			m_lblStatusTitle.AutoSize = true;
			m_lblStatusTitle.Dock = DockStyle.Fill;
			m_lblStatusTitle.Location = new Point(3, 0);
			m_lblStatusTitle.Name = "m_lblStatusTitle";
			m_lblStatusTitle.Size = new Size(44, 24);
			m_lblStatusTitle.TabIndex = 0;
			m_lblStatusTitle.Text = "Status:";
			m_lblStatusTitle.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// m_lblStatus
			// 
			m_lblStatus.AutoSize = true;
			m_lblStatus.Dock = DockStyle.Fill;
			m_lblStatus.Location = new Point(77, 0);
			m_lblStatus.Name = "m_lblStatus";
			m_lblStatus.Size = new Size(362, 24);
			m_lblStatus.TabIndex = 1;
			m_lblStatus.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// m_lblAnimation
			// 
			m_lblAnimation.AutoSize = true;
			m_lblAnimation.Dock = DockStyle.Fill;
			m_lblAnimation.Location = new Point(53, 0);
			m_lblAnimation.Name = "m_lblAnimation";
			m_lblAnimation.Size = new Size(18, 24);
			m_lblAnimation.TabIndex = 2;
			m_lblAnimation.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// SingleOperationStatusDialog
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(464, 354);
			Controls.Add(m_table);
			Name = "SingleOperationStatusDialog";
			Text = "SingleOperationStatusDialog";
			m_table.ResumeLayout(false);
			m_table.PerformLayout();
			m_tableClose.ResumeLayout(false);
			m_tableStatus.ResumeLayout(false);
			m_tableStatus.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
	}
}

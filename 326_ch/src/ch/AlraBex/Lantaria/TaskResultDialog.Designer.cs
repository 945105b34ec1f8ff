using Nevron.UI.WinForm.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria
{
	partial class TaskResultDialog
	{
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel2;
		private NButton m_btnOK;
		private NDataGridView m_gridTasks;
		private DataGridViewImageColumn StatusIcon;
		private DataGridViewTextBoxColumn TaskName;
		private DataGridViewTextBoxColumn Status;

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
			tableLayoutPanel1 = new TableLayoutPanel();
			tableLayoutPanel2 = new TableLayoutPanel();
			m_btnOK = new NButton();
			m_gridTasks = new NDataGridView();
			StatusIcon = new DataGridViewImageColumn();
			TaskName = new DataGridViewTextBoxColumn();
			Status = new DataGridViewTextBoxColumn();
			tableLayoutPanel1.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)m_gridTasks).BeginInit();
			SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 2);
			tableLayoutPanel1.Controls.Add(m_gridTasks, 0, 0);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(10, 10);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 3;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
			tableLayoutPanel1.Size = new Size(421, 423);
			tableLayoutPanel1.TabIndex = 0;
			// 
			// tableLayoutPanel2
			// 
			tableLayoutPanel2.ColumnCount = 2;
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
			tableLayoutPanel2.Controls.Add(m_btnOK, 1, 0);
			tableLayoutPanel2.Dock = DockStyle.Fill;
			tableLayoutPanel2.Location = new Point(3, 391);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			tableLayoutPanel2.RowCount = 1;
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tableLayoutPanel2.Size = new Size(415, 29);
			tableLayoutPanel2.TabIndex = 0;
			// 
			// m_btnOK
			// 
			m_btnOK.DialogResult = DialogResult.OK;
			m_btnOK.Dock = DockStyle.Fill;
			m_btnOK.Enabled = false;
			m_btnOK.Location = new Point(318, 3);
			m_btnOK.Name = "m_btnOK";
			m_btnOK.Size = new Size(94, 23);
			m_btnOK.TabIndex = 0;
			m_btnOK.Text = "OK";
			// 
			// m_gridTasks
			// 
			m_gridTasks.AllowUserToAddRows = false;
			m_gridTasks.AllowUserToDeleteRows = false;
			m_gridTasks.BackgroundColor = Color.FromArgb(225, 225, 225);
			m_gridTasks.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			m_gridTasks.Columns.AddRange(new DataGridViewColumn[] { StatusIcon, TaskName, Status });
			m_gridTasks.Dock = DockStyle.Fill;
			m_gridTasks.GridColor = Color.FromArgb(180, 180, 180);
			m_gridTasks.Location = new Point(3, 3);
			m_gridTasks.Name = "m_gridTasks";
			m_gridTasks.ReadOnly = true;
			m_gridTasks.RowHeadersVisible = false;
			m_gridTasks.Size = new Size(415, 372);
			m_gridTasks.TabIndex = 1;
			// 
			// StatusIcon
			// 
			StatusIcon.HeaderText = "Status";
			StatusIcon.Name = "StatusIcon";
			StatusIcon.ReadOnly = true;
			StatusIcon.Width = 30;
			// 
			// TaskName
			// 
			TaskName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			TaskName.HeaderText = "Task";
			TaskName.Name = "TaskName";
			TaskName.ReadOnly = true;
			// 
			// Status
			// 
			Status.HeaderText = "Status";
			Status.Name = "Status";
			Status.ReadOnly = true;
			// 
			// TaskResultDialog
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(441, 443);
			Controls.Add(tableLayoutPanel1);
			Name = "TaskResultDialog";
			Padding = new Padding(10);
			Text = "Task Results";
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)m_gridTasks).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}
}

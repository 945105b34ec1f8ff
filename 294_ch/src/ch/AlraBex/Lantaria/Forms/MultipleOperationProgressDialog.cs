using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;

namespace ch.AlraBex.Lantaria.Forms
{
	public class MultipleOperationProgressDialog : LantariaDialogBox
	{
		private System.Windows.Forms.TableLayoutPanel m_tlpMain;
		private MultipleOperationProgressControl m_progressControl;
		private DevExpress.XtraEditors.SimpleButton m_btnOk;
		private DevExpress.XtraEditors.SimpleButton m_btnCancel;

		public MultipleOperationProgressDialog()
		{
			this.InitializeComponent();
		}

		public OperationInfo[] Operations
		{
			get
			{
				return m_progressControl.Operations;
			}
			set
			{
				m_progressControl.Operations = value;
			}
		}

		public MultipleOperationProgressControl.OperationProperties CurrentOperationProperties => m_progressControl.CurrentOperationProperties;

		public bool AllowOk
		{
			get
			{
				return m_btnOk.Enabled;
			}
			set
			{
				m_btnOk.Enabled = value;
			}
		}

		public bool AllowCancel
		{
			get
			{
				return m_btnCancel.Enabled;
			}
			set
			{
				m_btnCancel.Enabled = value;
			}
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void InitializeComponent()
		{
			this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_progressControl = new MultipleOperationProgressControl();
			this.m_btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.m_btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.m_tlpMain.SuspendLayout();
			this.SuspendLayout();
			this.m_tlpMain.ColumnCount = 3;
			this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpMain.Controls.Add(this.m_progressControl, 0, 0);
			this.m_tlpMain.SetColumnSpan(this.m_progressControl, 3);
			this.m_tlpMain.Controls.Add(this.m_btnOk, 1, 1);
			this.m_tlpMain.Controls.Add(this.m_btnCancel, 2, 1);
			this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpMain.Location = new System.Drawing.Point(0, 0);
			this.m_tlpMain.RowCount = 2;
			this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMain.Size = new System.Drawing.Size(460, 260);
			this.m_tlpMain.TabIndex = 0;
			this.m_progressControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_progressControl.TabIndex = 0;
			this.m_btnOk.Size = new System.Drawing.Size(75, 23);
			this.m_btnOk.TabIndex = 1;
			this.m_btnOk.Text = DialogResult.OK.ToString();
			this.m_btnOk.Click += new System.EventHandler(this.OnOkClick);
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 2;
			this.m_btnCancel.Text = DialogResult.Cancel.ToString();
			this.m_btnCancel.Click += new System.EventHandler(this.OnCancelClick);
			this.AcceptButton = this.m_btnOk;
			this.CancelButton = this.m_btnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(460, 260);
			this.Controls.Add(this.m_tlpMain);
			this.m_tlpMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

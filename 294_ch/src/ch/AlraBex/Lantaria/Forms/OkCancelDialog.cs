using System;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Forms
{
	public class OkCancelDialog : LantariaDialogBox
	{
		private System.Windows.Forms.TableLayoutPanel m_tlpMain;
		private DevExpress.XtraEditors.SimpleButton m_btnOk;
		private DevExpress.XtraEditors.SimpleButton m_btnCancel;
		private Control m_content;

		public event EventHandler<EventArgs<DialogResult>> DialogAction;

		public OkCancelDialog()
			: this(null, null)
		{
		}

		public OkCancelDialog(Control content, string title)
		{
			this.InitializeComponent();
			this.Text = title ?? string.Empty;
			this.Content = content;
		}

		public Control Content
		{
			get
			{
				return m_content;
			}
			set
			{
				if (m_content != null)
				{
					this.m_tlpMain.Controls.Remove(m_content);
				}
				m_content = value;
				if (m_content != null)
				{
					m_content.Dock = DockStyle.Fill;
					this.m_tlpMain.Controls.Add(m_content, 0, 0);
					this.m_tlpMain.SetColumnSpan(m_content, 3);
				}
			}
		}

		private void HandleButtonClick(DialogResult dialogResult)
		{
			if (this.DialogAction != null)
			{
				this.DialogAction(this, new EventArgs<DialogResult>(dialogResult));
			}
			else
			{
				this.DialogResult = dialogResult;
				this.Close();
			}
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			this.HandleButtonClick(DialogResult.OK);
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			this.HandleButtonClick(DialogResult.Cancel);
		}

		private void InitializeComponent()
		{
			this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.m_btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.m_tlpMain.SuspendLayout();
			this.SuspendLayout();
			this.m_tlpMain.ColumnCount = 3;
			this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpMain.Controls.Add(this.m_btnOk, 1, 1);
			this.m_tlpMain.Controls.Add(this.m_btnCancel, 2, 1);
			this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpMain.Location = new System.Drawing.Point(0, 0);
			this.m_tlpMain.RowCount = 2;
			this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMain.Size = new System.Drawing.Size(621, 437);
			this.m_tlpMain.TabIndex = 0;
			this.m_btnOk.Size = new System.Drawing.Size(75, 23);
			this.m_btnOk.TabIndex = 0;
			this.m_btnOk.Text = DialogResult.OK.ToString();
			this.m_btnOk.Click += new System.EventHandler(this.OnOkClick);
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 1;
			this.m_btnCancel.Text = DialogResult.Cancel.ToString();
			this.m_btnCancel.Click += new System.EventHandler(this.OnCancelClick);
			this.AcceptButton = this.m_btnOk;
			this.CancelButton = this.m_btnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(621, 437);
			this.Controls.Add(this.m_tlpMain);
			this.m_tlpMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

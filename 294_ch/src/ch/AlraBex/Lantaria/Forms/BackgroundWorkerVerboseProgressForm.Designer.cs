namespace ch.AlraBex.Lantaria.Forms
{
	partial class BackgroundWorkerVerboseProgressForm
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
			this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_backgroundWorkerVerboseProgressControl = new ch.AlraBex.Lantaria.Controls.BackgroundWorkerVerboseProgressControl();
			this.m_tlpButtons = new System.Windows.Forms.TableLayoutPanel();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_buttonFinish = new System.Windows.Forms.Button();
			this.m_tlpMain.SuspendLayout();
			this.m_tlpButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tlpMain
			// 
			this.m_tlpMain.ColumnCount = 1;
			this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpMain.Controls.Add(this.m_backgroundWorkerVerboseProgressControl, 0, 0);
			this.m_tlpMain.Controls.Add(this.m_tlpButtons, 0, 1);
			this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpMain.Location = new System.Drawing.Point(0, 0);
			this.m_tlpMain.Name = "m_tlpMain";
			this.m_tlpMain.RowCount = 2;
			this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMain.Size = new System.Drawing.Size(781, 372);
			this.m_tlpMain.TabIndex = 1;
			// 
			// m_backgroundWorkerVerboseProgressControl
			// 
			this.m_backgroundWorkerVerboseProgressControl.BackgroundWorker = null;
			this.m_backgroundWorkerVerboseProgressControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_backgroundWorkerVerboseProgressControl.Location = new System.Drawing.Point(3, 3);
			this.m_backgroundWorkerVerboseProgressControl.Name = "m_backgroundWorkerVerboseProgressControl";
			this.m_backgroundWorkerVerboseProgressControl.Size = new System.Drawing.Size(775, 331);
			this.m_backgroundWorkerVerboseProgressControl.TabIndex = 0;
			// 
			// m_tlpButtons
			// 
			this.m_tlpButtons.AutoSize = true;
			this.m_tlpButtons.ColumnCount = 3;
			this.m_tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpButtons.Controls.Add(this.m_buttonCancel, 2, 0);
			this.m_tlpButtons.Controls.Add(this.m_buttonFinish, 1, 0);
			this.m_tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpButtons.Location = new System.Drawing.Point(3, 340);
			this.m_tlpButtons.Name = "m_tlpButtons";
			this.m_tlpButtons.RowCount = 1;
			this.m_tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpButtons.Size = new System.Drawing.Size(775, 29);
			this.m_tlpButtons.TabIndex = 1;
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.Location = new System.Drawing.Point(697, 3);
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.m_buttonCancel.TabIndex = 2;
			this.m_buttonCancel.Text = "Cancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
			this.m_buttonCancel.Click += new System.EventHandler(this.OnButtonCancelClick);
			// 
			// m_buttonFinish
			// 
			this.m_buttonFinish.Enabled = false;
			this.m_buttonFinish.Location = new System.Drawing.Point(616, 3);
			this.m_buttonFinish.Name = "m_buttonFinish";
			this.m_buttonFinish.Size = new System.Drawing.Size(75, 23);
			this.m_buttonFinish.TabIndex = 3;
			this.m_buttonFinish.Text = "Finish";
			this.m_buttonFinish.UseVisualStyleBackColor = true;
			this.m_buttonFinish.Click += new System.EventHandler(this.OnButtonFinishClick);
			// 
			// BackgroundWorkerVerboseProgressForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(781, 372);
			this.Controls.Add(this.m_tlpMain);
			this.Name = "BackgroundWorkerVerboseProgressForm";
			this.Text = "Progress";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.OnLoad);
			this.m_tlpMain.ResumeLayout(false);
			this.m_tlpMain.PerformLayout();
			this.m_tlpButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private ch.AlraBex.Lantaria.Controls.BackgroundWorkerVerboseProgressControl m_backgroundWorkerVerboseProgressControl;
		private System.Windows.Forms.TableLayoutPanel m_tlpMain;
		private System.Windows.Forms.TableLayoutPanel m_tlpButtons;
		private System.Windows.Forms.Button m_buttonCancel;
		private System.Windows.Forms.Button m_buttonFinish;
	}
}

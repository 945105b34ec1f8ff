using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Forms
{
	public class NewUnitPreferencesDialog : LantariaDialogBox
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel m_tableMain;
		private DevExpress.XtraEditors.SimpleButton m_btnOk;
		private DevExpress.XtraEditors.SimpleButton m_btnCancel;
		private DevExpress.XtraEditors.LabelControl m_labelControlName;
		private DevExpress.XtraEditors.TextEdit m_textEditName;
		private System.Windows.Forms.RadioButton m_radioButtonMetric;
		private System.Windows.Forms.RadioButton m_radioButtonImperial;

		public string UnitPreferencesName
		{
			get { return m_textEditName.Text.Trim(); }
			set { m_textEditName.Text = value; }
		}

		public string Caption
		{
			get { return Text; }
			set { Text = value; }
		}

		public string Label
		{
			get { return m_labelControlName.Text; }
			set { m_labelControlName.Text = value; }
		}

		public IEnumerable<string> ExistingNames { get; set; }

		public bool IsImportingUnitsFromMetricsUnits => m_radioButtonMetric.Checked;

		public NewUnitPreferencesDialog()
		{
			InitializeComponent();
			m_radioButtonMetric.Text = new PhysicalQuantityPreferencesSet(PhysicalQuantityPreferencesSet.METRIC_SET_SYSTEM_NAME).Name;
			m_radioButtonImperial.Text = new PhysicalQuantityPreferencesSet(PhysicalQuantityPreferencesSet.IMPERIAL_SET_SYSTEM_NAME).Name;
		}

		private void OnShown(object sender, EventArgs e)
		{
			m_textEditName.Focus();
		}

		private void OnButtonOkClick(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(UnitPreferencesName) || (ExistingNames != null && ExistingNames.Contains(UnitPreferencesName)))
			{
				m_textEditName.ErrorText = Winform.Properties.Resources.Invalid_entry;
				return;
			}
			m_textEditName.ErrorText = string.Empty;
			DialogResult = DialogResult.OK;
		}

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
			this.m_tableMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
			this.m_textEditName = new DevExpress.XtraEditors.TextEdit();
			this.m_radioButtonMetric = new System.Windows.Forms.RadioButton();
			this.m_radioButtonImperial = new System.Windows.Forms.RadioButton();
			this.m_btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.m_btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.m_tableMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_textEditName.Properties)).BeginInit();
			this.SuspendLayout();
			this.m_tableMain.AutoSize = true;
			this.m_tableMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tableMain.ColumnCount = 3;
			this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableMain.Controls.Add(this.m_labelControlName, 0, 0);
			this.m_tableMain.Controls.Add(this.m_textEditName, 0, 1);
			this.m_tableMain.Controls.Add(this.m_radioButtonMetric, 0, 2);
			this.m_tableMain.Controls.Add(this.m_radioButtonImperial, 0, 3);
			this.m_tableMain.Controls.Add(this.m_btnOk, 1, 4);
			this.m_tableMain.Controls.Add(this.m_btnCancel, 2, 4);
			this.m_tableMain.SetColumnSpan(this.m_labelControlName, 3);
			this.m_tableMain.SetColumnSpan(this.m_textEditName, 3);
			this.m_tableMain.SetColumnSpan(this.m_radioButtonMetric, 3);
			this.m_tableMain.SetColumnSpan(this.m_radioButtonImperial, 3);
			this.m_tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableMain.RowCount = 5;
			this.m_tableMain.TabIndex = 0;
			this.m_labelControlName.TabIndex = 0;
			this.m_textEditName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_textEditName.MinimumSize = new System.Drawing.Size(230, 0);
			this.m_textEditName.TabIndex = 1;
			this.m_radioButtonMetric.AutoSize = true;
			this.m_radioButtonMetric.Checked = true;
			this.m_radioButtonMetric.TabIndex = 2;
			this.m_radioButtonImperial.AutoSize = true;
			this.m_radioButtonImperial.TabIndex = 3;
			this.m_btnOk.Size = new System.Drawing.Size(75, 23);
			this.m_btnOk.TabIndex = 4;
			this.m_btnOk.Click += new System.EventHandler(this.OnButtonOkClick);
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 5;
			this.AcceptButton = this.m_btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.CancelButton = this.m_btnCancel;
			this.Controls.Add(this.m_tableMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Padding = new System.Windows.Forms.Padding(10);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Shown += new System.EventHandler(this.OnShown);
			this.m_tableMain.ResumeLayout(false);
			this.m_tableMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_textEditName.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

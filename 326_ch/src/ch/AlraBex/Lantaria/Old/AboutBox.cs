using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Winform.Properties;
using LicenseManager = ch.AlraBex.Lantaria.Licensing.LicenseManager;

namespace ch.AlraBex.Lantaria.Old
{
	using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
	public class AboutBox : LantariaForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox m_boxPicture;
		private System.Windows.Forms.TextBox m_txtApplication;
		private System.Windows.Forms.Button m_btnOK;
		private TextBoxHideCaret m_tbxCopyrightInfo;
		private System.Windows.Forms.Label m_lblExternalProducts1;
		private System.Windows.Forms.Label m_lblExternalProduct2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.Label m_lblCopyright;

		private AboutBox()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A free flag alone is not enough: the free label needs a licence state other than Invalid
		/// or LicenseFileNotFound, otherwise the edition name is shown.
		/// </summary>
		public AboutBox(bool isFreeLicense) : this() {
			// Another wonders of resources - windows forms designer
			// will screw up the description if it contains a ';'
			String[] lines = new String[2];
			if (isFreeLicense && LicenseManager.LicenseState != LicenseMode.Invalid 
                && LicenseManager.LicenseState != LicenseMode.LicenseFileNotFound) {
				// application is free -> keep displaying the free version.
				lines[0] = Resources.AboutBox_LabelLicenseType + ":" + Localization.Common.License.LicenseFree;
			} else {
				lines[0] = Resources.AboutBox_LabelLicenseType + ":" + LicenseManager.LicenseEdition.ToString();
			}
			// The day line appears only when the licence file is missing or evaluation is active
			// and days remain; otherwise lines[1] stays null.
			if (LicenseManager.LicenseState == LicenseMode.LicenseFileNotFound
				|| LicenseManager.EvaluationInformation.IsEvaluation()) {
				if (LicenseManager.RemainingDayCount > 0) {
					lines[1] = $"{Resources.AboutBox_LabelRemainingDayCount}:{LicenseManager.RemainingDayCount}";
				}
			}

			m_tbxCopyrightInfo.Lines = lines;
		}

		public void Update(string name)
		{
			// Title text holds {0} for the name; the application text holds {0} name and {1}
			// version.
			this.Text = string.Format(this.Text, name);
			m_txtApplication.Text = string.Format(m_txtApplication.Text, name,LantariaEnvironment.Instance.InformationalVersion);
			m_txtApplication.TabStop = false;
			// Borderless, read-only text box takes its parent's background so it reads like a
			// label.
			m_txtApplication.BackColor = m_txtApplication.Parent.BackColor;
			m_lblCopyright.Text = string.Format(CommonResources.Application_Copyright, DateTime.UtcNow.Year);
		}

		/// <summary>
		/// Under ShowDialog, the button's DialogResult.OK already closes the form; Close also
		/// handles a form shown with Show.
		/// </summary>
		private void BtnOKClick(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
			this.m_boxPicture = new System.Windows.Forms.PictureBox();
			this.m_txtApplication = new System.Windows.Forms.TextBox();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.m_tbxCopyrightInfo = new ch.AlraBex.Lantaria.Controls.TextBoxHideCaret();
			this.m_lblExternalProducts1 = new System.Windows.Forms.Label();
			this.m_lblExternalProduct2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.m_lblCopyright = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_boxPicture)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_boxPicture
			// 
			resources.ApplyResources(this.m_boxPicture, "m_boxPicture");
			this.m_boxPicture.Name = "m_boxPicture";
			this.m_boxPicture.TabStop = false;
			// 
			// m_txtApplication
			// 
			this.m_txtApplication.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.m_txtApplication, "m_txtApplication");
			this.m_txtApplication.Name = "m_txtApplication";
			this.m_txtApplication.ReadOnly = true;
			// 
			// m_btnOK
			// 
			resources.ApplyResources(this.m_btnOK, "m_btnOK");
			this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.UseVisualStyleBackColor = false;
			this.m_btnOK.Click += new System.EventHandler(this.BtnOKClick);
			// 
			// m_tbxCopyrightInfo
			// 
			this.m_tbxCopyrightInfo.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.m_tbxCopyrightInfo, "m_tbxCopyrightInfo");
			this.m_tbxCopyrightInfo.IsCaretVisible = false;
			this.m_tbxCopyrightInfo.Name = "m_tbxCopyrightInfo";
			this.m_tbxCopyrightInfo.ReadOnly = true;
			// 
			// m_lblExternalProducts1
			// 
			resources.ApplyResources(this.m_lblExternalProducts1, "m_lblExternalProducts1");
			this.m_lblExternalProducts1.Name = "m_lblExternalProducts1";
			// 
			// m_lblExternalProduct2
			// 
			resources.ApplyResources(this.m_lblExternalProduct2, "m_lblExternalProduct2");
			this.m_lblExternalProduct2.Name = "m_lblExternalProduct2";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.m_boxPicture, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 3, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.m_txtApplication, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.m_lblExternalProducts1, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.m_lblExternalProduct2, 0, 5);
			this.tableLayoutPanel2.Controls.Add(this.label4, 0, 8);
			this.tableLayoutPanel2.Controls.Add(this.m_tbxCopyrightInfo, 0, 9);
			this.tableLayoutPanel2.Controls.Add(this.m_btnOK, 0, 11);
			this.tableLayoutPanel2.Controls.Add(this.m_lblCopyright, 0, 1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// m_lblCopyright
			// 
			resources.ApplyResources(this.m_lblCopyright, "m_lblCopyright");
			this.m_lblCopyright.Name = "m_lblCopyright";
			// 
			// AboutBox
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			((System.ComponentModel.ISupportInitialize)(this.m_boxPicture)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}

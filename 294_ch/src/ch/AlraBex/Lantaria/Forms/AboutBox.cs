using System;
using System.Windows.Forms.VisualStyles;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.Winform.Properties;
using DevExpress.XtraEditors;
using System.Linq;
using LicenseManager = ch.AlraBex.Lantaria.Licensing.LicenseManager;

namespace ch.AlraBex.Lantaria.Forms
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    /// <summary>
    ///     The product "About" box. Show information about the product name,
    ///     copyright, version, etc...
    /// </summary>
    public sealed class AboutBox : LantariaDialogBox
    {
        public AboutBox(string applicationName, bool isFreeLicense)
            : this()
        {
            // The designer-set caption acts as a format string, with applicationName filling its
            // placeholder.
            Text = string.Format(Text, applicationName);
            m_txtApplication.Lines = new[]
                                     {
                                         string.Format(Resources.AboutBox_ApplicationName, applicationName),
                                         string.Format(Resources.AboutBox_ApplicationVersion, LantariaEnvironment.Instance.InformationalVersion)
                                     };

            // Collapsing the selection to the start keeps the read-only text from showing up
            // highlighted.
            m_txtApplication.Select(0, 0);
            // Taking the parent's background lets the read-only memo blend in like a label.
            m_txtApplication.BackColor = m_txtApplication.Parent.BackColor;

            m_lblCopyright.Text = string.Format(CommonResources.Application_Copyright,
                                                DateTime.UtcNow.Year);
            // Slot 0 holds the license type and slot 1 the remaining days; slot 1 stays null
            // unless the demo or evaluation branch finds days left.
            var licenseInfoLines = new string[2];

            // The free label shows only when the caller passes true and the state is neither Demo
            // nor FreeLicense; for example, true with state Demo falls through and shows the
            // edition.
            if (isFreeLicense && LicenseManager.LicenseState != LicenseMode.Demo
                              && LicenseManager.LicenseState != LicenseMode.FreeLicense)
            {
                licenseInfoLines[0] = Resources.AboutBox_LabelLicenseType + " " + Localization.Common.License.LicenseFree;
            }
            else
            {
                licenseInfoLines[0] = Resources.AboutBox_LabelLicenseType + " " + LicenseManager.LicenseEdition;
            }

            if (LicenseManager.LicenseState == LicenseMode.Demo || LicenseManager.EvaluationInformation.IsEvaluation())
            {
                // A count of zero or less leaves slot 1 null, so only the type line appears.
                if (LicenseManager.RemainingDayCount > 0)
                {
                    licenseInfoLines[1] = $"{Resources.AboutBox_LabelRemainingDayCount} {LicenseManager.RemainingDayCount}";
                }
            }

            m_txtLicenceInfo.Lines = licenseInfoLines;
            m_txtLicenceInfo.Select(0, 0);
        }

        private AboutBox()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //
            // Hide the Nevron icon if Nevron isn't being used
            // 
            m_lblNevron.Visible = IsNevronUsed();
            if (!m_lblNevron.Visible)
            {
                // Row 2 holds m_lblNevron; giving it an absolute height of 0 removes its space,
                // and the percent-sized row 4 absorbs the freed height.
                m_table.RowStyles[2].SizeType = System.Windows.Forms.SizeType.Absolute;
                m_table.RowStyles[2].Height = 0.0f;
            }
        }

        private static bool IsNevronUsed()
        {
            // The match is ordinal and therefore case-sensitive, and it succeeds if any assembly
            // loaded so far matches.
            return AppDomain.CurrentDomain.GetAssemblies().Any(a => a.FullName.IndexOf("Nevron", StringComparison.Ordinal) != -1);
        }

        private void OnOk(object sender, EventArgs e)
        {
            Close();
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
            m_boxPicture = new System.Windows.Forms.PictureBox();
            m_table = new System.Windows.Forms.TableLayoutPanel();
            m_txtLicenceInfo = new ch.AlraBex.Lantaria.Controls.MemoEditHideCaret();
            m_lblInfoLicense = new LabelControl();
            m_lblFamFamFamIcons = new LabelControl();
            m_lblNevron = new LabelControl();
            m_txtApplication = new MemoEdit();
            m_btnOK = new SimpleButton();
            m_lblCopyright = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)m_boxPicture).BeginInit();
            m_table.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_txtLicenceInfo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_txtApplication.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_boxPicture
            // 
            m_boxPicture.BackColor = System.Drawing.Color.White;
            m_boxPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            m_boxPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            m_boxPicture.Image = (System.Drawing.Image)resources.GetObject("");
            m_boxPicture.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_boxPicture.Location = new System.Drawing.Point(6, 6);
            m_boxPicture.Name = "";
            m_table.SetRowSpan(m_boxPicture, 8);
            m_boxPicture.Size = new System.Drawing.Size(125, 370);
            m_boxPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            m_boxPicture.TabIndex = 14;
            m_boxPicture.TabStop = false;
            // 
            // m_table
            // 
            m_table.ColumnCount = 3;
            m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_table.Controls.Add(m_txtLicenceInfo, 1, 6);
            m_table.Controls.Add(m_lblInfoLicense, 1, 5);
            m_table.Controls.Add(m_lblFamFamFamIcons, 1, 3);
            m_table.Controls.Add(m_lblNevron, 1, 2);
            m_table.Controls.Add(m_txtApplication, 1, 0);
            m_table.Controls.Add(m_boxPicture, 0, 0);
            m_table.Controls.Add(m_btnOK, 2, 7);
            m_table.Controls.Add(m_lblCopyright, 1, 1);
            m_table.Dock = System.Windows.Forms.DockStyle.Fill;
            m_table.Location = new System.Drawing.Point(0, 0);
            m_table.Name = "";
            m_table.Padding = new System.Windows.Forms.Padding(3);
            m_table.RowCount = 8;
            m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            m_table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            m_table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_table.Size = new System.Drawing.Size(524, 382);
            m_table.TabIndex = 0;
            // 
            // m_txtLicenceInfo
            // 
            m_table.SetColumnSpan(m_txtLicenceInfo, 2);
            m_txtLicenceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtLicenceInfo.EditValue = "";
            m_txtLicenceInfo.IsCaretVisible = false;
            m_txtLicenceInfo.Location = new System.Drawing.Point(137, 273);
            m_txtLicenceInfo.Name = "";
            m_txtLicenceInfo.Properties.Appearance.BackColor = System.Drawing.Color.White;
            m_txtLicenceInfo.Properties.Appearance.Options.UseBackColor = true;
            m_txtLicenceInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            m_txtLicenceInfo.Properties.ReadOnly = true;
            m_txtLicenceInfo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            m_txtLicenceInfo.Size = new System.Drawing.Size(381, 74);
            m_txtLicenceInfo.TabIndex = 2;
            m_txtLicenceInfo.UseOptimizedRendering = true;
            // 
            // m_lblInfoLicense
            // 
            m_lblInfoLicense.Location = new System.Drawing.Point(137, 254);
            m_lblInfoLicense.Name = "";
            m_lblInfoLicense.Size = new System.Drawing.Size(98, 13);
            m_lblInfoLicense.TabIndex = 3;
            m_lblInfoLicense.Text = "";
            // 
            // m_lblFamFamFamIcons
            // 
            m_lblFamFamFamIcons.Appearance.Font = new System.Drawing.Font("", 6.75F);
            m_lblFamFamFamIcons.AutoSizeMode = LabelAutoSizeMode.Vertical;
            m_table.SetColumnSpan(m_lblFamFamFamIcons, 2);
            m_lblFamFamFamIcons.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblFamFamFamIcons.Location = new System.Drawing.Point(137, 134);
            m_lblFamFamFamIcons.Name = "";
            m_lblFamFamFamIcons.Size = new System.Drawing.Size(381, 11);
            m_lblFamFamFamIcons.TabIndex = 4;
            m_lblFamFamFamIcons.Text = "";
            // 
            // m_lblNevron
            // 
            m_lblNevron.Appearance.Font = new System.Drawing.Font("", 6.75F);
            m_lblNevron.AutoSizeMode = LabelAutoSizeMode.Vertical;
            m_table.SetColumnSpan(m_lblNevron, 2);
            m_lblNevron.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblNevron.Location = new System.Drawing.Point(137, 106);
            m_lblNevron.Name = "";
            m_lblNevron.Size = new System.Drawing.Size(381, 22);
            m_lblNevron.TabIndex = 5;
            m_lblNevron.Text = "";
            // 
            // m_txtApplication
            // 
            m_table.SetColumnSpan(m_txtApplication, 2);
            m_txtApplication.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtApplication.EditValue = "";
            m_txtApplication.Location = new System.Drawing.Point(137, 6);
            m_txtApplication.Name = "";
            m_txtApplication.Properties.Appearance.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Bold);
            m_txtApplication.Properties.Appearance.Options.UseFont = true;
            m_txtApplication.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            m_txtApplication.Properties.ReadOnly = true;
            m_txtApplication.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            m_txtApplication.Size = new System.Drawing.Size(381, 32);
            m_txtApplication.TabIndex = 6;
            m_txtApplication.UseOptimizedRendering = true;
            // 
            // m_btnOK
            // 
            m_btnOK.Location = new System.Drawing.Point(442, 353);
            m_btnOK.Name = "";
            m_btnOK.Size = new System.Drawing.Size(75, 23);
            m_btnOK.TabIndex = 1;
            m_btnOK.Text = "";
            m_btnOK.Click += OnOk;
            // 
            // m_lblCopyright
            // 
            m_lblCopyright.AutoSizeMode = LabelAutoSizeMode.Vertical;
            m_table.SetColumnSpan(m_lblCopyright, 2);
            m_lblCopyright.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblCopyright.Location = new System.Drawing.Point(137, 44);
            m_lblCopyright.Name = "";
            m_lblCopyright.Size = new System.Drawing.Size(381, 13);
            m_lblCopyright.TabIndex = 14;
            m_lblCopyright.Text = "";
            // 
            // AboutBox
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(524, 382);
            Controls.Add(m_table);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "";
            ((System.ComponentModel.ISupportInitialize)m_boxPicture).EndInit();
            m_table.ResumeLayout(false);
            m_table.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_txtLicenceInfo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_txtApplication.Properties).EndInit();
            ResumeLayout(false);
        }

        #region Controls

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.PictureBox m_boxPicture;
        private System.Windows.Forms.TableLayoutPanel m_table;
        private SimpleButton m_btnOK;
        private MemoEdit m_txtApplication;
        private LabelControl m_lblNevron;
        private LabelControl m_lblFamFamFamIcons;
        private LabelControl m_lblInfoLicense;
        private ch.AlraBex.Lantaria.Controls.MemoEditHideCaret m_txtLicenceInfo;
        private LabelControl m_lblCopyright;

        #endregion
    }
}

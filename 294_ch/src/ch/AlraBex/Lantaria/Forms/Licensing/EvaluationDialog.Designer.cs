namespace ch.AlraBex.Lantaria.Forms.Licensing
{
    using System.Drawing;
    using System.Windows.Forms;

    public sealed partial class EvaluationDialog
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel m_tableLayoutPanel;
        private DevExpress.XtraEditors.LabelControl m_labelControlEvaluationText;
        private DevExpress.XtraEditors.LabelControl m_labelControlNbDemoDays;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonSystemInfo;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonActivateLicense;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonContinueEvaluation;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonExit;
        private OpenFileDialog m_openLicenseFileDialog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            m_tableLayoutPanel = new TableLayoutPanel();
            m_labelControlEvaluationText = new DevExpress.XtraEditors.LabelControl();
            m_labelControlNbDemoDays = new DevExpress.XtraEditors.LabelControl();
            m_simpleButtonSystemInfo = new DevExpress.XtraEditors.SimpleButton();
            m_simpleButtonActivateLicense = new DevExpress.XtraEditors.SimpleButton();
            m_simpleButtonContinueEvaluation = new DevExpress.XtraEditors.SimpleButton();
            m_simpleButtonExit = new DevExpress.XtraEditors.SimpleButton();
            m_openLicenseFileDialog = new OpenFileDialog();
            m_tableLayoutPanel.SuspendLayout();
            SuspendLayout();

            // m_tableLayoutPanel
            m_tableLayoutPanel.ColumnCount = 4;
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            m_tableLayoutPanel.Controls.Add(m_labelControlEvaluationText, 0, 0);
            m_tableLayoutPanel.Controls.Add(m_labelControlNbDemoDays, 0, 1);
            m_tableLayoutPanel.Controls.Add(m_simpleButtonSystemInfo, 0, 2);
            m_tableLayoutPanel.Controls.Add(m_simpleButtonActivateLicense, 1, 2);
            m_tableLayoutPanel.Controls.Add(m_simpleButtonContinueEvaluation, 2, 2);
            m_tableLayoutPanel.Controls.Add(m_simpleButtonExit, 3, 2);
            m_tableLayoutPanel.Dock = DockStyle.Fill;
            m_tableLayoutPanel.Location = new Point(10, 10);
            m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            m_tableLayoutPanel.RowCount = 4;
            m_tableLayoutPanel.RowStyles.Add(new RowStyle());
            m_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            m_tableLayoutPanel.RowStyles.Add(new RowStyle());
            m_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanel.Size = new Size(613, 104);
            m_tableLayoutPanel.TabIndex = 0;

            // m_labelControlEvaluationText
            m_tableLayoutPanel.SetColumnSpan(m_labelControlEvaluationText, 4);
            m_labelControlEvaluationText.Location = new Point(3, 3);
            m_labelControlEvaluationText.Name = "m_labelControlEvaluationText";
            m_labelControlEvaluationText.Size = new Size(501, 39);
            m_labelControlEvaluationText.TabIndex = 0;
            m_labelControlEvaluationText.Text = "You are using an evaluation version of {0}.";

            // m_labelControlNbDemoDays
            m_labelControlNbDemoDays.Anchor = AnchorStyles.None;
            m_labelControlNbDemoDays.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            m_tableLayoutPanel.SetColumnSpan(m_labelControlNbDemoDays, 4);
            m_labelControlNbDemoDays.Location = new Point(280, 53);
            m_labelControlNbDemoDays.Name = "m_labelControlNbDemoDays";
            m_labelControlNbDemoDays.Size = new Size(53, 13);
            m_labelControlNbDemoDays.TabIndex = 1;
            m_labelControlNbDemoDays.Text = "Demo days";

            // m_simpleButtonSystemInfo
            m_simpleButtonSystemInfo.Anchor = AnchorStyles.None;
            m_simpleButtonSystemInfo.Location = new Point(10, 77);
            m_simpleButtonSystemInfo.Name = "m_simpleButtonSystemInfo";
            m_simpleButtonSystemInfo.Size = new Size(133, 23);
            m_simpleButtonSystemInfo.TabIndex = 2;
            m_simpleButtonSystemInfo.Text = "System Information";
            m_simpleButtonSystemInfo.Click += OnSystemInformationClick;

            // m_simpleButtonActivateLicense
            m_simpleButtonActivateLicense.Anchor = AnchorStyles.None;
            m_simpleButtonActivateLicense.Location = new Point(163, 77);
            m_simpleButtonActivateLicense.Name = "m_simpleButtonActivateLicense";
            m_simpleButtonActivateLicense.Size = new Size(133, 23);
            m_simpleButtonActivateLicense.TabIndex = 3;
            m_simpleButtonActivateLicense.Text = "Activate License";
            m_simpleButtonActivateLicense.Click += OnActivateLicenseClick;

            // m_simpleButtonContinueEvaluation
            m_simpleButtonContinueEvaluation.Anchor = AnchorStyles.None;
            m_simpleButtonContinueEvaluation.Location = new Point(316, 77);
            m_simpleButtonContinueEvaluation.Name = "m_simpleButtonContinueEvaluation";
            m_simpleButtonContinueEvaluation.Size = new Size(133, 23);
            m_simpleButtonContinueEvaluation.TabIndex = 4;
            m_simpleButtonContinueEvaluation.Text = "Continue Evaluation";
            m_simpleButtonContinueEvaluation.Click += OnContinueEvaluationClick;

            // m_simpleButtonExit
            m_simpleButtonExit.Anchor = AnchorStyles.None;
            m_simpleButtonExit.Location = new Point(469, 77);
            m_simpleButtonExit.Name = "m_simpleButtonExit";
            m_simpleButtonExit.Size = new Size(133, 23);
            m_simpleButtonExit.TabIndex = 5;
            m_simpleButtonExit.Text = "Exit";
            m_simpleButtonExit.Click += OnExitClick;

            // m_openLicenseFileDialog
            m_openLicenseFileDialog.DefaultExt = "lic";
            m_openLicenseFileDialog.Filter = "License files (*.lic)|*.lic|All files (*.*)|*.*";
            m_openLicenseFileDialog.SupportMultiDottedExtensions = true;

            // EvaluationDialog
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(633, 124);
            ControlBox = false;
            Controls.Add(m_tableLayoutPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "EvaluationDialog";
            ShowInTaskbar = false;
            Padding = new Padding(10);
            StartPosition = FormStartPosition.CenterParent;
            Text = "{0} Evaluation";
            m_tableLayoutPanel.ResumeLayout(false);
            m_tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}

/*
 * Completion wizard page content that shows a scrollable finish text, one line of error or warning
 * text with a matching system icon, and a proceed label beneath. The base constructor places this
 * control inside a new BaseWizardPage.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Forms.Wizard
{
    public class CompletionWizardUserControl : BaseWizardUserControl
    {
        private TableLayoutPanel m_tableLayoutPanelMainLayout;
        private DevExpress.XtraEditors.XtraScrollableControl m_xtraScrollableControlFinishText;
        private DevExpress.XtraEditors.LabelControl m_labelControlFinishText;
        private DevExpress.XtraEditors.LabelControl m_labelControlIcon;
        private DevExpress.XtraEditors.LabelControl m_labelControlErrorWarningText;
        private DevExpress.XtraEditors.LabelControl m_labelControlProceedText;

        public string FinishText
        {
            get { return m_labelControlFinishText.Text; }
            set { m_labelControlFinishText.Text = value; }
        }

        /// <summary>
        /// ErrorText and WarningText share one label, so whichever is set last wins and both
        /// getters return the same text. A non-empty value shows the label with a 32 by 32 icon; an
        /// empty value hides the label and the icon.
        /// </summary>
        public string ErrorText
        {
            get { return m_labelControlErrorWarningText.Text; }
            set
            {
                m_labelControlErrorWarningText.Text = value;
                m_labelControlErrorWarningText.Visible = (m_labelControlErrorWarningText.Text != string.Empty);
                if (!string.IsNullOrEmpty(m_labelControlErrorWarningText.Text))
                {
                    Bitmap bitmap = SystemIcons.Error.ToBitmap();
                    m_labelControlIcon.Size = new Size(32, 32);
                    m_labelControlIcon.Appearance.Image = bitmap;
                    m_labelControlIcon.Visible = true;
                }
                else
                {
                    m_labelControlIcon.Visible = false;
                }
            }
        }

        public string WarningText
        {
            get { return m_labelControlErrorWarningText.Text; }
            set
            {
                m_labelControlErrorWarningText.Text = value;
                m_labelControlErrorWarningText.Visible = (m_labelControlErrorWarningText.Text != string.Empty);
                if (!string.IsNullOrEmpty(m_labelControlErrorWarningText.Text))
                {
                    Bitmap bitmap = SystemIcons.Warning.ToBitmap();
                    m_labelControlIcon.Size = new Size(32, 32);
                    m_labelControlIcon.Appearance.Image = bitmap;
                    m_labelControlIcon.Visible = true;
                }
                else
                {
                    m_labelControlIcon.Visible = false;
                }
            }
        }

        /// <summary>
        /// Reads and writes the proceed label.
        /// </summary>
        public string ProceedText
        {
            get { return m_labelControlProceedText.Text; }
            set { m_labelControlProceedText.Text = value; }
        }

        public override Color BackColor
        {
            // Always reports Transparent, whatever was set; a value that is set still reaches the
            // base class.
            get { return Color.Transparent; }
            set { base.BackColor = value; }
        }

        public CompletionWizardUserControl()
            : base(new DevExpress.XtraWizard.BaseWizardPage { AccessibleDescription = string.Empty }, true)
        {
            InitializeComponent();
            // The designer's placeholder texts are cleared, and the icon stays at zero size until
            // an error or warning is set.
            m_labelControlIcon.Text = string.Empty;
            m_labelControlErrorWarningText.Text = string.Empty;
            m_labelControlFinishText.Text = string.Empty;
            m_labelControlIcon.Size = new Size(0, 0);
        }

        /// <summary>
        /// Two columns by three rows: the icon and the error or warning text on top, then the
        /// finish text across both columns in the middle row, which takes all spare height. The
        /// proceed label spans the bottom row.
        /// </summary>
        private void InitializeComponent()
        {
            m_tableLayoutPanelMainLayout = new TableLayoutPanel();
            m_labelControlErrorWarningText = new DevExpress.XtraEditors.LabelControl();
            m_xtraScrollableControlFinishText = new DevExpress.XtraEditors.XtraScrollableControl();
            m_labelControlFinishText = new DevExpress.XtraEditors.LabelControl();
            m_labelControlIcon = new DevExpress.XtraEditors.LabelControl();
            m_labelControlProceedText = new DevExpress.XtraEditors.LabelControl();
            m_tableLayoutPanelMainLayout.SuspendLayout();
            m_xtraScrollableControlFinishText.SuspendLayout();
            SuspendLayout();
            // 
            // m_tableLayoutPanelMainLayout
            // 
            m_tableLayoutPanelMainLayout.ColumnCount = 2;
            m_tableLayoutPanelMainLayout.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMainLayout.Controls.Add(m_labelControlErrorWarningText, 1, 0);
            m_tableLayoutPanelMainLayout.Controls.Add(m_xtraScrollableControlFinishText, 0, 1);
            m_tableLayoutPanelMainLayout.Controls.Add(m_labelControlIcon, 0, 0);
            m_tableLayoutPanelMainLayout.Controls.Add(m_labelControlProceedText, 0, 2);
            m_tableLayoutPanelMainLayout.Dock = DockStyle.Fill;
            m_tableLayoutPanelMainLayout.Location = new Point(0, 0);
            m_tableLayoutPanelMainLayout.Name = "m_tableLayoutPanelMainLayout";
            m_tableLayoutPanelMainLayout.RowCount = 3;
            m_tableLayoutPanelMainLayout.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMainLayout.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMainLayout.Size = new Size(333, 155);
            m_tableLayoutPanelMainLayout.TabIndex = 0;
            // 
            // m_labelControlErrorWarningText
            // 
            m_labelControlErrorWarningText.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            m_labelControlErrorWarningText.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            m_labelControlErrorWarningText.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            m_labelControlErrorWarningText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            m_labelControlErrorWarningText.Location = new Point(9, 3);
            m_labelControlErrorWarningText.Name = "m_labelControlErrorWarningText";
            m_labelControlErrorWarningText.Size = new Size(321, 13);
            m_labelControlErrorWarningText.TabIndex = 2;
            m_labelControlErrorWarningText.Text = "m_labelControlErrorWarningText";
            m_labelControlErrorWarningText.Visible = false;
            // 
            // m_xtraScrollableControlFinishText
            // 
            m_tableLayoutPanelMainLayout.SetColumnSpan(m_xtraScrollableControlFinishText, 2);
            m_xtraScrollableControlFinishText.Controls.Add(m_labelControlFinishText);
            m_xtraScrollableControlFinishText.Dock = DockStyle.Fill;
            m_xtraScrollableControlFinishText.Location = new Point(3, 22);
            m_xtraScrollableControlFinishText.Name = "m_xtraScrollableControlFinishText";
            m_xtraScrollableControlFinishText.Size = new Size(327, 101);
            m_xtraScrollableControlFinishText.TabIndex = 0;
            // 
            // m_labelControlFinishText
            // 
            m_labelControlFinishText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            m_labelControlFinishText.Dock = DockStyle.Top;
            m_labelControlFinishText.Location = new Point(0, 0);
            m_labelControlFinishText.Name = "m_labelControlFinishText";
            m_labelControlFinishText.Size = new Size(327, 13);
            m_labelControlFinishText.TabIndex = 1;
            m_labelControlFinishText.Text = "m_labelControlProceedText";
            // 
            // m_labelControlIcon
            // 
            m_labelControlIcon.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.SingleLine;
            m_labelControlIcon.Location = new Point(3, 3);
            m_labelControlIcon.Name = "m_labelControlIcon";
            m_labelControlIcon.Size = new Size(0, 0);
            m_labelControlIcon.TabIndex = 1;
            m_labelControlIcon.Visible = false;
            // 
            // m_labelControlProceedText
            // 
            m_tableLayoutPanelMainLayout.SetColumnSpan(m_labelControlProceedText, 2);
            m_labelControlProceedText.Location = new Point(3, 129);
            m_labelControlProceedText.Name = "m_labelControlProceedText";
            m_labelControlProceedText.Padding = new Padding(0, 10, 0, 0);
            m_labelControlProceedText.Size = new Size(149, 23);
            m_labelControlProceedText.TabIndex = 3;
            m_labelControlProceedText.Text = "Next Questions";
            // 
            // CompletionWizardUserControl
            // 
            Controls.Add(m_tableLayoutPanelMainLayout);
            Name = "CompletionWizardUserControl";
            Size = new Size(333, 155);
            m_tableLayoutPanelMainLayout.ResumeLayout(false);
            m_tableLayoutPanelMainLayout.PerformLayout();
            m_xtraScrollableControlFinishText.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

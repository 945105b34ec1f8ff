/*
 * Welcome wizard page content whose introduction and proceed texts are stored on a DevExpress
 * WelcomeWizardPage. The base constructor creates that page without adding this control to it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Forms.Wizard
{
    public class WelcomeWizardUserControl : BaseWizardUserControl
    {
        readonly DevExpress.XtraWizard.WelcomeWizardPage m_page;

        public string IntroductionText
        {
            get { return m_page.IntroductionText; }
            set { m_page.IntroductionText = value; }
        }

        public string ProceedText
        {
            get { return m_page.ProceedText; }
            set { m_page.ProceedText = value; }
        }

        public WelcomeWizardUserControl()
            : base(new DevExpress.XtraWizard.WelcomeWizardPage(), false)
        {
            InitializeComponent();
            // The cast holds because the base constructor stored the WelcomeWizardPage passed
            // above.
            m_page = (DevExpress.XtraWizard.WelcomeWizardPage)Page; 
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "WelcomeWizardUserControl";
            Size = new Size(540, 300);
            ResumeLayout(false);
        }
    }
}

/*
 * Base for wizard page content that pairs a UserControl with a DevExpress wizard page and forwards
 * its title and navigation flags to that page. The page's Tag points back to this control. The
 * owning WizardDialog is found through the Tag of the page's owner. Derived controls override the
 * virtual hooks, which by default accept validation and let cancelling proceed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraWizard;

namespace ch.AlraBex.Lantaria.Forms.Wizard
{
    public class BaseWizardUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// The page this control belongs to. It is set once in a constructor, and every forwarding
        /// property reads through it.
        /// </summary>
        private readonly BaseWizardPage m_page;

        internal BaseWizardPage Page => m_page;

        public string Title
        {
            get { return m_page.Text; }
            set { m_page.Text = value; }
        }

        public bool AllowBack
        {
            get { return m_page.AllowBack; }
            set { m_page.AllowBack = value; }
        }

        public bool AllowNext
        {
            // While the Finish button is visible, the flag lives on that button instead of the
            // page. Even this getter hides the Next button as a side effect.
            get
            {
                //if finish buton present the next button is enabled without use allow next property
                if (Dialog != null && Dialog.FinishButton != null && Dialog.FinishButton.Visible)
                {
                    Dialog.NextButton.Visible = false;
                    return Dialog.FinishButton.Enabled;
                }
                return m_page.AllowNext;
            }
            set
            {
                if (Dialog != null && Dialog.FinishButton != null && Dialog.FinishButton.Visible)
                {
                    Dialog.NextButton.Visible = false;
                    Dialog.FinishButton.Enabled = value;
                }
                else
                {
                    // Otherwise the page flag and both buttons are set together, so the buttons
                    // match the page.
                    m_page.AllowNext = value;
                    if (Dialog != null && Dialog.NextButton != null)
                    {
                        Dialog.NextButton.Enabled = value;
                    }
                    if (Dialog != null && Dialog.FinishButton != null)
                    {
                        Dialog.FinishButton.Enabled = value;
                    }
                }
            }
        }

        public bool AllowCancel
        {
            get { return m_page.AllowCancel; }
            set { m_page.AllowCancel = value; }
        }

        public bool AllowFinish
        {
            get { return m_page.AllowFinish; }
            set { m_page.AllowFinish = value; }
        }

        public WizardDialog Dialog
        {
            // Null when the page has no owner yet or the owner's Tag holds no WizardDialog, which
            // is why AllowNext checks for null.
            get { return (m_page.Owner == null || !(m_page.Owner.Tag is WizardDialog)) ? null : (WizardDialog)m_page.Owner.Tag; }
        }

        public virtual bool CancelConfirmationRequired => false;

        /// <summary>
        /// Creates a page but neither places this control in it nor tags it, unlike the other
        /// constructor.
        /// </summary>
        public BaseWizardUserControl()
        {
            m_page = new BaseWizardPage();
        }

        public BaseWizardUserControl(BaseWizardPage page, bool useContent)
        {
            if (page == null)
            {
                throw new ArgumentNullException(nameof(page));
            }

            m_page = page;
            // With useContent set, this control becomes the page's content; otherwise the page is
            // only linked back through Tag.
            if (useContent)
            {
                m_page.Controls.Add(this);
            }

            m_page.Tag = this;
        }

        public virtual bool OnValidated() => true;

        public virtual void OnDeactivated(WizardUserControlChangingEventArgs e) { }

        public virtual void OnActivatedChanging(WizardUserControlChangingEventArgs args) { }

        public virtual void OnActivatedChanged(WizardUserControlChangedEventArgs e) { }

        public virtual void OnWizardFinished(WizardUserControlChangingEventArgs e) { }

        /// <summary>
        /// The default clears Cancel, so cancelling goes ahead unless a derived control sets it
        /// again.
        /// </summary>
        public virtual void OnWizardCanceled(CancelEventArgs e)
        {
            e.Cancel = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Docking is skipped in design mode so the designer keeps the control's own size.
            if (ControlExtension.IsInDesignMode(this) == false)
            {
                Dock = DockStyle.Fill;
            }
        }
    }
}

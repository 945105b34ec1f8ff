/*
 * Defines the base for actions that expose display text and run against an owner window.
 * Subclasses can build a modal wizard from content panes through ShowDialog. Each call creates a
 * new dialog and stores it, so WizardDialog returns the most recent one, and it is null until the
 * first call.
 */
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms.Wizard;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Actions
{
    public abstract class BaseActionDescriptor
    {
        public abstract string Text { get; }

        public abstract void Execute(IWin32Window owner);

        private WizardDialog m_wizardDialog;
        protected WizardDialog WizardDialog
        {
            get
            {
                return m_wizardDialog;
            }
        }

        #region Protected Method(s)
        protected DialogResult ShowDialog(IWin32Window owner, string dialogTitle, params WizardContentPaneBase[] panes)
        {
            return ShowDialog(owner, dialogTitle, null, panes);
        }

        /// <summary>
        /// Panes are added in the order passed, and a null size leaves the dialog at its own
        /// default size.
        /// </summary>
        protected DialogResult ShowDialog(IWin32Window owner, string dialogTitle, Size? initialDialogSize, params WizardContentPaneBase[] panes)
        {
            m_wizardDialog = new WizardDialog { Text = dialogTitle };
            if (initialDialogSize.HasValue)
            {
                m_wizardDialog.Size = initialDialogSize.Value;
            }
            foreach (WizardContentPaneBase pane in panes)
            {
                m_wizardDialog.UserControls.Add(pane);
            }

            return m_wizardDialog.ShowDialog(owner);
        }
        #endregion
    }
}

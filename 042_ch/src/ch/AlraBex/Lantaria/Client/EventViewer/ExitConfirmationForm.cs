using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.EventViewer.Properties;

namespace ch.AlraBex.Lantaria.Client.EventViewer
{
    public partial class ExitConfirmationForm : ch.AlraBex.Lantaria.Forms.LantariaForm
    {
        /// <summary>
        /// Indicates what has been chosen for launch.
        /// </summary>
        public Settings.LantariaNotificationSettings.ExitChoiceOnClose KeepMinimized { get; private set; }

        /// <summary>
        /// Indicates if the user has checked Remember my choice for the next time.
        /// </summary>
        public bool RememberChoice
        {
            get
            {
                // Reads the check box directly, so the value is still available after ShowDialog
                // returns, because a modal close hides the form rather than disposing it.
                return m_checkEditRemember.Checked;
            }
        }

        /// <summary>
        /// Constructor of class ExitConfirmationForm.
        /// </summary>
        public ExitConfirmationForm()
        {
            InitializeComponent();
        }

        #region Handle events

        /// <summary>
        /// Handles the exit confirmation button click
        /// </summary>
        /// <param name="sender">Button that raised the event.</param>
        /// <param name="e">Event data.</param>
        private void OnExitClick(object sender, EventArgs e)
        {
            // KeepMinimized is set only on the two OK paths, so read it only when the dialog
            // result is OK.
            DialogResult = DialogResult.OK;
            KeepMinimized = Settings.LantariaNotificationSettings.ExitChoiceOnClose.AskEveryTime;
            Close();
        }

        /// <summary>
        /// Handles the close minimize confirmation button click
        /// </summary>
        /// <param name="sender">Button that raised the event.</param>
        /// <param name="e">Event data.</param>
        private void OnMinimizeClick(object sender, EventArgs e)
        {
            // Pressing Enter also runs this, because this button is the form's AcceptButton.
            DialogResult = DialogResult.OK;
            KeepMinimized = Settings.LantariaNotificationSettings.ExitChoiceOnClose.MinimizeOnclose;
            Close();
        }

        /// <summary>
        /// Handles the exit cancel button click
        /// </summary>
        /// <param name="sender">Button that raised the event.</param>
        /// <param name="e">Event data.</param>
        private void OnCancelClick(object sender, EventArgs e)
        {
            // Escape also runs this, because this button is the CancelButton; KeepMinimized keeps
            // its previous value.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion
    }
}

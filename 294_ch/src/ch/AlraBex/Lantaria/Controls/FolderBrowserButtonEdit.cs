/*
 * A DevExpress ButtonEdit that holds a directory path, starts with a folder taken from
 * LantariaEnvironment, and lets the user pick another folder through one reused
 * FolderBrowserDialog when the button is clicked or the editor is double-clicked. OnValidated
 * checks the text and reports failures by raising ValidationErrors with a message and icon
 * alignment rather than throwing, leaving the display of the error to subscribers.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using ch.AlraBex.Lantaria.Winform.Properties;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Controls
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    /// <summary>
    /// ButtonEdit für die Anzeige & Auswahl von Verzeichnissen
    /// </summary>
    public class FolderBrowserButtonEdit : ButtonEdit
    {
        /// <summary>
        /// Subscribers get the control as sender plus the message and alignment; without
        /// subscribers a failed check only shows in the false return.
        /// </summary>
        public event EventHandler<EventArgs<string, ErrorIconAlignment>> ValidationErrors;

        #region Construction and Destruction

        public FolderBrowserButtonEdit()
        {
            m_browserDialog = new FolderBrowserDialog();
            Text = LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.MyConfigurations, "DEFAULT_SUBFOLDER");


            ButtonClick += OnButtonEditSelectButtonClick;
            DoubleClick += OnButtonEditSelectDoubleClick;
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// Empty text and text rejected by PathEx.IsValidAbsoluteDirectoryPath both return false
        /// with the same message.
        /// </summary>
        public bool OnValidated() {
            if (string.IsNullOrEmpty(Text))
            {
                NotifyFolderError(this, Resources.Error_DestinationPathInvalid);
                return false;
            }

            if (!PathEx.IsValidAbsoluteDirectoryPath(Text, true))
            {
                NotifyFolderError(this, Resources.Error_DestinationPathInvalid);
                return false;
            }

            return true;
        }

        private void ShowOpenFileDialog()
        {
            if (!string.IsNullOrWhiteSpace(Text))
            {
                // Whitespace-only text skips this, so the dialog keeps whatever path it last held.
                m_browserDialog.SelectedPath = PathEx.GetExistingFolderPathPart(Text);
            }

            if (m_browserDialog.ShowDialog() == DialogResult.OK)
            {
                // Cancelling leaves Text unchanged.
                Text = m_browserDialog.SelectedPath;
            }
        }

        private void NotifyFolderError(Control control, string message, ErrorIconAlignment alignment = ErrorIconAlignment.MiddleRight)
        {
            if (ValidationErrors != null)
            {
                ValidationErrors(control, new EventArgs<string, ErrorIconAlignment>(message, alignment));
            }
        }


        #endregion

        #region Event Trap

        void OnButtonEditSelectButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ShowOpenFileDialog();
        }

        void OnButtonEditSelectDoubleClick(object sender, EventArgs e)
        {
            ShowOpenFileDialog();
        }

        #endregion

        /// <summary>
        /// Created once per editor and reused, so its SelectedPath carries over between openings.
        /// </summary>
        private readonly FolderBrowserDialog m_browserDialog;
    }
}

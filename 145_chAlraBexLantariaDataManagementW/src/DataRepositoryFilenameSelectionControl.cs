using System;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public partial class DataRepositoryFilenameSelectionControl : XtraUserControl
    {
        #region Public

        // Public Events

        public event EventHandler AutoCheckBoxCheckedChanged;
        
        /// <summary>
        /// Raised with the control at fault as sender and the message plus icon alignment as
        /// arguments; also relays folder editor errors.
        /// </summary>
        public event EventHandler<EventArgs<string, ErrorIconAlignment>> ValidationErrors;

        /// <summary>
        /// Raised only for a destination file that already exists while overwrite is off.
        /// </summary>
        public event EventHandler<EventArgs<string, ErrorIconAlignment>> ValidationWarnings;

        // Public Properties

        public string FilenameText
        {
            get { return m_textEditFilename.Text; }
            set
            {
                // Detach the handler while setting the text, so a programmatic name does not clear
                // the Auto check box as a user edit would.
                m_textEditFilename.EditValueChanged -= OnTextEditDataRepositoryFilenameEditValueChanged;
                m_textEditFilename.Text = value;
                m_textEditFilename.EditValueChanged += OnTextEditDataRepositoryFilenameEditValueChanged;
            }
        }

        public string LocationText
        {
            get { return m_folderBrowserButtonEdit.Text; }
            set { m_folderBrowserButtonEdit.Text = value; }
        }

        public bool AutoCheckBoxChecked
        {
            get { return m_checkBoxAuto.Checked; }
            set { m_checkBoxAuto.Checked = value; }
        }

        /// <summary>
        /// Boolean used to know what DateTimeReference visual should be used as the name suffix.
        /// </summary>
        public bool UseBeginningOfRangeForPlaceHolder
        {
            get { return m_radioBtUseBeginningOfRange.Checked; }
            // Both radio buttons are set explicitly so exactly one stays checked whichever value
            // is assigned.
            set
            {
                m_radioBtUseBeginningOfRange.Checked = value;
                m_radioBtUseExecutionTime.Checked = !value;
            }
        }

        public bool OverwriteFilesCheckBoxChecked
        {
            get { return m_checkBoxOverwriteFiles.Checked; }
            set { m_checkBoxOverwriteFiles.Checked = value; }
        }

        public string FilenameLabel
        {
            get { return m_labelFilename.Text; }
            set { m_labelFilename.Text = value; }
        }

        public string LocationLabel
        {
            get { return m_labelLocation.Text; }
            set { m_labelLocation.Text = value; }
        }

        public string FilenameExtension { get; set; }

        // Public Methods

        public DataRepositoryFilenameSelectionControl()
        {
            this.InitializeComponent();

            m_textEditFilename.EditValueChanged += OnTextEditDataRepositoryFilenameEditValueChanged;
            m_checkBoxAuto.CheckedChanged += OnCheckBoxAutoCheckedChanged;
            m_folderBrowserButtonEdit.ValidationErrors += OnFolderBrowserButtonEditValidationErrors;
        }

        public void SetErrorOnFilename(string errorMessage)
        {
            NotifyError(m_textEditFilename, errorMessage);
        }

        /// <summary>
        /// Runs the checks in order and stops at the first error: folder, empty name, name
        /// composition, then lock or existence. Returns true even when only a warning was raised.
        /// </summary>
        public bool OnValidated()
        {
            // The folder editor reports its own errors through ValidationErrors, which this
            // control forwards.
            if (!m_folderBrowserButtonEdit.OnValidated())
            {
                return false;
            }

            if (string.IsNullOrEmpty(m_textEditFilename.Text))
            {
                NotifyError(m_textEditFilename, Resource.Error_DataRepositoryNameEmpty);
                return false;
            }

            // Combines name, folder and FilenameExtension into the full path used by the checks
            // below; its error message is shown on the filename box.
            if (!PathEx.GetDataRepositoryFileName(m_textEditFilename.Text, m_folderBrowserButtonEdit.Text,
                                                  FilenameExtension, true, out var errorMessage, out var dataRepositoryFilename))
            {
                NotifyError(m_textEditFilename, errorMessage);
                return false;
            }

            if (m_checkBoxOverwriteFiles.Checked)
            {
                /*
                 * >>> NOTE <<<
                 * We currently don't check whether or not the file is a directory here, because we don't know what is 
                 * expected of the external data copying logic, should we overwrite the destination repository if it is 
                 * a directory or even fail if it is the case ... we could do both but again we don't know/care what to 
                 * do in each case. So just clarifiying the situation with this note.
                 */

                if (FileEx.IsLocked(dataRepositoryFilename, true))
                {
                    NotifyError(m_textEditFilename, Resource.Error_DestinationFileInUse);
                    return false;
                }
            }
            else
            {
                /*
                 * Go on if there are no error linked with the filename but check for its availibity only if an error is 
                 * not already set
                 */

                if (File.Exists(dataRepositoryFilename))
                {
                    NotifyFolderWarning(m_textEditFilename, Resource.DataRepositoryFilenameSelectionError_FileExists);
                }
            }

            return true;
        }

        #endregion

        #region Non-Public

        // Non-Public Events

        private void NotifyError(Control control, string message, ErrorIconAlignment alignment = ErrorIconAlignment.MiddleRight)
        {
            // The sender is the offending control, so a handler can place the error icon next to
            // it.
            ValidationErrors?.Invoke(control, new EventArgs<string, ErrorIconAlignment>(message, alignment));
        }
        
        private void OnFolderBrowserButtonEditValidationErrors(object sender, EventArgs<string, ErrorIconAlignment> e)
        {
            ValidationErrors?.Invoke(sender, e);
        }

        private void NotifyFolderWarning(Control control, string message, ErrorIconAlignment alignment = ErrorIconAlignment.MiddleRight)
        {
            ValidationWarnings?.Invoke(control, new EventArgs<string, ErrorIconAlignment>(message, alignment));
        }

        private void OnTextEditDataRepositoryFilenameEditValueChanged(object sender, System.EventArgs e)
        {
            // Unhook first so clearing Auto here does not raise AutoCheckBoxCheckedChanged; only a
            // direct click on the box reaches subscribers.
            m_checkBoxAuto.CheckedChanged -= OnCheckBoxAutoCheckedChanged;
            m_checkBoxAuto.Checked = false;
            m_checkBoxAuto.CheckedChanged += OnCheckBoxAutoCheckedChanged;
        }

        private void OnCheckBoxAutoCheckedChanged(object sender, System.EventArgs e)
        {
            AutoCheckBoxCheckedChanged?.Invoke(sender, e);
        }

        #endregion
    }
}

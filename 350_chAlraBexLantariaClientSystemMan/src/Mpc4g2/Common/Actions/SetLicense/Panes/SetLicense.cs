/*
 * Wizard page where the user picks a license file for the shared SetLicenseAction, with Next
 * disabled until a file is accepted. Each edit of the path and each Validating event re-run
 * ValidateLicenseFile. That method checks that the file exists, stores the path on the action,
 * records the result in _isLicenseValid and updates AllowNext through ExecuteOnDialog.
 */
#region Using Directives

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.FirmwareUpgrade;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.SetLicense;
using ch.AlraBex.Lantaria.Forms.Wizard;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.SetLicense.Panes
{
    internal partial class SetLicense : WizardUserControl
    {
        #region Fields
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.FullName);
        /// <summary>
        /// Serializes ValidateLicenseFile, which is reached from both the EditValueChanged and
        /// Validating handlers.
        /// </summary>
        private readonly object _licenseValidationLock = new object();
        private bool _isLicenseValid = false;
        private readonly SetLicenseAction _action;
        #endregion

        #region Constructor
        public SetLicense(SetLicenseAction action)
        {
            InitializeComponent();
            _action = action ?? throw new ArgumentNullException("action");

            // Only CheckIfAllowNext turns this back on, and only once a path passes validation.
            AllowNext = false;
        }
        #endregion

        #region Private Methods

        private void CheckIfAllowNext()
        {
            ExecuteOnDialog(() => AllowNext = _isLicenseValid);
        }

        private void ValidateLicenseFile()
        {
            lock (_licenseValidationLock)
            {
                // A null edit value gives a null path, and File.Exists returns false for null or
                // empty paths, so an empty editor counts as invalid.
                string file = _buttonLicenseFile.EditValue?.ToString();

                if (!File.Exists(file))
                {
                    _isLicenseValid = false;
                    _buttonLicenseFile.ErrorText = FirmwareUpgradeResources.InexistantFiremwareFile;
                }
                else
                {
                    // The path is stored on the action only when the file exists at the time of
                    // the check.
                    _action.LicenseFile = file;
                    _isLicenseValid = true;
                }

                CheckIfAllowNext();
            }
        }
        
        /// <summary>
        /// Runs the action through InvokeIfRequired and logs any exception instead of letting it
        /// escape the event handler.
        /// </summary>
        private void ExecuteOnDialog(Action action)
        {
            this.InvokeIfRequired(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            });
        }
        #endregion

        #region Handlers

        private void OnLicenseFileValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateLicenseFile();
            // Cancelling keeps focus in the editor, so the user cannot leave the field while the
            // path is invalid.
            e.Cancel = !_isLicenseValid;
        }

        private void OnButtonLicenseFileClick(object sender, ButtonPressedEventArgs e)
        {
            // The file dialog opens in the user application-data folder, with a trailing directory
            // separator ensured on the path.
            string path = LantariaEnvironment.Instance.GetFolder(LantariaEnvironment.SpecialFolder.UserApplicationData).FullName;
            path = PathEx.EnsureFinalDirectorySeparatorChar(path);

            using (var dialog = new OpenFileDialog() { InitialDirectory = path, Filter = SetLicenseResources.LicenseFileFilter })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _buttonLicenseFile.Text = dialog.FileName;
                    // The chosen path goes into the editor, and focusing it means that leaving the
                    // editor later raises Validating for the new path.
                    _buttonLicenseFile.Focus();
                }
            }
        }

        private void OnLicenseFileValueChanged(object sender, EventArgs e)
        {
            ValidateLicenseFile();
        }
        #endregion
    }
}

/*
 * Shows a modal evaluation notice whose label and buttons follow the license state read from
 * LicenseManager, and reports through EvaluationDialogResult whether the caller should go on. The
 * constructor fills the product name into the designer texts, and OnFormLoaded paints the license
 * state once. Activating a license file installs it, reports the outcome and repaints. Each button
 * handler sets EvaluationDialogResult before calling Close, and the ShowDialog here returns that
 * value once the modal loop ends.
 */
namespace ch.AlraBex.Lantaria.Forms.Licensing
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Common = ch.AlraBex.Lantaria.Localization.Common;
    using ch.AlraBex.Lantaria.Licensing;


    /// <summary>
    /// Outcome returned by EvaluationDialog.ShowDialog; Close is the zero value, so it is also the
    /// result when no handler has set one.
    /// </summary>
    public enum EvaluationDialogResult
    {
        Close,
        Continue,
    }

    public sealed partial class EvaluationDialog : LantariaForm
    {
        #region properties

        public EvaluationDialogResult EvaluationDialogResult { get; set; }
        public string EvaluationProductName { get; set; } = Application.ProductName;

        #endregion

        #region constructors

        public EvaluationDialog()
        {
            InitializeComponent();

            // Both designer texts carry a {0} placeholder, so formatting has to follow
            // InitializeComponent; the value comes from the form's ProductName property.
            Text = string.Format(Text, ProductName);
            m_labelControlEvaluationText.Text = string.Format(m_labelControlEvaluationText.Text, ProductName);
        }

        #endregion

        #region methods

        /// <summary>
        /// Hides the Form overload: the modal DialogResult is ignored and the value written by a
        /// button handler is returned instead.
        /// </summary>
        public EvaluationDialogResult ShowDialog()
        {
            base.ShowDialog();
            return EvaluationDialogResult;
        }
        #endregion


        /// <summary>
        /// Shows the state message and colours it by license state: green for Licensed, red for
        /// OutOfDate, ObserverOnly and Invalid, black for Demo. Continue Evaluation is disabled
        /// only in the red states, and a state not listed leaves the colour and button as they
        /// were.
        /// </summary>
        private void UpdateUserInterface()
        {
            m_labelControlNbDemoDays.Text = LicenseManager.EvaluationInformation.StateMessage;

            switch (LicenseManager.EvaluationInformation.LicenseState)
            {
                case LicenseMode.Licensed:
                {
                        m_labelControlNbDemoDays.ForeColor = Color.Green;
                    m_simpleButtonContinueEvaluation.Enabled = true;
                    break;
                }
                case LicenseMode.OutOfDate :
                case LicenseMode.ObserverOnly :
                case LicenseMode.Invalid :
                {
                    m_labelControlNbDemoDays.ForeColor = Color.Red;
                    m_simpleButtonContinueEvaluation.Enabled = false;
                    break;
                }
                case LicenseMode.Demo :
                {
                    m_labelControlNbDemoDays.ForeColor = Color.Black;
                    m_simpleButtonContinueEvaluation.Enabled = true ;
                    break;
                }
            }
        }

        protected override void OnFormLoaded()
        {
            // First paint of the license state, once the form has loaded.
            UpdateUserInterface();
        }

        private void OnSystemInformationClick(object sender, EventArgs e)
        {
            using (var systemInformationDialog = new SystemInformationDialog())
            {
                systemInformationDialog.ShowDialog();
            }
        }


        private void OnActivateLicenseClick(object sender, EventArgs e)
        {
            // Nothing happens unless a file is picked and confirmed; the wait cursor then covers
            // the install and all the reporting below.
            if (m_openLicenseFileDialog.ShowDialog() == DialogResult.OK)
            {
                using (new WaitCursor())
                {
                    LicenseInstallationInformation licenseInstallationInformation =
                        LicenseManager.InstallLicense(m_openLicenseFileDialog.FileName);


                    // Every outcome but Success only shows an error and leaves the dialog open for
                    // another try. None is reported with the unknown-error text, and a value not
                    // listed throws ArgumentOutOfRangeException.
                    switch (licenseInstallationInformation.Error)
                    {
                        case LicenseInstallationErrors.None:
                            {
                                LantariaMessageBox.ShowError(this,
                                    Common.License.LicenseFileErrorTitle,
                                    Common.License.UnknownErrorLicenseFileErrorMsg);

                                break;
                            }

                        case LicenseInstallationErrors.Success:
                            {
                                // The support expiry date is shown in the current culture's short
                                // date pattern ("d"), then the dialog closes with Continue.
                                LantariaMessageBox.ShowInformation(this,
                                    Common.License.LicenseFileInformationTitle,
                                    string.Format(Common.License.ValidLicenseFileMsg,
                                    licenseInstallationInformation.LicenseSupportExpirationDate.ToString("d")));

                                this.EvaluationDialogResult = EvaluationDialogResult.Continue;
                                Close();

                                break;
                            }

                        case LicenseInstallationErrors.BackupError:
                            {
                                LantariaMessageBox.ShowError(this,
                                    Common.License.LicenseFileErrorTitle,
                                    Common.License.BackupErrorLicenseFileErrorMsg);

                                break;
                            }
                        case LicenseInstallationErrors.WriteError:
                            {
                                LantariaMessageBox.ShowError(this,
                                    Common.License.LicenseFileErrorTitle,
                                    Common.License.WriteErrorLicenseFileErrorMsg);

                                break;
                            }
                        case LicenseInstallationErrors.InvalidLicenseError:
                            {
                                LantariaMessageBox.ShowError(this,
                                    Common.License.LicenseFileErrorTitle,
                                    Common.License.InvalidLicenseFileErrorMsg);

                                break;
                            }
                        case LicenseInstallationErrors.ExpiredLicenseError:
                            {
                                // Like the Success case, the message carries the support expiry
                                // date as a short date.
                                LantariaMessageBox.ShowError(this,
                                    Common.License.LicenseFileErrorTitle,
                                    string.Format(Common.License.ExpiredLicenseFileErrorMsg,
                                    licenseInstallationInformation.LicenseSupportExpirationDate.ToString("d")));

                                break;
                            }
                        case LicenseInstallationErrors.LicenseFileNotExist:
                            {
                                LantariaMessageBox.ShowError(this,
                                    Common.License.LicenseFileErrorTitle,
                                    Common.License.FileDoesNotExistsErrorLicenseFileErrorMsg);

                                break;
                            }
                        case LicenseInstallationErrors.NoFileError:
                            {
                                LantariaMessageBox.ShowError(this,
                                    Common.License.LicenseFileErrorTitle,
                                    Common.License.NoFileErrorLicenseFileErrorMsg);

                                break;
                            }
                        default:
                            {
                                throw new ArgumentOutOfRangeException();
                            }
                    }

                    // Refreshes the label and Continue button after every handled outcome, so a
                    // failed install still shows the current state.
                    UpdateUserInterface();
                }
            }
        }

        private void OnContinueEvaluationClick(object sender, EventArgs e)
        {
            // Only reachable while the button is enabled, which UpdateUserInterface prevents for
            // the OutOfDate, ObserverOnly and Invalid states.
            EvaluationDialogResult = EvaluationDialogResult.Continue;
            Close();
        }

        private void OnExitClick(object sender, EventArgs e)
        {
            // Exit reports Close only while LicenseManager.IsNotLicensed() is true; once licensed,
            // leaving this way still lets the caller continue.
            EvaluationDialogResult =
                LicenseManager.IsNotLicensed()
                    ? EvaluationDialogResult.Close
                    : EvaluationDialogResult.Continue;
            Close();
        }
    }
}

/*
 * Lets the user save the machine's licence identification to a text file, and fetches licence
 * system information from a licensing provider. Execute needs MacAddress to be set first, because
 * the address seeds the default file name and is the first line written.
 * GetLicenseSystemInformation does not depend on Execute. It turns any provider failure into an
 * error dialog and a placeholder result.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.LicenseSystemInformation;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.HostService.Client.Core.Licensing;
using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.LicenseSystemInformation
{
    internal class LicenseSystemInformationHelper
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LicenseSystemInformationHelper));
        /// <summary>
        /// Write-only. It is set through MacAddress and read only by Execute, which dereferences it
        /// without a null check.
        /// </summary>
        private string m_macAddress;

        public string MacAddress
        {
            set { m_macAddress = value; }
        }

        /// <summary>
        /// One dialog per helper, given its filter and file name again on every Execute.
        /// </summary>
        private readonly SaveFileDialog m_saveFileDialog = new SaveFileDialog();
        private readonly ILicensingProvider m_licensingProvider;

        public LicenseSystemInformationHelper(ILicensingProvider licensingProvider)
        {
            m_licensingProvider = licensingProvider;
        }

        public void Execute()
        {
            m_saveFileDialog.Filter = LicenseSystemInformationResources.SystemInformationFileFilter;
            // Colons are not allowed in Windows file names, so a MAC such as 00:1A:2B:3C:4D:5E is
            // suggested as 00-1A-2B-3C-4D-5E.
            m_saveFileDialog.FileName = m_macAddress.Replace(':', '-');

            if (m_saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    using (var sw = new System.IO.StreamWriter(m_saveFileDialog.FileName))
                    {
                        sw.WriteLine(m_macAddress);
                        sw.WriteLine(SystemInfoHelper.BiosSerialNumber);
                        // Write rather than WriteLine, so the file holds exactly three lines with
                        // no trailing line break.
                        sw.Write(SystemInfoHelper.MotherBoardSerialNumber);
                    }
                }
                catch (System.IO.IOException e)
                {
                    _logger.Error(e, "While saving license system information");
                    LantariaMessageBox.ShowError(string.Format(
                        LicenseSystemInformationResources.ErrorMessage_Save, m_saveFileDialog.FileName));
                }
                catch (UnauthorizedAccessException e)
                {
                    _logger.Error(e, "While saving license system information");
                    LantariaMessageBox.ShowError(string.Format(
                        LicenseSystemInformationResources.ErrorMessage_Save, m_saveFileDialog.FileName));
                }
                catch (Exception e)
                {
                    // Errors other than file-access failures are shown as unhandled errors with
                    // the exception attached, not with the file-name message.
                    _logger.Error(e, "While saving license system information");
                    LantariaMessageBox.ShowUnhandledError(
                        LicenseSystemInformationResources.SaveInfoErrorMsg, e);
                }
            }
        }

        public Licensing.LicenseSystemInformation GetLicenseSystemInformation()
        {
            try
            {
                return m_licensingProvider.GetLicenseSystemInformation();
            }
            catch (Exception)
            {
                LantariaMessageBox.ShowError(LicenseSystemInformationResources.GetSystemInformationRemoteErrorMsg);
                // Callers always get an instance back; after any provider exception they receive
                // the DummyInstance placeholder once the user has seen the error.
                return Licensing.LicenseSystemInformation.DummyInstance;
            }
        }
    }
}

/*
 * Saves machine identification data to a text file the user chooses. The file holds three lines:
 * MAC address, BIOS serial and motherboard serial. MacAddress must be set before Execute, because
 * both the proposed file name and the first line come from it. Write failures are logged and shown
 * to the user, never rethrown. GetLicenseSystemInformation fetches data from the provider and
 * falls back to a placeholder if that fails.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.HostService.Client.Core.Licensing;
using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.LicenseSystemInformation
{
    internal class SaveLicenseSystemInformationAction
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(EmbeddedStrings.Get(44806));

        private readonly ILicensingProvider m_licensingProvider;
        /// <summary>
        /// Set only through the write-only MacAddress property and read only by Execute.
        /// </summary>
        private string m_macAddress;

        public string MacAddress
        {
            set { m_macAddress = value; }
        }
        private readonly SaveFileDialog m_saveFileDialog = new SaveFileDialog();

        public SaveLicenseSystemInformationAction(ILicensingProvider licensingProvider)
        {
            m_licensingProvider = licensingProvider;
        }

        public void Execute()
        {
            m_saveFileDialog.Filter = LicenseSystemInformationResources.SystemInformationFileFilter;
            // Colons become hyphens for the proposed file name, so "00:1A:2B" becomes "00-1A-2B".
            // A null address would throw here, outside the try block.
            m_saveFileDialog.FileName = m_macAddress.Replace(':', '-');

            // If the user cancels the dialog, nothing is written.
            if (m_saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                using (var writer = new StreamWriter(m_saveFileDialog.FileName))
                {
                    writer.WriteLine(m_macAddress);
                    writer.WriteLine(SystemInfoHelper.BiosSerialNumber);
                    // Write instead of WriteLine leaves no trailing newline after the motherboard
                    // serial.
                    writer.Write(SystemInfoHelper.MotherBoardSerialNumber);
                }
            }
            catch (IOException ex)
            {
                _logger.Error(ex, EmbeddedStrings.Get(44908));
                LantariaMessageBox.ShowError(string
                    .Format(
                        LicenseSystemInformationResources.ErrorMessage_Save,
                        m_saveFileDialog.FileName));
            }
            catch (UnauthorizedAccessException ex)
            {
                _logger.Error(ex, EmbeddedStrings.Get(44908));
                LantariaMessageBox.ShowError(string
                    .Format(
                        LicenseSystemInformationResources.ErrorMessage_Save,
                        m_saveFileDialog.FileName));
            }
            catch (Exception ex)
            {
                // IO and access errors get the save message that names the file. Any other
                // exception goes to the unhandled-error dialog along with the exception itself.
                _logger.Error(ex, EmbeddedStrings.Get(44908));
                LantariaMessageBox.ShowUnhandledError(LicenseSystemInformationResources.SaveInfoErrorMsg, ex);
            }
        }

        public ch.AlraBex.Lantaria.Licensing.LicenseSystemInformation GetLicenseSystemInformation()
        {
            try
            {
                return m_licensingProvider.GetLicenseSystemInformation();
            }
            catch (Exception)
            {
                LantariaMessageBox.ShowError(LicenseSystemInformationResources.GetSystemInformationRemoteErrorMsg);
                // On any provider failure, the caller gets DummyInstance instead of an exception
                // or null.
                return ch.AlraBex.Lantaria.Licensing.LicenseSystemInformation.DummyInstance;
            }
        }
    }
}

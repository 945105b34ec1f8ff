using ch.AlraBex.Lantaria.HostService.Client.Core.Licensing;
using ch.AlraBex.Lantaria.Licensing;

using System;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService
{
    /// <summary>
    /// Adapts the static LicenseManager to the provider interfaces; work runs in-process, so
    /// IsConnected and CheckConnection always report true.
    /// </summary>
    internal class LicensingProvider : ILicensingProvider, IHostServiceProvider
    {
        /// <summary>
        /// Occurs when the license state has changed.
        /// </summary>
        public event EventHandler LicenseStateChanged;

        /// <summary>
        /// The current license state.
        /// </summary>
        public LicenseMode LicenseState { get => LicenseManager.LicenseState; }

        /// <summary>
        /// Indicates if the communication with application service is running.
        /// </summary>
        public bool IsConnected => true;

        /// <summary>
        /// Create the instance of <see cref="LicensingProvider"/>.
        /// </summary>
        public LicensingProvider()
        {
            // Subscribing to a static event keeps this instance reachable until Dispose
            // unsubscribes it.
            LicenseManager.LicenseStateChanged += OnLicenseStateChanged;
        }

        /// <summary>
        /// Gets the xml representation of the active license.
        /// </summary>
        public string GetLicenseDetails()
        {
            return LicenseManager.GetLicenseDetails();
        }

        /// <summary>
        /// Export the active license file.
        /// </summary>
        public bool ExportLicense(string filePath)
        {
            return LicenseManager.ExportLicense(filePath);
        }

        /// <summary>
        /// Uninstall the active license.
        /// </summary>
        public void UninstallLicense()
        {
            LicenseManager.UninstallLicense();
        }

        /// <summary>
        /// Holds only the path set by LoadTemporaryLicense; the install, details and validate calls
        /// below all pass this path, null until a file is loaded.
        /// </summary>
        private string _temporaryLicense = null;
        /// <summary>
        /// Load the temporary license file.
        /// </summary>
        public void LoadTemporaryLicense(string filePath)
        {
            _temporaryLicense = filePath;
        }

        /// <summary>
        /// Install the temporary license file.
        /// </summary>
        public bool InstallTemporaryLicense()
        {
            // Success is judged solely by the Error field; any value other than None yields false.
            var installationInfo = LicenseManager.InstallLicense(_temporaryLicense);
            return installationInfo.Error == LicenseInstallationErrors.None;
        }

        /// <summary>
        /// Gets the xml representation of the temporary license.
        /// </summary>
        public string GetTemporaryLicenseDetails()
        {
            return LicenseManager.GetLicenseDetails(_temporaryLicense);
        }

        /// <summary>
        /// Check the validity of temporary license file.
        /// </summary>
        public LicenseInstallationInformation ValidateTemporaryLicense()
        {
            return LicenseManager.CheckLicenseFileValidity(_temporaryLicense);
        }

        /// <summary>
        /// Gets the system informations used to create the licences.
        /// </summary>
        public LicenseSystemInformation GetLicenseSystemInformation()
        {
            return SystemInfoHelper.GetLicenseSystemInformation();
        }

        public void Dispose()
        {
            // Must run, or the static LicenseManager keeps forwarding events to a discarded
            // instance.
            LicenseManager.LicenseStateChanged -= OnLicenseStateChanged;
        }

        public bool CheckConnection()
        {
            return true;
        }

        private void OnLicenseStateChanged(object sender, LicenseStateChangedEventArgs e)
        {
            // Re-raises with this provider as sender so subscribers never see LicenseManager as
            // the source.
            LicenseStateChanged?.Invoke(this, e);
        }
    }
}

/*
 * Removes the installed license through the licensing provider, optionally saving a backup first.
 * Callers set CreateBackup and BackupFilePath before calling Execute. HasLicense lets callers
 * check whether there is a license to remove.
 */
using System;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.HostService.Client.Core.Licensing;
using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.LicenseRemoval
{
    internal class RemoveLicenseAction : BaseLicenseAction
    {
        private readonly ILicensingProvider _licensingProvider;
        public string BackupFilePath { get; set; }
        public bool CreateBackup { get; set; }

        public RemoveLicenseAction(ILicensingProvider licensingProvider) : base(licensingProvider)
        {
            _licensingProvider = licensingProvider;
        }

        public bool HasLicense()
        {
            // Returns true for expired, out-of-date and licensed states; any other LicenseMode
            // value yields false.
            return _licensingProvider.LicenseState == LicenseMode.Expired ||
                   _licensingProvider.LicenseState == LicenseMode.OutOfDate ||
                   _licensingProvider.LicenseState == LicenseMode.Licensed;
        }

        public void Execute()
        {
            if (CreateBackup)
            {
                // BackupLicense comes from BaseLicenseAction. If it returns false, Execute returns
                // before UninstallLicense, so the license is not removed without the requested
                // backup.
                if (!BackupLicense(BackupFilePath))
                {
                    return;
                }
            }

            try
            {
                _licensingProvider.UninstallLicense();
            }
            catch (Exception)
            {
                // Any exception from the uninstall is shown to the user as an error message and is
                // not rethrown.
                LantariaMessageBox.ShowError(LicenseRemovalResources.UninstallLicenseRemoteErrorMsg);
            }
        }
    }
}

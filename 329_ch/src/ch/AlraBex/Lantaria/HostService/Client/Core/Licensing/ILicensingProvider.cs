/*
 * Defines the licensing operations: reading, exporting and uninstalling the installed license, and
 * loading, validating and installing a temporary license from a file path. The interface also
 * exposes the current license mode and raises an event when it changes.
 */
using ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService;
using ch.AlraBex.Lantaria.Licensing;
using System;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.Licensing
{
  public interface ILicensingProvider:
    IHostServiceProvider
  {
    event EventHandler LicenseStateChanged;
    LicenseMode LicenseState { get; }

    String GetLicenseDetails();
    Boolean ExportLicense(String filePath);
    void UninstallLicense();
    void LoadTemporaryLicense(String filePath);
    Boolean InstallTemporaryLicense();
    String GetTemporaryLicenseDetails();
    LicenseInstallationInformation ValidateTemporaryLicense();
    LicenseSystemInformation GetLicenseSystemInformation();
  }
}

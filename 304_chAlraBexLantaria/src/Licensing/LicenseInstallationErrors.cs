using System;
using ch.AlraBex.Lantaria.Model;

namespace ch.AlraBex.Lantaria.Licensing
{
    /// <summary>
    /// Flags: several errors can be combined. Test each with HasFlag, and treat None (0) as no
    /// error.
    /// </summary>
    [Flags]
    public enum LicenseInstallationErrors
    {
        /// <summary>
        /// Each member uses its own bit so combinations stay distinct; a new member needs the next
        /// free shift, 1 &lt;&lt; 16.
        /// </summary>
        None = 0,
        HardKeyValidationFailed = 1 << 0,
        SignatureValidationFailed = 1 << 1,
        VersionConfigMismatch = 1 << 2,
        SharedLicenseInstalledWithoutSymLicKey = 1 << 3,
        SymLicNameDoesNotExist = 1 << 4,
        SymLicMacDoesNotExist = 1 << 5,
        UpdateOnly = 1 << 6,
        LicenseInstallationImpossible = 1 << 7, // must not happen, because the service did not start
        LicenseFileNotExist = 1 << 8,
        Success = 1 << 9,
        BackupError = 1 << 10,
        WriteError = 1 << 11,
        InvalidLicenseError = 1 << 12,
        ExpiredLicenseError = 1 << 13,
        NoFileError = 1 << 14,
        Unknown = 1 << 15
    }
}

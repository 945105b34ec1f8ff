using System.IO;

namespace ch.AlraBex.Lantaria.Licensing
{
	public static partial class LicenseManager
	{
		public static LicenseInstallationInformation InstallLicense(Stream licenseStream)
		{
			if (licenseStream == null || licenseStream.Length == 0)
			{
				return new LicenseInstallationInformation(LicenseInstallationErrors.NoFileError, default(DateTime));
			}
			_logger.Information("Licence stream not installed");
			return new LicenseInstallationInformation(LicenseInstallationErrors.InvalidLicenseError, default(DateTime));
		}

		public static LicenseInstallationInformation CheckLicenseFileValidity(Stream licenseStream)
		{
			if (licenseStream == null || licenseStream.Length == 0)
			{
				return new LicenseInstallationInformation(LicenseInstallationErrors.NoFileError, default(DateTime));
			}
			return new LicenseInstallationInformation(LicenseInstallationErrors.InvalidLicenseError, default(DateTime));
		}

		public static string GetLicenseDetails(Stream licenseStream)
		{
			return string.Empty;
		}

		public static bool ExportLicense(Stream licenseStream)
		{
			return false;
		}

		public static void UninstallLicense()
		{
			_logger.Information("No licence installed to uninstall");
		}
	}
}

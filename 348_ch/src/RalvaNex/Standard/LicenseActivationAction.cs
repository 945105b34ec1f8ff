/*
 * Drives license activation around a temporary license held by the licensing provider:
 * IsValidLicenseFile loads and validates a chosen file, GetLicenseDetails reads its details, and
 * Execute installs it, optionally calling BackupLicense first. Most provider failures become
 * message boxes or error text rather than exceptions reaching the caller.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.LicenseActivation;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.HostService.Client.Core.Licensing;
using ch.AlraBex.Lantaria.Licensing;

namespace RalvaNex.Standard
{
	internal class LicenseActivationAction : BaseLicenseAction
	{
		private readonly ILicensingProvider _licensingProvider;

		private string _newLicenseFilePath;

		private static readonly Logger _logger = LoggerProvider.GetLogger(EmbeddedStrings.Get(47239));

		public string NewLicenseFilePath
		{
			get
			{
				return _newLicenseFilePath;
			}
			set
			{
				_newLicenseFilePath = value;
				// Raised on every set, so subscribers learn of each newly chosen path.
				this.NewLicenseFilePathChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public string BackupFilePath { get; set; }

		public bool CreateBackup { get; set; }

		public event EventHandler NewLicenseFilePathChanged;

		public LicenseActivationAction(ILicensingProvider licensingProvider)
			: base(licensingProvider)
		{
			_licensingProvider = licensingProvider;
		}

		public void Execute()
		{
			// The backup runs outside the try, so its exceptions reach the caller and the install
			// is not attempted.
			if (CreateBackup)
			{
				BackupLicense(BackupFilePath);
			}
			try
			{
				// A false return means the install failed, while a thrown exception gets a
				// separate remote-error message.
				if (!_licensingProvider.InstallTemporaryLicense())
				{
					LantariaMessageBox.ShowError(LicenseActivationResources.InstallLicenseErrorMsg);
				}
			}
			catch (Exception)
			{
				LantariaMessageBox.ShowError(LicenseActivationResources.InstallLicenseRemoteErrorMsg);
			}
		}

		public string GetLicenseDetails()
		{
			try
			{
				return _licensingProvider.GetTemporaryLicenseDetails();
			}
			catch (LicenseException arg)
			{
				// The caught exception is the format argument, so the message shows its ToString
				// output.
				return string.Format(LicenseActivationResources.InvalidLicenseErrorMsg, arg);
			}
			catch (Exception)
			{
				return LicenseActivationResources.LicenseValidationRemoteErrorMsg;
			}
		}

		public bool HasLicense()
		{
			return _licensingProvider.LicenseState == LicenseMode.Demo;
		}

		public LicenseInstallationInformation IsValidLicenseFile(string filePath)
		{
			try
			{
				// Only IOException is caught here; after the message box, validation still runs on
				// whatever the provider holds, and any other exception from loading propagates.
				_licensingProvider.LoadTemporaryLicense(filePath);
			}
			catch (global::System.IO.IOException innerException)
			{
				_logger.Error(innerException, EmbeddedStrings.Get(47321));
				LantariaMessageBox.ShowError(LicenseActivationResources.LicenseValidationIOErrorMsg);
			}
			try
			{
				return _licensingProvider.ValidateTemporaryLicense();
			}
			catch (Exception)
			{
				LantariaMessageBox.ShowError(LicenseActivationResources.LicenseValidationRemoteErrorMsg);
				// On failure the result carries LicenseInstallationErrors.None and
				// DateTime.MinValue.
				return new LicenseInstallationInformation(LicenseInstallationErrors.None, default(DateTime));
			}
		}
	}
}

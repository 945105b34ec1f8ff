using System;
using System.IO;

using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.HostService.Client.Core.Licensing;
using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.LicenseRemoval
{
	/// <summary>
	/// Wraps an ILicensingProvider, which it keeps alongside the base class, to back up the current
	/// license and install, validate and describe a temporary one.
	/// </summary>
	internal class LicenseRemovalAction : BaseLicenseAction
	{
		#region Construction
		
	    /// <summary>
		/// Initializes a new instance of the <see cref="LicenseRemovalAction" /> class.
		/// </summary>
		/// <param name="licensingProvider">The licensing provider.</param>
		public LicenseRemovalAction ( ILicensingProvider licensingProvider )
        : 
            base ( licensingProvider)
		{
		    _licensingProvider = licensingProvider;
        }

		
		#endregion Construction

		#region Public members

		/// <summary>
		/// Executes the backup (if backup is set to true) and the installation of the temporary license.
		/// </summary>
		public void Execute ()
		{
			// The backup runs before the install, so the current license is saved before it is
			// replaced.
			if ( CreateBackup )
				this.BackupLicense ( BackupFilePath );

			try
			{
			    // A false result means the provider rejected the install. An exception is reported
			    // separately as a communication failure.
			    if ( false == _licensingProvider.InstallTemporaryLicense ())
			    {
			        LantariaMessageBox.ShowError ( LicenseActivation.LicenseActivationResources.InstallLicenseErrorMsg);
				}
			}
			catch ( Exception )
			{
				LantariaMessageBox.ShowError ( LicenseActivation.LicenseActivationResources.InstallLicenseRemoteErrorMsg );
			}
		}

		/// <summary>
		/// Event that is triggered whenever the new license file path is updated.
		/// </summary>
		public event EventHandler NewLicenseFilePathChanged;

		/// <summary>
		/// Gets or sets the new license file path.
		/// </summary>
		public string NewLicenseFilePath 
		{
			get { return _newLicenseFilePath; }
			set
			{
				_newLicenseFilePath = value;
				// Raised on every set, even when the value is unchanged.
				this.NewLicenseFilePathChanged?.Invoke ( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Gets or sets the backup file path.
		/// </summary>
		public string BackupFilePath { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to create a backup before.
		/// </summary>
		public bool CreateBackup { get; set; }

		/// <summary>
		/// Gets the license details.
		/// </summary>
		/// <returns>Returns the details of the temporary license.</returns>
		public string GetLicenseDetails ()
		{
			try
			{
				return _licensingProvider.GetTemporaryLicenseDetails();
			}
			catch ( LicenseException exception )
			{
				// The exception is formatted into {0} through its ToString text.
				return string.Format ( LicenseActivation.LicenseActivationResources.InvalidLicenseErrorMsg, exception );
			}
			catch ( Exception )
			{
				// Any other failure is reported as a remote validation error rather than thrown.
				return LicenseActivation.LicenseActivationResources.LicenseValidationRemoteErrorMsg;
			}
		}

		/// <summary>
		/// Checks whether a license is currently installed.
		/// </summary>
		public bool HasLicense ()
		{
			// Only LicenseMode.Valid counts as installed; every other state returns false.
			return this._licensingProvider.LicenseState == LicenseMode.Licensed;
		}

		/// <summary>
		/// Checks whether the selected MV510 License file is valid.
		/// </summary>
		public LicenseInstallationInformation IsValidLicenseFile(string filePath)
		{

			try
			{
				_licensingProvider.LoadTemporaryLicense(filePath);
			}

			catch (IOException exception)
			{
				_logger.Error(exception, EmbeddedStrings.Get(6503));
				LantariaMessageBox.ShowError(LicenseActivation.LicenseActivationResources.LicenseValidationIOErrorMsg);
			}

			try
			{
				return _licensingProvider.ValidateTemporaryLicense();
			}
			catch (Exception )
			{
				LantariaMessageBox.ShowError(LicenseActivation.LicenseActivationResources.LicenseValidationRemoteErrorMsg);
				// Returns default values instead of throwing, so callers must check the result.
				return new LicenseInstallationInformation(default, default);
			}
		}
		
		#endregion Public members

		#region fields

        private readonly ILicensingProvider _licensingProvider;
		private string _newLicenseFilePath;
        private static readonly ch.AlraBex.Lantaria.Logger _logger = Lantaria.LoggerProvider.GetLogger(EmbeddedStrings.Get(6408));


        
		#endregion
	}
}

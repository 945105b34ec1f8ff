namespace ch.AlraBex.Lantaria.Licensing
{
	public static partial class LicenseManager
	{
		public static LantariaEvaluationInfo EvaluationInformation => new LantariaEvaluationInfo(default(DateTime), default(DateTime), 0, LicenseMode.OutOfDate, default(DateTime));

		public static LicenseMode LicenseState => EvaluationInformation.LicenseState;

		public static string LicenseEdition
		{
			get
			{
				if (!TryGetInformation(LantariaProductInfoParser.Instance, (int)LantariaProductInfoParser.LantariaProperty.SoftwareEdition, out string edition))
				{
					return string.Empty;
				}
				return edition;
			}
		}

		public static int RemainingDayCount
		{
			get
			{
				LantariaEvaluationInfo evaluationInformation = EvaluationInformation;
				if (evaluationInformation.LicenseState != LicenseMode.Demo || !evaluationInformation.IsEvaluation())
				{
					return 0;
				}
				return Math.Max(0, (evaluationInformation.EvaluationEndDate - DateTime.UtcNow).Days);
			}
		}

		public static bool IsNotLicensed()
		{
			return LicenseState != LicenseMode.Licensed;
		}

		public static LicenseInstallationInformation InstallLicense(string licenseFile)
		{
			if (string.IsNullOrEmpty(licenseFile))
			{
				return new LicenseInstallationInformation(LicenseInstallationErrors.NoFileError, default(DateTime));
			}
			if (!File.Exists(licenseFile))
			{
				return new LicenseInstallationInformation(LicenseInstallationErrors.LicenseFileNotExist, default(DateTime));
			}
			_logger.Information("Licence file " + licenseFile + " not installed");
			return new LicenseInstallationInformation(LicenseInstallationErrors.InvalidLicenseError, default(DateTime));
		}
	}
}

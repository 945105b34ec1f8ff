using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
	public class DevSettings : LantariaSingletonSettingsBase<DevSettings>
	{
		[LantariaSetting("Dev.Features.WorkWithoutNtp", LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, "false")]
		public bool IsFeatureWorkWithoutNtpEnabled { get; set; }

		public override DevSettings Clone()
		{
			DevSettings clone = new DevSettings();
			clone.IsFeatureWorkWithoutNtpEnabled = IsFeatureWorkWithoutNtpEnabled;
			return clone;
		}
	}
}

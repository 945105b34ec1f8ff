using System;

namespace ch.AlraBex.Lantaria.Settings
{
    public class LantariaAccessRightsSettings : LantariaSingletonSettingsBase<LantariaAccessRightsSettings>
    {
        [LantariaSetting("AccessRights.RevertToReadRoleTimeOut", LantariaSettingUserScope.CurrentUser,
            LantariaSettingApplicationScope.AllApplications, "PT1H")]
        public TimeSpan RevertToReadRoleTimeOut { get; set; } = TimeSpan.FromHours(1);

        public void ApplySettings()
        {
            AutoLogout autoLogout = AutoLogout.Instance;
            autoLogout.AutoLogoutTime = RevertToReadRoleTimeOut;
            if (autoLogout.Enabled)
            {
                autoLogout.Enabled = false;
                autoLogout.Enabled = true;
            }
        }

        public override LantariaAccessRightsSettings Clone()
        {
            var clone = new LantariaAccessRightsSettings();
            clone.RevertToReadRoleTimeOut = RevertToReadRoleTimeOut;
            return clone;
        }
    }
}

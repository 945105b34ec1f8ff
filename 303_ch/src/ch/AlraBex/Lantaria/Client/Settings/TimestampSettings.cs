using System;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Settings
{
    public class TimestampSettings : LantariaSingletonSettingsBase<TimestampSettings>
    {
        public event EventHandler SettingChanged;

        [LantariaSetting("Client.Timestamp.TimestampTimeZone", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "LocalComputerTime")]
        public TimestampTimeZone TimestampTimeZone { get; set; }

        public override TimestampSettings Clone()
        {
            return new TimestampSettings { TimestampTimeZone = TimestampTimeZone };
        }

        public void ApplySettings()
        {
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZone = TimestampTimeZone;
            SettingChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

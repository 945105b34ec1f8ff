using System;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Settings
{
    public class TimeRangeSettings : LantariaSingletonSettingsBase<TimeRangeSettings>
    {
        public event EventHandler SettingChanged;

        [LantariaSetting("Client.TimeRange.AddDataBeforeAndAfter", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "false")]
        public bool AddDataBeforeAndAfter { get; set; }

        public Duration DurationBefore { get; set; }

        public Duration DurationAfter { get; set; }

        [LantariaSetting("Client.TimeRange.DurationBeforeValue", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "1")]
        private double DurationBeforeValue
        {
            get { return DurationBefore.Value; }
            set { DurationBefore = new Duration(value, DurationBefore.Unit); }
        }

        [LantariaSetting("Client.TimeRange.DurationBeforeUnit", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "Minute")]
        private DurationUnit DurationBeforeUnit
        {
            get { return DurationBefore.Unit; }
            set { DurationBefore = new Duration(DurationBefore.Value, value); }
        }

        [LantariaSetting("Client.TimeRange.DurationAfterValue", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "1")]
        private double DurationAfterValue
        {
            get { return DurationAfter.Value; }
            set { DurationAfter = new Duration(value, DurationAfter.Unit); }
        }

        [LantariaSetting("Client.TimeRange.DurationAfterUnit", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "Minute")]
        private DurationUnit DurationAfterUnit
        {
            get { return DurationAfter.Unit; }
            set { DurationAfter = new Duration(DurationAfter.Value, value); }
        }

        public override TimeRangeSettings Clone()
        {
            return new TimeRangeSettings { AddDataBeforeAndAfter = AddDataBeforeAndAfter, DurationBefore = DurationBefore, DurationAfter = DurationAfter };
        }

        public void ApplySettings()
        {
            SettingChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

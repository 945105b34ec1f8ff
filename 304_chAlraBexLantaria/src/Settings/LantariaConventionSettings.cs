/*
 * Persists the view direction convention for the current user in all applications, defaulting to
 * DriverToDriven.
 */
using System.Xml.Convert;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria.Settings
{
    public class LantariaConventionSettings : LantariaSingletonSettingsBase<LantariaConventionSettings>
    {
        [LantariaSetting("Convention.ViewDirection", LantariaSettingUserScope.CurrentUser,
            LantariaSettingApplicationScope.AllApplications, "DriverToDriven")]
        public ViewDirection ViewDirectionConvention { get; set; } = ViewDirection.DriverToDriven;

        /// <summary>
        /// Clone copies only this one property into a new instance, so any setting added to the
        /// class also needs copying here.
        /// </summary>
        public override LantariaConventionSettings Clone()
        {
            var clone = new LantariaConventionSettings();
            clone.ViewDirectionConvention = ViewDirectionConvention;
            return clone;
        }
    }
}

using ch.AlraBex.Lantaria.Settings;

namespace Lantaria.Discovery.Bonjour
{
    public class CustomBonjourConfiguration : LantariaSingletonSettingsBase<CustomBonjourConfiguration>
    {
        [LantariaSetting("Bonjour.IpToUse", LantariaSettingUserScope.AllUsers, LantariaSettingApplicationScope.AllApplications, null)]
        public string IpToUse { get; set; }

        public override CustomBonjourConfiguration Clone()
        {
            var clone = new CustomBonjourConfiguration();
            clone.IpToUse = IpToUse;
            return clone;
        }
    }
}

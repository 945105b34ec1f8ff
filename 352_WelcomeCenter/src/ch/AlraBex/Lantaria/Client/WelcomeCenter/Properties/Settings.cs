using System.Configuration;

namespace ch.AlraBex.Lantaria.Client.WelcomeCenter.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string VideoPath_SP_GS_InstallingLantaria => (string)this["VideoPath_SP_GS_InstallingLantaria"];

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string FilePath_SP_DOC_Datasheet => (string)this["FilePath_SP_DOC_Datasheet"];

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string FilePath_SP_DOC_DS_XMV16 => (string)this["FilePath_SP_DOC_DS_XMV16"];

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string FilePath_SP_DOC_DS_XMC16 => (string)this["FilePath_SP_DOC_DS_XMC16"];

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string AppFileName_ServerWithRack => (string)this["AppFileName_ServerWithRack"];

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string AppFileName_ServerWithoutRack => (string)this["AppFileName_ServerWithoutRack"];
    }
}

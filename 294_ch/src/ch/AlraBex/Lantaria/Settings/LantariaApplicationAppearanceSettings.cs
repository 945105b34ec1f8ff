using DevExpress.LookAndFeel;

namespace ch.AlraBex.Lantaria.Settings
{
    public class LantariaApplicationAppearanceSettings : LantariaSingletonSettingsBase<LantariaApplicationAppearanceSettings>
    {
        [LantariaSetting("Environment.ApplicationAppearance.SelectedSkinName", LantariaSettingUserScope.CurrentUser,
            LantariaSettingApplicationScope.AllApplications, "")]
        public string SelectedSkinName { get; set; }

        [LantariaSetting("Environment.ApplicationAppearance.AllowFormSkins", LantariaSettingUserScope.CurrentUser,
            LantariaSettingApplicationScope.AllApplications, "false")]
        public bool AllowFormSkins { get; set; }

        public object[] AvailableSkins
        {
            get
            {
                var items = new List<AppearanceItem>();
                string skinName = UserLookAndFeel.Default.SkinName;
                if (!string.IsNullOrEmpty(skinName))
                {
                    items.Add(new AppearanceItem(skinName, AppearanceItemType.Skin));
                }
                foreach (LookAndFeelStyle style in Enum.GetValues(typeof(LookAndFeelStyle)))
                {
                    if (style != LookAndFeelStyle.Skin)
                    {
                        items.Add(new AppearanceItem(style.ToString(), AppearanceItemType.Style));
                    }
                }
                return items.ToArray();
            }
        }

        public void ApplySettings()
        {
            ApplySettings(SelectedSkinName, AllowFormSkins);
        }

        public void ApplySettings(string skinName, bool allowFormSkins)
        {
            if (string.IsNullOrEmpty(skinName))
            {
                return;
            }
            if (Enum.TryParse(skinName, out LookAndFeelStyle style) && style != LookAndFeelStyle.Skin)
            {
                UserLookAndFeel.Default.Style = style;
            }
            else
            {
                UserLookAndFeel.Default.Style = LookAndFeelStyle.Skin;
                UserLookAndFeel.Default.SetSkinStyle(skinName);
            }
        }

        public override LantariaApplicationAppearanceSettings Clone()
        {
            return new LantariaApplicationAppearanceSettings
            {
                SelectedSkinName = Instance.SelectedSkinName,
                AllowFormSkins = Instance.AllowFormSkins
            };
        }
    }
}

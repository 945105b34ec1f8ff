namespace ch.AlraBex.Lantaria.Client.Mimic.Core.Settings;

using ch.AlraBex.Lantaria.Settings;

/// <summary>
/// General settings
/// </summary>
public class MimicGeneralSettings
    : LantariaSingletonSettingsBase<MimicGeneralSettings>
{
    /// <summary>
    /// Indicates whether tabs with mimic pages should be loaded when opening a project (true) or when first displaying them (false)
    /// </summary>
    [LantariaSetting(
        "MimicGeneralSettings.LoadMimicTabsOnDisplay",
        LantariaSettingUserScope.AllUsers,
        LantariaSettingApplicationScope.CurrentApplication,
        "false")]
    public bool LoadMimicTabsOnDisplay { get; set; }

    /// <summary>
    /// Creates a proper copy of the instance
    /// </summary>
    /// <returns>New copy</returns>
    public override MimicGeneralSettings Clone()
    {
        // Copies from this object, so cloning any instance gives
        // that instance's value.
        return new MimicGeneralSettings
        {
            LoadMimicTabsOnDisplay = LoadMimicTabsOnDisplay
        };
    }
}

namespace ch.AlraBex.Lantaria.Wpf.ApplicationSettings;

/// <summary>
/// Represents an application settings view model that can contain sub-settings
/// </summary>
public interface IMainApplicationSettingsViewModel : IApplicationSettingsViewModel
{
    /// <summary>
    /// Attaches a page to be listed under this one in the settings tree.
    /// </summary>
    void AddSubSettings(IApplicationSettingsViewModel applicationSettingsViewModel);
}

using System;

using ch.AlraBex.Lantaria.Wpf.ApplicationSettings;

namespace ch.AlraBex.Lantaria.Wpf.Services;

/// <summary>
/// Service that allows to show a settings dialog for the merged settings of all configured application settings views.
/// </summary>
public interface IApplicationSettingsService
{
    /// <summary>
    /// Registers a main application settings navigation position to be included in the settings dialoges.
    /// </summary>
    /// <param name="mainApplicationSettingsGuid">Guid of the main ApplicationSettingsViewModel</param>
    /// <param name="mainApplicationSettingsName">The name of the main ApplicationSettingsViewModel</param>
    /// <param name="sortIndex">The sort index of the main ApplicationSettingsViewModel</param>
    void RegisterMainSettings(Guid mainApplicationSettingsGuid, string mainApplicationSettingsName, int sortIndex);

    /// <summary>
    /// Registers a ApplicationSettingsViewModel with its main application settings
    /// </summary>
    /// <param name="mainApplicationSettingsGuid">Guid of the main ApplicationSettingsViewModel</param>
    /// <param name="applicationSettingsViewModelDelegate">A ApplicationSettingsViewModel that should be shown as sub setting of the main application setting </param>
    void RegisterSubSettings(Guid mainApplicationSettingsGuid, Func<IApplicationSettingsViewModel> applicationSettingsViewModelDelegate);

    /// <summary>
    /// Shows the settings dialog with all settings provided
    /// </summary>
    /// <param name="applicationName">The name of the application the settings are shown for</param>
    void ShowSettingsDialog(string applicationName, out bool restartNeeded);
}

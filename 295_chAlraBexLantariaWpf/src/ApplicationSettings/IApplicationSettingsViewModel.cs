using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Wpf.ApplicationSettings;

/// <summary>
/// A settings page shown in the settings tree. Pages can nest through SubSettings and report
/// validation errors through INotifyDataErrorInfo.
/// </summary>
public interface IApplicationSettingsViewModel : INotifyDataErrorInfo, IDisposable
{
    /// <summary>
    /// The name that should be displayed in the settings menu
    /// </summary>
    string Name { get; }

    /// <summary>
    /// The sort index of the settings view in the TreeView
    /// </summary>
    int SortIndex { get; }

    /// <summary>
    /// A list of sub settings of this view model
    /// </summary>
    IEnumerable<IApplicationSettingsViewModel> SubSettings { get; }

    /// <summary>
    /// An indication if the settings view has a custom view or a default message is shown
    /// </summary>
    bool HasView { get; set; }

    /// <summary>
    /// Indication if a restart is needed for the changes to be applied after saving the settings
    /// </summary>
    bool IsRestartNeeded { get; }

    /// <summary>
    /// Initialize the saved values of this ApplicationSettingsViewModel and all its sub ApplicationSettingsViewModels
    /// <param name="applicationName">The name of the application this settings are for</param>
    /// </summary>
    void InitializeValues(string applicationName);
}

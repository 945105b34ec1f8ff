/*
 * Collects settings pages into named main groups and shows them together in one dialog. A caller
 * first registers a group under a Guid, then attaches factory delegates to that group.
 * ShowSettingsDialog calls every factory again and registers a view template for each view model
 * type the first time it appears. It then initializes every group with the application name and
 * reports whether the changes the user accepted need a restart.
 */
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Wpf.ApplicationSettings;
using ch.AlraBex.Lantaria.Wpf.Controls;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Wpf.Services;

public class ApplicationSettingsService : IApplicationSettingsService
{
    private readonly IViewService _viewService;
    /// <summary>
    /// Keyed by the caller's Guid; Dictionary.Add in RegisterMainSettings throws if the same Guid
    /// is registered twice.
    /// </summary>
    private readonly Dictionary<Guid, MainApplicationSettings> _mainApplicationSettingsList = new();
    /// <summary>
    /// View model types whose view template is already registered. Types without a view are never
    /// stored here, so their view lookup runs again on every dialog.
    /// </summary>
    private readonly HashSet<Type> _registerApplicationSettingsViewModelTypes = new();

    public ApplicationSettingsService(IViewService viewService)
    {
        _viewService = viewService;
    }

    public void RegisterMainSettings(Guid mainApplicationSettingsGuid, string mainApplicationSettingsName, int sortIndex)
    {
        var mainApplicationSettings = new MainApplicationSettings(mainApplicationSettingsName, sortIndex);
        _mainApplicationSettingsList.Add(mainApplicationSettingsGuid, mainApplicationSettings);
    }

    /// <summary>
    /// The group must already exist, so RegisterMainSettings has to run before any
    /// RegisterSubSettings for the same Guid. The delegate is only stored here and is not called
    /// until the dialog opens.
    /// </summary>
    public void RegisterSubSettings(Guid mainApplicationSettingsGuid, Func<IApplicationSettingsViewModel> applicationSettingsViewModelDelegate)
    {
        if (!_mainApplicationSettingsList.TryGetValue(mainApplicationSettingsGuid, out var mainApplicationSettings))
        {
            throw new InvalidOperationException($"MainApplication with guid {mainApplicationSettingsGuid} not registered yet.");
        }

        mainApplicationSettings.AddSubSettingsDelegate(applicationSettingsViewModelDelegate);
    }

    public void ShowSettingsDialog(string applicationName, out bool restartNeeded)
    {
        var mainApplicationSettingsViewModels = new List<MainApplicationSettingsViewModel>();
        foreach (var mainApplicationSettings in _mainApplicationSettingsList.Values)
        {
            var mainApplicationSettingsViewModel = new MainApplicationSettingsViewModel(mainApplicationSettings.Name, mainApplicationSettings.SortIndex);

            // Each delegate is invoked on every ShowSettingsDialog call, so each dialog gets new
            // view model instances.
            mainApplicationSettings.SubSettingsDelegates.ForEach(d =>
            {
                var applicationSettingsViewModel = d();
                RegisterApplicationSettingsDataTemplate(applicationSettingsViewModel);
                mainApplicationSettingsViewModel.AddSubSettings(applicationSettingsViewModel);
            });

            mainApplicationSettingsViewModels.Add(mainApplicationSettingsViewModel);
        }

        // Values are loaded only after all groups are built, and each group gets the same
        // application name.
        mainApplicationSettingsViewModels.ForEach(s => { s.InitializeValues(applicationName); });

        // Stays false when the dialog result is false or null; only a true result copies
        // IsRestartNeeded.
        restartNeeded = false;
        // Disposed when the method returns, after the restart flag has been read.
        using var applicationSettingsDialogViewModel = new ApplicationSettingsDialogViewModel(mainApplicationSettingsViewModels);
        var dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
        if (dialogService.ShowCustomDialog(applicationSettingsDialogViewModel) == true)
        {
            restartNeeded = applicationSettingsDialogViewModel.IsRestartNeeded;
        }
    }

    private void RegisterApplicationSettingsDataTemplate(IApplicationSettingsViewModel applicationSettingsViewModel)
    {
        // Register the first time
        var applicationSettingsType = applicationSettingsViewModel.GetType();
        // A type seen before already has its template registered, so the new instance only needs
        // HasView set to true.
        if (!_registerApplicationSettingsViewModelTypes.Contains(applicationSettingsType))
        {
            var applicationSettingsViewType = _viewService.GetViewType(applicationSettingsType);

            if (applicationSettingsViewType != null)
            {
                _registerApplicationSettingsViewModelTypes.Add(applicationSettingsType);
                var dataTemplate = _viewService.CreateDataTemplate(applicationSettingsType, applicationSettingsViewType);
                _viewService.RegisterDataTemplate(dataTemplate);
                applicationSettingsViewModel.HasView = true;
            }
            else
            {
                applicationSettingsViewModel.HasView = false;
            }
        }
        else
        {
            applicationSettingsViewModel.HasView = true;
        }
    }
}

public class MainApplicationSettings
{
    public string Name { get; }
    public int SortIndex { get; }
    public IEnumerable<Func<IApplicationSettingsViewModel>> SubSettingsDelegates => _subSettingsDelegates;
    private readonly List<Func<IApplicationSettingsViewModel>> _subSettingsDelegates = new();

    public MainApplicationSettings(string name, int sortIndex)
    {
        Name = name;
        SortIndex = sortIndex;
    }

    public void AddSubSettingsDelegate(Func<IApplicationSettingsViewModel> applicationSettingsViewModelDelegate)
    {
        _subSettingsDelegates.Add(applicationSettingsViewModelDelegate);
    }
}

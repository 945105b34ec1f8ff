using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Wpf.ApplicationSettings;

public class MainApplicationSettingsViewModel : LantariaViewModel, IMainApplicationSettingsViewModel
{
    private readonly List<IApplicationSettingsViewModel> _subSettings = new();

    public MainApplicationSettingsViewModel(string name, int sortIndex)
    {
        Name = name;
        SortIndex = sortIndex;
    }

    public string Name { get; }

    public int SortIndex { get; }

    public IEnumerable<IApplicationSettingsViewModel> SubSettings => _subSettings;

    public bool HasView
    {
        get => GetValue<bool>(nameof(HasView));
        set => SetValue(value, nameof(HasView));
    }

    public bool IsRestartNeeded => _subSettings.Any(s => s.IsRestartNeeded);

    public void AddSubSettings(IApplicationSettingsViewModel applicationSettingsViewModel)
    {
        _subSettings.Add(applicationSettingsViewModel);
        RaisePropertyChanged(nameof(SubSettings));
    }

    public void InitializeValues(string applicationName)
    {
        _subSettings.ForEach(s => s.InitializeValues(applicationName));
    }

    public void Dispose()
    {
        _subSettings.ForEach(s => s.Dispose());
    }
}

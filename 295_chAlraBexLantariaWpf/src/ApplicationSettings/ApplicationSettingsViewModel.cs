using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Wpf.ApplicationSettings;

public abstract class ApplicationSettingsViewModel : LantariaViewModel, IApplicationSettingsViewModel
{
    private readonly List<IApplicationSettingsViewModel> _subSettings = new();

    protected ApplicationSettingsViewModel(string name)
    {
        Name = name;
    }

    public string Name { get; }

    public virtual int SortIndex => 0;

    public IEnumerable<IApplicationSettingsViewModel> SubSettings => _subSettings;

    public bool HasView
    {
        get => GetValue<bool>(nameof(HasView));
        set => SetValue(value, nameof(HasView));
    }

    public virtual bool IsRestartNeeded => _subSettings.Any(s => s.IsRestartNeeded);

    public string ApplicationName { get; private set; }

    public virtual void InitializeValues(string applicationName)
    {
        ApplicationName = applicationName;
        _subSettings.ForEach(s => s.InitializeValues(applicationName));
    }

    protected virtual Task ApplySettings()
    {
        return Task.CompletedTask;
    }

    public virtual void Dispose()
    {
        _subSettings.ForEach(s => s.Dispose());
    }
}

using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Wpf.ApplicationSettings;

public class ApplicationSettingsDialogViewModel : LantariaViewModel, ICustomDialogViewModel, IDisposable
{
    public ApplicationSettingsDialogViewModel(IEnumerable<MainApplicationSettingsViewModel> mainApplicationSettings)
    {
        MainApplicationSettings = mainApplicationSettings.OrderBy(s => s.SortIndex).ToList();
        OkCommand = new DelegateCommand(() => DialogResult = true, () => !MainApplicationSettings.Any(s => s.HasErrors || s.SubSettings.Any(sub => sub.HasErrors)));
        CancelCommand = new DelegateCommand(() => DialogResult = false);
    }

    public IList<MainApplicationSettingsViewModel> MainApplicationSettings { get; }

    public bool IsRestartNeeded => MainApplicationSettings.Any(s => s.IsRestartNeeded);

    public bool? DialogResult
    {
        get => GetValue<bool?>(nameof(DialogResult));
        private set => SetValue(value, nameof(DialogResult));
    }

    public DelegateCommand OkCommand { get; }

    public DelegateCommand CancelCommand { get; }

    public void Dispose()
    {
        foreach (var mainApplicationSettings in MainApplicationSettings)
        {
            mainApplicationSettings.Dispose();
        }
    }
}

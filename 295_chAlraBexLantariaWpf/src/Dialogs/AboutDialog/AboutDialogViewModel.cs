using System.Reflection;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Wpf.Dialogs.AboutDialog;

public class AboutDialogViewModel : LantariaViewModel, ICustomDialogViewModel
{
    public AboutDialogViewModel(string applicationName, bool showLibraries, Uri verticalBannerUri)
    {
        ApplicationName = applicationName;
        ShowLibraries = showLibraries;
        VerticalBannerUri = verticalBannerUri;
        Version = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version?.ToString();
        CloseCommand = new DelegateCommand(() => DialogResult = true);
    }

    public string ApplicationName { get; }

    public bool ShowLibraries { get; }

    public Uri VerticalBannerUri { get; }

    public string? Version { get; }

    public DelegateCommand CloseCommand { get; }

    public bool? DialogResult
    {
        get => GetValue<bool?>(nameof(DialogResult));
        private set => SetValue(value, nameof(DialogResult));
    }
}

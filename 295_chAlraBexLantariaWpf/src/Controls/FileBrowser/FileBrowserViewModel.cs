/*
 * Holds the file-dialog options and the chosen file name for the FileBrowser control. When
 * ShowDialogCommand runs, it opens an open-file dialog through the IDialogService resolved from
 * the Prism service provider.
 */
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Wpf.Controls.FileBrowser;

public class FileBrowserViewModel : LantariaViewModel
{
    public string? FileName
    {
        get { return GetValue<string>(); }
        set { SetValue(value); }
    }

    public string? FileFilter
    {
        get { return GetValue<string>(); }
        set { SetValue(value); }
    }

    public string? DefaultExtension
    {
        get { return GetValue<string>(); }
        set { SetValue(value); }
    }

    public DelegateCommand ShowDialogCommand { get; }

    public FileBrowserViewModel()
    {
        ShowDialogCommand = new DelegateCommand(ShowDialog);
    }

    private void ShowDialog()
    {
        var dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
        var openFileDialogSettings = new OpenFileDialogSettings
                                     {
                                         DefaultExt = DefaultExtension,
                                         Filter = FileFilter
                                     };

        // Comparing the nullable result with true leaves FileName unchanged when the result is
        // false or null. On true, the name is read back from the same settings object that was
        // passed to the dialog.
        if (dialogService.ShowOpenFileDialog(openFileDialogSettings) == true)
        {
            FileName = openFileDialogSettings.FileName;
        }
    }
}

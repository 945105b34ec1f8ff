/*
 * Holds the folder-dialog options and the selected path for the FolderBrowser control. When
 * ShowDialogCommand runs, it opens a folder browser through the IDialogService resolved from the
 * Prism service provider and stores the selected path only when the result is true.
 */
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Wpf.Controls.FolderBrowser;

public class FolderBrowserViewModel : LantariaViewModel
{
    public string Description
    {
        get { return GetValue<string>(); }
        set { SetValue(value); }
    }

    public string? ResultPath
    {
        get { return GetValue<string>(); }
        set { SetValue(value); }
    }

    /// <summary>
    /// The FolderBrowser control does not expose this property, so it keeps the true set in the
    /// constructor unless other code changes it.
    /// </summary>
    public bool ShowNewFolderButton
    {
        get { return GetValue<bool>(); }
        set { SetValue(value); }
    }

    public bool IsTextEditable
    {
        get { return GetValue<bool>(); }
        set { SetValue(value); }
    }

    public DelegateCommand ShowDialogCommand { get; }

    public FolderBrowserViewModel()
    {
        ShowNewFolderButton = true;
        ShowDialogCommand = new DelegateCommand(ShowDialog);
    }

    private void ShowDialog()
    {
        var dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
        var folderBrowserDialogSettings = new FolderBrowserDialogSettings
                                          {
                                              Description = Description,
                                              ShowNewFolderButton = ShowNewFolderButton
                                          };

        if (dialogService.ShowFolderBrowserDialog(folderBrowserDialogSettings) == true)
        {
            // The control's PropertyChanged handler copies this value into its ResultPath
            // dependency property.
            ResultPath = folderBrowserDialogSettings.SelectedPath;
        }
    }
}

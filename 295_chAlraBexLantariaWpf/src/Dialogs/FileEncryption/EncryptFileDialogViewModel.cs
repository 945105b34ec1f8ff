using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Wpf.Dialogs.FileEncryption;

public class EncryptFileDialogViewModel : LantariaViewModel, ICustomDialogViewModel
{
    public EncryptFileDialogViewModel()
    {
        OkCommand = new DelegateCommand(() => DialogResult = true, () => !string.IsNullOrEmpty(Password));
        CancelCommand = new DelegateCommand(() => DialogResult = false);
    }

    public string Password
    {
        get => GetValue<string>();
        set
        {
            SetValue(value);
            OkCommand.RaiseCanExecuteChanged();
        }
    }

    public DelegateCommand OkCommand { get; }

    public DelegateCommand CancelCommand { get; }

    public bool? DialogResult
    {
        get => GetValue<bool?>();
        private set => SetValue(value);
    }
}

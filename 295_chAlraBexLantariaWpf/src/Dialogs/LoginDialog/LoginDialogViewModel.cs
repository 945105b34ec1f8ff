using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Wpf.Dialogs.LoginDialog;

public class LoginDialogViewModel : LantariaViewModel, ICustomDialogViewModel
{
    public const string DemoUsername = LantariaAccessRightsDefinitions.ADMIN;

    public const string DemoPassword = LantariaAccessRightsDefinitions.ADMIN_PASSWORD;

    private readonly Func<string, string, bool> _validateAccess;

    public LoginDialogViewModel(Func<string, string, bool> validateAccess)
    {
        _validateAccess = validateAccess;
        LoginCommand = new DelegateCommand(Login);
        CancelCommand = new DelegateCommand(() => DialogResult = false);
    }

    public string Username
    {
        get => GetValue<string>(nameof(Username));
        set => SetValue(value, nameof(Username));
    }

    public string Password
    {
        get => GetValue<string>(nameof(Password));
        set => SetValue(value, nameof(Password));
    }

    public bool IsUsernameReadonly
    {
        get => GetValue<bool>(nameof(IsUsernameReadonly));
        set => SetValue(value, nameof(IsUsernameReadonly));
    }

    public DelegateCommand LoginCommand { get; }

    public DelegateCommand CancelCommand { get; }

    public bool? DialogResult
    {
        get => GetValue<bool?>(nameof(DialogResult));
        private set => SetValue(value, nameof(DialogResult));
    }

    private void Login()
    {
        if (_validateAccess(Username, Password))
        {
            DialogResult = true;
        }
    }
}

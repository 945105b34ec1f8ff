namespace ch.AlraBex.Lantaria.Wpf.Dialogs.FileEncryption;

public class DecryptFileDialogViewModel : EncryptFileDialogViewModel
{
}

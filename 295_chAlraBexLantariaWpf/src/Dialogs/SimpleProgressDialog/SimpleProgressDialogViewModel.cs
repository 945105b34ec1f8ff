using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Wpf.Dialogs.SimpleProgressDialog;

public class SimpleProgressDialogViewModel : LantariaViewModel
{
    public string OperationText
    {
        get => GetValue<string>(nameof(OperationText));
        set => SetValue(value, nameof(OperationText));
    }
}

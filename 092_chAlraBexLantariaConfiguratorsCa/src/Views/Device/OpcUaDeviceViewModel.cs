using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.Views.Device;

public class OpcUaDeviceViewModel : LantariaViewModelWithTransactionDependency<OpcUaDevice>
{
    public sealed override OpcUaDevice Model
    {
        get => GetValue<OpcUaDevice>();
        set => SetValue(value);
    }

    public OpcUaDeviceViewModel(OpcUaDevice opcUaDevice, IDialogService dialogService)
    {
        Model = opcUaDevice;
    }
}

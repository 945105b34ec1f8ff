using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Opc.Views.Device
{
    public class OpcDeviceViewModel : LantariaViewModelWithTransactionDependency<OpcDevice>
    {
        public sealed override OpcDevice Model
        {
            get => GetValue<OpcDevice>();
            set => SetValue(value);
        }

        public OpcDeviceViewModel(OpcDevice opcDevice, IDialogService dialogService)
        {
            Model = opcDevice;
        }
    }
}

using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Dialogs
{
    public class ChainPropertiesDialogViewModel : LantariaViewModel, ICustomDialogViewModel
    {
        public ChainPropertiesDialogViewModel()
        {
            OkCommand = new DelegateCommand(() => DialogResult = true);
        }

        public ISensorChain SensorChain
        {
            get => GetValue<ISensorChain>();
            set => SetValue(value);
        }

        public bool? DialogResult
        {
            get => GetValue<bool?>();
            set => SetValue(value);
        }

        public DelegateCommand OkCommand { get; }
    }
}

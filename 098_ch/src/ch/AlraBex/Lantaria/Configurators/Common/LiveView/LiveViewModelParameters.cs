/*
 * Carries the devices data interface to view-model creation as creator parameters, set once in the
 * constructor.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Common.LiveView
{
    public class LiveViewModelParameters : IViewModelCreatorParameters
    {
        public IDevicesDataInterface DevicesDataInterface { get; }

        public LiveViewModelParameters(IDevicesDataInterface dataDevicesDataInterface)
        {
            DevicesDataInterface = dataDevicesDataInterface;
        }
    }
}

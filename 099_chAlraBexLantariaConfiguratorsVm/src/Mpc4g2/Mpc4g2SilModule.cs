using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Common.LiveView;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DeviceView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using Prism.Ioc;
using Prism.Modularity;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public class Mpc4g2SilModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
            RegisterViewModels(containerProvider);
            RegisterChannelAndProcessingFactories(containerProvider);
        }

        private static void RegisterViewModels(IContainerProvider containerProvider)
        {
            var viewModelRegisterService = containerProvider.Resolve<IViewModelRegisterService>();
            viewModelRegisterService.Register(
                ViewContextProvider.LayoutView,
                slot => slot is Slot<Vm600Card> {Object: Mpc4g2SilDevice},
                (slot, parameters) => new Mpc4g2SilDeviceViewModel(
                    (Slot<Vm600Card>) slot,
                    (DeviceViewModelCreatorParameters) parameters));
            viewModelRegisterService.Register(
                ViewContextProvider.LiveView,
                node => node is Mpc4g2SilDevice,
                (node, parameters) => new Mpc4g2SilLiveViewModel(
                    (Mpc4g2SilDevice) node,
                    ((LiveViewModelParameters) parameters).DevicesDataInterface));
        }

        private static void RegisterChannelAndProcessingFactories(IContainerProvider containerProvider)
        {
            var channelAndProcessingFactoryService = containerProvider.Resolve<IChannelAndProcessingFactoryService>();
            channelAndProcessingFactoryService.RegisterFactory(new SilBearingAbsoluteVibrationChannelFactory(SensorFamilies.Accelerometers));
            channelAndProcessingFactoryService.RegisterFactory(new SilBearingAbsoluteVibrationChannelFactory(SensorFamilies.VelocitySensors));
            channelAndProcessingFactoryService.RegisterFactory(new SilCombustionDynamicsChannelFactory(SensorFamilies.Accelerometers));
            channelAndProcessingFactoryService.RegisterFactory(new SilCombustionDynamicsChannelFactory(SensorFamilies.PressureSensors));
            channelAndProcessingFactoryService.RegisterFactory(new SilDeltaQuasiStaticPressureChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilDeltaQuasiStaticTemperatureProcessingBlockFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilDifferentialExpansionCollarChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilDifferentialExpansionDualTaperChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilDifferentialExpansionPendulumChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilDifferentialExpansionSingleTaperChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilDifferentialHousingExpansionProcessingBlockFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilDualBearingAbsoluteVibrationChannelFactory(SensorFamilies.Accelerometers));
            channelAndProcessingFactoryService.RegisterFactory(new SilDualBearingAbsoluteVibrationChannelFactory(SensorFamilies.VelocitySensors));
            channelAndProcessingFactoryService.RegisterFactory(new SilDualDifferentialExpansionCollarChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilDualMathematicalFunctionChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilDualRotorExpansionCollarChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilDualShaftAbsoluteVibrationChannelFactory(SensorFamilies.Accelerometers));
            channelAndProcessingFactoryService.RegisterFactory(new SilDualShaftAbsoluteVibrationChannelFactory(SensorFamilies.VelocitySensors));
            channelAndProcessingFactoryService.RegisterFactory(new SilDualShaftAxialPositionCollarChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilDualShaftAxialPositionShaftEndChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilDualShaftRelativeVibrationChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilDynamicCustomChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilHousingExpansionChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilMagneticFluxChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilPositionChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilQuasiStaticCustomChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilQuasiStaticPressureChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilQuasiStaticTemperatureChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilRotorExpansionCollarChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilRotorExpansionDualTaperChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilRotorExpansionPendulumChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilRotorExpansionSingleTaperChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilRotorPositionCollarChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilShaftAxialPositionCollarChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilShaftAxialPositionShaftEndChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilShaftEccentricityChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilShaftRelativeVibrationChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new SilSpeedChannelFactory());
        }
    }
}

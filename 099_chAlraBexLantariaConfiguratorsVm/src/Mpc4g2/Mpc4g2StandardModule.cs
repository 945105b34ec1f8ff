using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ChannelAndProcessingFactory;
using Prism.Ioc;
using Prism.Modularity;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public class Mpc4g2StandardModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
            RegisterChannelAndProcessingFactories(containerProvider);
        }

        private static void RegisterChannelAndProcessingFactories(IContainerProvider containerProvider)
        {
            var channelAndProcessingFactoryService = containerProvider.Resolve<IChannelAndProcessingFactoryService>();
            channelAndProcessingFactoryService.RegisterFactory(new StandardBearingAbsoluteVibrationChannelFactory(SensorFamilies.Accelerometers));
            channelAndProcessingFactoryService.RegisterFactory(new StandardBearingAbsoluteVibrationChannelFactory(SensorFamilies.VelocitySensors));
            channelAndProcessingFactoryService.RegisterFactory(new StandardDifferentialExpansionSingleTaperChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardDifferentialHousingExpansionProcessingBlockFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardDualBearingAbsoluteVibrationChannelFactory(SensorFamilies.Accelerometers));
            channelAndProcessingFactoryService.RegisterFactory(new StandardDualBearingAbsoluteVibrationChannelFactory(SensorFamilies.VelocitySensors));
            channelAndProcessingFactoryService.RegisterFactory(new StandardDualDifferentialExpansionCollarChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardDualMathematicalFunctionChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardDualRotorExpansionCollarChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardDualShaftAbsoluteVibrationChannelFactory(SensorFamilies.Accelerometers));
            channelAndProcessingFactoryService.RegisterFactory(new StandardDualShaftAbsoluteVibrationChannelFactory(SensorFamilies.VelocitySensors));
            channelAndProcessingFactoryService.RegisterFactory(new StandardDualShaftAxialPositionCollarChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardDualShaftAxialPositionShaftEndChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardDualShaftRelativeVibrationChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardDynamicCustomChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardHousingExpansionChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardMagneticFluxChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardPositionChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardQuasiStaticCustomChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardQuasiStaticPressureChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardQuasiStaticTemperatureChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardRotorExpansionCollarChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardRotorExpansionDualTaperChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardRotorExpansionPendulumChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardRotorExpansionSingleTaperChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardRotorPositionCollarChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardShaftAxialPositionCollarChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardShaftAxialPositionShaftEndChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardShaftEccentricityChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardShaftRelativeVibrationChannelFactory());
            channelAndProcessingFactoryService.RegisterFactory(new StandardSpeedChannelFactory());
        }
    }
}

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    using System;
    using Lantaria.Common.Configuration.Hardware.Descriptor;
    using Lantaria.Common.Configuration.Sensors;
    using Configuration.Mpc4g2;
    using Lantaria.Vm600.Mpc4g2.Configuration;
    using Lantaria.Vm600.Mpc4g2.Configuration.BearingAbsoluteVibration;

    public class StandardBearingAbsoluteVibrationChannelFactory : StandardSingleChannelAndProcessingFactory
    {
        private readonly SensorFamily _sensorFamily;

        public override ProcessingBlockDescriptor Descriptor { get; }

        public StandardBearingAbsoluteVibrationChannelFactory(SensorFamily sensorFamily)
        {
            if (!SensorFamilies.Accelerometers.Equals(sensorFamily) && !SensorFamilies.VelocitySensors.Equals(sensorFamily))
            {
                throw new NotSupportedException(StringResources.StandardChannelFactory_SensorFamilyNotSupported);
            }
            _sensorFamily = sensorFamily;
            Descriptor = Mpc4g2BearingAbsoluteVibrationProcessingBlock.DescriptorsBySensorFamily[sensorFamily];
        }

        protected override Mpc4g2ProcessingBlock BuildProcessing()
        {
            return new Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock(_sensorFamily);
        }
    }
}

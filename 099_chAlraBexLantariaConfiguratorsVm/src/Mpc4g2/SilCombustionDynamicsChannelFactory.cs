/*
 * Builds a single SIL combustion dynamics channel for an accelerometer or pressure sensor, and
 * passes the validated sensor family on to the processing block it creates.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    using System;
    using Lantaria.Common.Configuration.Hardware.Descriptor;
    using Lantaria.Common.Configuration.Sensors;
    using Configuration.Mpc4g2;
    using Lantaria.Vm600.Mpc4g2.Configuration;

    public class SilCombustionDynamicsChannelFactory : SilSingleChannelAndProcessingFactory
    {
        private readonly SensorFamily _sensorFamily;

        public override ProcessingBlockDescriptor Descriptor { get; }

        public SilCombustionDynamicsChannelFactory(SensorFamily sensorFamily)
        {
            // Any family other than these two throws, so _sensorFamily only ever holds one of
            // them.
            if (!SensorFamilies.Accelerometers.Equals(sensorFamily) && !SensorFamilies.PressureSensors.Equals(sensorFamily))
            {
                throw new NotSupportedException("Given sensor not supported.");
            }
            _sensorFamily = sensorFamily;
            // Both accepted families share one descriptor; only the built block receives the
            // family.
            Descriptor = Mpc4g2CombustionDynamicsProcessingBlock.Descriptor;
        }

        protected override Mpc4g2ProcessingBlock BuildProcessing()
        {
            return new Mpc4g2SilCombustionDynamicsProcessingBlock(_sensorFamily);
        }
    }
}

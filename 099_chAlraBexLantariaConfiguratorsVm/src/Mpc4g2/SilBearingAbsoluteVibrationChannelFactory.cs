/*
 * Builds a single SIL bearing absolute vibration channel for an accelerometer or velocity sensor,
 * and remembers the validated sensor family so the processing block it builds matches the
 * descriptor picked at construction.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    using System;
    using Lantaria.Common.Configuration.Hardware.Descriptor;
    using Lantaria.Common.Configuration.Sensors;
    using Configuration.Mpc4g2;
    using Lantaria.Vm600.Mpc4g2.Configuration;

    public class SilBearingAbsoluteVibrationChannelFactory : SilSingleChannelAndProcessingFactory
    {
        private readonly SensorFamily _sensorFamily;

        public override ProcessingBlockDescriptor Descriptor { get; }

        public SilBearingAbsoluteVibrationChannelFactory(SensorFamily sensorFamily)
        {
            // Only these two families pass; any other family throws before a field or the
            // descriptor is set.
            if (!SensorFamilies.Accelerometers.Equals(sensorFamily) && !SensorFamilies.VelocitySensors.Equals(sensorFamily))
            {
                throw new NotSupportedException("Given sensor not supported.");
            }
            _sensorFamily = sensorFamily;
            Descriptor = Mpc4g2BearingAbsoluteVibrationProcessingBlock.DescriptorsBySensorFamily[sensorFamily];
        }

        protected override Mpc4g2ProcessingBlock BuildProcessing()
        {
            // The block is built from the family that was validated in the constructor.
            return new Mpc4g2SilBearingAbsoluteVibrationProcessingBlock(_sensorFamily);
        }
    }
}

/*
 * Stores one sensor family's default linear signal converter settings for a generic transducer
 * sensor chain and hands them out as a new parameter object on request. The constructor fixes the
 * family id and the four defaults. IsApplicable tests a family id against the stored one, which is
 * how the factory manager chooses this factory. The create method assigns the stored values to a
 * new LinearSignalConverterInputParameters on each call.
 */
using System;
using ch.AlraBex.Lantaria.Common.Sensors;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors
{
    public class SensorComponentSignalConverterParametersFactory
    {
        public SensorComponentSignalConverterParametersFactory(
            Guid compatibleSensorFamilyId,
            Sensitivity genericTransducerSensorChainDefaultSensitivity,
            PhysicalValueRange genericTransducerSensorChainDefaultOutputRange,
            PhysicalValue genericTransducerSensorChainDefaultOutputOffset,
            PhysicalValue genericTransducerSensorChainDefaultInputOffset)
        {
            CompatibleSensorFamilyId = compatibleSensorFamilyId;
            GenericTransducerSensorChainDefaultSensitivity = genericTransducerSensorChainDefaultSensitivity;
            GenericTransducerSensorChainDefaultOutputRange = genericTransducerSensorChainDefaultOutputRange;
            GenericTransducerSensorChainDefaultOutputOffset = genericTransducerSensorChainDefaultOutputOffset;
            GenericTransducerSensorChainDefaultInputOffset = genericTransducerSensorChainDefaultInputOffset;
        }

        /// <summary>
        /// Guid value equality, so each factory answers for exactly one family id and returns false
        /// for every other id.
        /// </summary>
        public bool IsApplicable(Guid sensorFamilyId) => CompatibleSensorFamilyId.Equals(sensorFamilyId);

        public LinearSignalConverterInputParameters CreateGenericTransducerSensorChainDefaultParameters()
        {
            // A new object is built on every call, so replacing a property on the returned object
            // leaves this factory's defaults unchanged.
            return new LinearSignalConverterInputParameters
            {
                Sensitivity = GenericTransducerSensorChainDefaultSensitivity,
                OutputRange = GenericTransducerSensorChainDefaultOutputRange,
                OutputOffsetValue = GenericTransducerSensorChainDefaultOutputOffset,
                InputOffsetValue = GenericTransducerSensorChainDefaultInputOffset
            };
        }

        /// <summary>
        /// All five properties are get-only and are set only in the constructor, so they cannot be
        /// reassigned after construction.
        /// </summary>
        public Guid CompatibleSensorFamilyId { get; }
        public PhysicalValueRange GenericTransducerSensorChainDefaultOutputRange { get; }
        public PhysicalValue GenericTransducerSensorChainDefaultOutputOffset { get; }
        public PhysicalValue GenericTransducerSensorChainDefaultInputOffset { get; }
        public Sensitivity GenericTransducerSensorChainDefaultSensitivity { get; }
    }
}

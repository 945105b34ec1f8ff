/*
 * Defines the bearing absolute vibration processing block for the standard Mpc4g2 device. The
 * block keeps a protection section and a monitoring section in the inherited keyed value store
 * through GetValue and SetValue. A block built from a sensor family gets a protection section
 * whose rectifier depends on that family. A block built from an id starts with no sections and is
 * filled through the setter lambdas of its persistence definition. SetProtectionSection accepts
 * only this block's own protection section type, and IsInvolvedInDevice answers true only when the
 * standard Mpc4g2 device type is among the devices asked about.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.BearingAbsoluteVibration
{
    [LocalizedDisplayName(typeof(ProcessingBlocks), "BearingAbsoluteVibration_Name")]
    public class Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock : Mpc4g2BearingAbsoluteVibrationProcessingBlock
    {
        /// <summary>
        /// Persisted layout of the block. It lists the two section properties, each read and
        /// written through a getter and setter lambda, then a factory that builds an instance from
        /// an id, then the base block's definition so inherited properties are handled too. The
        /// Protection setter lambda can reach the private setter because it is declared inside the
        /// class.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock>
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock>(
            nameof(Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock),
                new IPropertyDefinition<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock>[]
                {
                    new ObjectDefinition<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock, Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection>(
                        nameof(Protection), processingBlock => processingBlock.Protection,
                        (processingBlock, protection) => processingBlock.Protection = protection, true),
                    new ObjectDefinition<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock, Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSection>(
                        nameof(Monitoring), processingBlock => processingBlock.Monitoring,
                        (processingBlock, monitoring) => processingBlock.Monitoring = monitoring, true)
                },
                id => new Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock(id), Mpc4g2BearingAbsoluteVibrationProcessingBlock.PersistanceDefinition
        );

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection Protection
        {
            // Getter and setter share the key nameof(Protection), the same string the persistence
            // definition uses, so renaming the property changes the stored key.
            get => GetValue<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection>(nameof(Protection));
            private set => SetValue(value, nameof(Protection));
        }

        public Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSection Monitoring
        {
            get => GetValue<Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockMonitoringSection>(nameof(Monitoring));
            set => SetValue(value, nameof(Monitoring));
        }

        public Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock(SensorFamily sensorFamily) : base(sensorFamily)
        {
            // Accelerometers get the band RMS rectifier; every other family, including one that
            // matches none of the known families, gets the band scaled peak rectifier.
            var rectifier = SensorFamilies.Accelerometers.Equals(sensorFamily) ?
                SystemRectifierProvider.FrequencyDomain.BandRms.Rms : SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak;

            Protection = new Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection(rectifier);
        }

        /// <summary>
        /// This is the constructor the persistence factory calls, so it creates no sections of its
        /// own.
        /// </summary>
        public Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock(Guid id) : base(id)
        {
        }

        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // The as cast gives null both for a null argument and for a section of another type,
            // such as a combustion dynamics protection section, so both cases throw below.
            var standardProtectionSection = protectionSection as Mpc4g2StandardBearingAbsoluteVibrationProcessingBlockProtectionSection;

            if (standardProtectionSection == null)
            {
                throw new ArgumentException("Invalid type");
            }

            Protection = standardProtectionSection;
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // The params array is copied into a list and searched with Contains, so an empty array
            // gives false, duplicates change nothing, and a null array makes the List constructor
            // throw ArgumentNullException.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
    }

}

/*
 * Defines the combustion dynamics processing block for the standard Mpc4g2 device. The block
 * stores its protection and monitoring sections under their property names in the inherited value
 * store. Creating it from a sensor family passes the family to the base and attaches a fresh
 * protection section that takes no arguments, so unlike the bearing block no rectifier choice
 * happens here. Loading from an id goes through the persistence definition, whose setter lambdas
 * restore both sections. Replacing the protection section and checking device involvement follow
 * the same strict type and device rules as the other standard blocks.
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

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.CombustionDynamics
{
    [LocalizedDisplayName(typeof(ProcessingBlocks), "CombustionDynamics_Name")]
    public class Mpc4g2StandardCombustionDynamicsProcessingBlock : Mpc4g2CombustionDynamicsProcessingBlock
    {
        /// <summary>
        /// Lists Protection and Monitoring as persisted object properties. It adds a factory from
        /// id and chains to the base combustion dynamics definition so inherited properties are
        /// persisted as well.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardCombustionDynamicsProcessingBlock>
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardCombustionDynamicsProcessingBlock>(
            nameof(Mpc4g2StandardCombustionDynamicsProcessingBlock),
                new IPropertyDefinition<Mpc4g2StandardCombustionDynamicsProcessingBlock>[]
                {
                    new ObjectDefinition<Mpc4g2StandardCombustionDynamicsProcessingBlock, Mpc4g2StandardCombustionDynamicsProcessingBlockProtectionSection>(
                        nameof(Protection), processingBlock => processingBlock.Protection,
                        (processingBlock, protection) => processingBlock.Protection = protection, true),
                    new ObjectDefinition<Mpc4g2StandardCombustionDynamicsProcessingBlock, Mpc4g2StandardCombustionDynamicsProcessingBlockMonitoringSection>(
                        nameof(Monitoring), processingBlock => processingBlock.Monitoring,
                        (processingBlock, monitoring) => processingBlock.Monitoring = monitoring, true)
                },
                id => new Mpc4g2StandardCombustionDynamicsProcessingBlock(id), Mpc4g2CombustionDynamicsProcessingBlock.PersistanceDefinition
        );

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public Mpc4g2StandardCombustionDynamicsProcessingBlockProtectionSection Protection
        {
            // The key nameof(Protection) ties the getter, the setter and the persisted property
            // name to the same string.
            get => GetValue<Mpc4g2StandardCombustionDynamicsProcessingBlockProtectionSection>(nameof(Protection));
            private set => SetValue(value, nameof(Protection));
        }

        public Mpc4g2StandardCombustionDynamicsProcessingBlockMonitoringSection Monitoring
        {
            get => GetValue<Mpc4g2StandardCombustionDynamicsProcessingBlockMonitoringSection>(nameof(Monitoring));
            // Unlike Protection, this setter is public, so outside code can swap the monitoring
            // section directly.
            set => SetValue(value, nameof(Monitoring));
        }

        public Mpc4g2StandardCombustionDynamicsProcessingBlock(SensorFamily sensorFamily) : base(sensorFamily)
        {
            // The sensor family is used only by the base constructor; the protection section
            // itself is built the same way for every family.
            Protection = new Mpc4g2StandardCombustionDynamicsProcessingBlockProtectionSection();
        }

        /// <summary>
        /// This constructor is used by the persistence factory and leaves both sections for the
        /// definition's setters to supply.
        /// </summary>
        public Mpc4g2StandardCombustionDynamicsProcessingBlock(Guid id) : base(id)
        {
        }

        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // A null argument or any other protection section type yields null here and is
            // rejected with ArgumentException.
            var standardProtectionSection = protectionSection as Mpc4g2StandardCombustionDynamicsProcessingBlockProtectionSection;

            if (standardProtectionSection == null)
            {
                throw new ArgumentException("Invalid type");
            }

            Protection = standardProtectionSection;
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Copies the params array into a list and checks it for the standard Mpc4g2 device
            // type; an empty array returns false and a null array throws in the List constructor.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
    }

}

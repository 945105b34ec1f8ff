/*
 * Defines a SIL-device variant of the delta quasi-static temperature processing block and its
 * protection section. Each type registers a persisted element definition chained to its base
 * definition. The parameterless block constructor creates a new protection section. The Guid
 * constructor used by the persistence factory leaves Protection to be assigned through the
 * registered property or SetProtectionSection. Both types count as involved only when the SIL
 * device type is passed in. Unlike the pressure variant, the section is persisted under the
 * property name "SilProtectionData".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.DeltaQuasiStaticTemperatureProcessingBlock_Name))]
    public class Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlock : Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock
    {
        public Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlock()
        {
            // Only the parameterless path creates a section. Blocks built by the persistence
            // factory through the Guid constructor receive theirs from the "SilProtectionData"
            // property setter.
            Protection = new Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlockProtectionSection();
        }

        public Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlock(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Set in the static constructor and returned by ElementDefinition, so this SIL definition
        /// takes the place of the base one for these instances.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlock> PersistanceDefinition;
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Stored through the base GetValue/SetValue mechanism. The private setter limits
        /// replacement to SetProtectionSection and the persisted property's setter lambda.
        /// </summary>
        public Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlockProtectionSection Protection
        {
            get { return GetValue<Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlockProtectionSection>(); }
            private set { SetValue(value); }
        }

        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // A null argument and a section of any other type both cast to null and raise the
            // ArgumentException. In that case Protection keeps its previous value.
            var protection = protectionSection as Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlockProtectionSection;
            if (protection == null)
            {
                throw new ArgumentException(Strings.Exception_Message_InvalidProtectionSectionFormat);
            }
            Protection = protection;
        }

        public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
        {
            // True only when Mpc4g2SilDeviceType is among the given devices. For example, an empty
            // argument list gives false.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        static Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlock()
        {
            var name = "MPC4G2 SIL DeltaQuasiStaticTemperatureProcessingBlock";
            // The property is registered as "SilProtectionData", not "Protection", although it
            // maps onto the same Protection member. Renaming it changes the key this definition
            // uses for the section.
            var propertyDefinition = new IPropertyDefinition<Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlock>[]
            {
                new ObjectDefinition<Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlock, Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlockProtectionSection>("SilProtectionData", s => s.Protection, (s, v) => s.Protection = v, true),
            };
            // Chains to the base temperature block's definition, so this definition adds only the
            // SIL protection property.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlock>(name, propertyDefinition, id => new Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlock(id), Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock.PersistanceDefinition);
        }
    }

    /// <summary>
    /// The protection section for the SIL temperature block. It keeps the base section's data and
    /// only restricts device involvement to the SIL device.
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
    public class Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlockProtectionSection : Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection
    {
        public Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlockProtectionSection()
        {
        }

        public Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Hides the base section's static definition. ElementDefinition below is overridden to
        /// return this one.
        /// </summary>
        public new static readonly PersistedElementDefinition<Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlockProtectionSection> PersistanceDefinition;
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
        {
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }


        static Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlockProtectionSection()
        {
            var name = "MPC4G2 SIL DeltaQuasiStaticTemperatureProcessingBlockProtectionData";
            // No properties of its own, so the persisted content comes entirely from the chained
            // base section definition.
            var propertyDefinition = new IPropertyDefinition<Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlockProtectionSection>[] { };

            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlockProtectionSection>(name, propertyDefinition, id => new Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlockProtectionSection(id), Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection.PersistanceDefinition);
        }

    }
}

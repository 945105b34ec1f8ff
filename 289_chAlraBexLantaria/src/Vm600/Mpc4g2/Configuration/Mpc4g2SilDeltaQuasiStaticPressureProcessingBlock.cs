/*
 * Defines a SIL-device variant of the delta quasi-static pressure processing block and its
 * protection section. Each type builds its own persisted element definition in a static
 * constructor and chains it to the matching base-class definition. The parameterless block
 * constructor creates a fresh SIL protection section. The Guid constructor, which the persistence
 * factory calls, leaves Protection unset until the registered "Protection" property or
 * SetProtectionSection assigns it. Both types report involvement only when the SIL device type
 * from GlobalProvider is among the devices passed in.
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
    [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.DeltaQuasiStaticPressureProcessingBlock_Name))]
    public class Mpc4g2SilDeltaQuasiStaticPressureProcessingBlock : Mpc4g2DeltaQuasiStaticPressureProcessingBlock
    {
        public Mpc4g2SilDeltaQuasiStaticPressureProcessingBlock()
        {
            // Only this path creates a section. The Guid constructor used by the persistence
            // factory does not, so a loaded block gets its section through the property setter
            // registered below.
            Protection = new Mpc4g2SilDeltaQuasiStaticPressureProcessingBlockProtectionSection();
        }

        public Mpc4g2SilDeltaQuasiStaticPressureProcessingBlock(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Assigned once in the static constructor. ElementDefinition returns it, so instances
        /// describe themselves with this SIL definition instead of the base one.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilDeltaQuasiStaticPressureProcessingBlock> PersistanceDefinition;
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Backed by the base GetValue/SetValue store. With the private setter, outside code can
        /// replace it only through SetProtectionSection or the setter lambda in the property
        /// definition.
        /// </summary>
        public Mpc4g2SilDeltaQuasiStaticPressureProcessingBlockProtectionSection Protection
        {
            get { return GetValue<Mpc4g2SilDeltaQuasiStaticPressureProcessingBlockProtectionSection>(); }
            private set { SetValue(value); }
        }

        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // The as-cast yields null both for a null argument and for any other section type,
            // such as a non-SIL section. Either case ends in the ArgumentException, and the
            // current section is left unchanged.
            var protection = protectionSection as Mpc4g2SilDeltaQuasiStaticPressureProcessingBlockProtectionSection;
            if (protection == null)
            {
                throw new ArgumentException(Strings.Exception_Message_InvalidProtectionSectionFormat);
            }
            Protection = protection;
        }

        public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
        {
            // The params array is copied into a list only to use Contains. A call with no devices
            // returns false, and a call with (Mpc4g2SilDeviceType, X) returns true.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        static Mpc4g2SilDeltaQuasiStaticPressureProcessingBlock()
        {
            var name = "MPC4G2 SIL DeltaQuasiStaticPressureProcessingBlock";
            // The block registers one object property, "Protection", wired to the property's
            // getter and setter so persistence can read and restore the section.
            var propertyDefinition = new IPropertyDefinition<Mpc4g2SilDeltaQuasiStaticPressureProcessingBlock>[]
            {
                new ObjectDefinition<Mpc4g2SilDeltaQuasiStaticPressureProcessingBlock, Mpc4g2SilDeltaQuasiStaticPressureProcessingBlockProtectionSection>("Protection", s => s.Protection, (s, v) => s.Protection = v, true),
            };
            
            // The last argument is the base block's definition, so the properties defined there
            // are chained under this SIL definition. The factory lambda is the Guid constructor,
            // which leaves Protection to the property above.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDeltaQuasiStaticPressureProcessingBlock>(name, propertyDefinition, id => new Mpc4g2SilDeltaQuasiStaticPressureProcessingBlock(id), Mpc4g2DeltaQuasiStaticPressureProcessingBlock.PersistanceDefinition);
        }
    }

    /// <summary>
    /// The protection section paired with the block above. It adds no persisted properties of its
    /// own and only narrows device involvement to the SIL device.
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
    public class Mpc4g2SilDeltaQuasiStaticPressureProcessingBlockProtectionSection : Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection
    {
        public Mpc4g2SilDeltaQuasiStaticPressureProcessingBlockProtectionSection()
        {
        }

        public Mpc4g2SilDeltaQuasiStaticPressureProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// The new modifier hides the base class's static definition. The ElementDefinition
        /// override makes instances report this one.
        /// </summary>
        public new static readonly PersistedElementDefinition<Mpc4g2SilDeltaQuasiStaticPressureProcessingBlockProtectionSection> PersistanceDefinition;
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Same rule as the block: true only if the SIL device type is among the arguments, and
            // false for an empty call.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }


        static Mpc4g2SilDeltaQuasiStaticPressureProcessingBlockProtectionSection()
        {
            var name = "MPC4G2 SIL DeltaQuasiStaticPressureProcessingBlockProtectionData";
            // The empty array means this section persists nothing beyond what the chained base
            // definition supplies.
            var propertyDefinition = new IPropertyDefinition<Mpc4g2SilDeltaQuasiStaticPressureProcessingBlockProtectionSection>[] { };

            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDeltaQuasiStaticPressureProcessingBlockProtectionSection>(name, propertyDefinition, id => new Mpc4g2SilDeltaQuasiStaticPressureProcessingBlockProtectionSection(id), Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection.PersistanceDefinition);
        }
    }
}

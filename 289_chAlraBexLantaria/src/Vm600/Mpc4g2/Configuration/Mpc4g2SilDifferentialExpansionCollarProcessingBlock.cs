/*
 * Defines a SIL-device variant of the differential expansion collar processing block and its
 * protection section. Both register persisted definitions with empty property lists chained to
 * their base definitions, so they persist only what the bases define. The block declares no
 * Protection member; its parameterless constructor assigns a new SIL section to the one it
 * inherits. Both types report involvement only for the SIL device type.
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
    [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.DifferentialExpansionCollarProcessingBlock_Name))]
    public class Mpc4g2SilDifferentialExpansionCollarProcessingBlock : Mpc4g2DifferentialExpansionCollarProcessingBlock
    {
        public Mpc4g2SilDifferentialExpansionCollarProcessingBlock()
        {
            // This class declares no Protection member, so the assignment goes to the inherited
            // one. The Guid constructor below does not create a section.
            Protection = new Mpc4g2SilDifferentialExpansionCollarProcessingBlockProtectionSection();
        }

        public Mpc4g2SilDifferentialExpansionCollarProcessingBlock(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Built in the static constructor. ElementDefinition returns it instead of the base collar
        /// definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilDifferentialExpansionCollarProcessingBlock> PersistanceDefinition;
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Returns true only when the SIL device type is in the argument list. An empty call
            // returns false.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }


        static Mpc4g2SilDifferentialExpansionCollarProcessingBlock()
        {
            var name = "MPC4G2 SIL DifferentialExpansionCollarProcessingBlock";
            // Empty, so the SIL block persists no extra properties. Whatever holds the inherited
            // Protection section must come from the chained base definition.
            var propertyDefinition = new IPropertyDefinition<Mpc4g2SilDifferentialExpansionCollarProcessingBlock>[] { };
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDifferentialExpansionCollarProcessingBlock>(name, propertyDefinition, id => new Mpc4g2SilDifferentialExpansionCollarProcessingBlock(id), Mpc4g2DifferentialExpansionCollarProcessingBlock.PersistanceDefinition);
        }

    }

    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
    public class Mpc4g2SilDifferentialExpansionCollarProcessingBlockProtectionSection : Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection
    {
        public Mpc4g2SilDifferentialExpansionCollarProcessingBlockProtectionSection()
        {
        }

        /// <summary>
        /// This constructor is private, yet the factory lambda in the static constructor can still
        /// call it because it is inside the class. Outside code can only use the parameterless
        /// constructor.
        /// </summary>
        private Mpc4g2SilDifferentialExpansionCollarProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Hides the base section's static definition so ElementDefinition can return the SIL one.
        /// </summary>
        public new static readonly PersistedElementDefinition<Mpc4g2SilDifferentialExpansionCollarProcessingBlockProtectionSection> PersistanceDefinition;
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Same SIL-only involvement rule as the block above.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }


        static Mpc4g2SilDifferentialExpansionCollarProcessingBlockProtectionSection()
        {
            var name = "MPC4G2 SIL DifferentialExpansionCollarProcessingBlockProtectionData";
            var propertyDefinition = new IPropertyDefinition<Mpc4g2SilDifferentialExpansionCollarProcessingBlockProtectionSection>[] { };

            // The factory lambda relies on the private Guid constructor. Changing that
            // constructor's signature breaks the definition built here.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDifferentialExpansionCollarProcessingBlockProtectionSection>(name, propertyDefinition, id => new Mpc4g2SilDifferentialExpansionCollarProcessingBlockProtectionSection(id), Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection.PersistanceDefinition);
        }
    }
}

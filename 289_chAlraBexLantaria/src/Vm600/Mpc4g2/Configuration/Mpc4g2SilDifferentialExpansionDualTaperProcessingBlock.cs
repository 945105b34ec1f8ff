/*
 * Defines a SIL-device variant of the dual-taper differential expansion processing block and its
 * protection section. The block is created from a dual channel and immediately creates its
 * protection section, passing itself in, so the section holds a reference to its owning block. The
 * Guid constructors serve the persistence factories and do not create a section. Each type
 * registers a persisted definition with no properties of its own, chained to its base definition,
 * and reports involvement only for the SIL device type.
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
    [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.DifferentialExpansionDualTaperProcessingBlock_Name))]
    public class Mpc4g2SilDifferentialExpansionDualTaperProcessingBlock : Mpc4g2DifferentialExpansionDualTaperProcessingBlock
    {
        /// <summary>
        /// The dual channel is handed to the base constructor before Protection is assigned.
        /// </summary>
        public Mpc4g2SilDifferentialExpansionDualTaperProcessingBlock(Mpc4g2DualChannel dualChannel) : base(dualChannel)
        {
            // Passing this gives the section its owning SIL block. The section constructor accepts
            // only the SIL block type.
            Protection = new Mpc4g2SilDifferentialExpansionDualTaperProcessingBlockProtectionSection(this);
        }

        public Mpc4g2SilDifferentialExpansionDualTaperProcessingBlock(Guid id) : base(id)
        {
        }

        public static readonly PersistedElementDefinition<Mpc4g2SilDifferentialExpansionDualTaperProcessingBlock> PersistanceDefinition;
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Backed by the base GetValue/SetValue store. The setter is protected, so subclasses may
        /// replace it but outside code cannot.
        /// </summary>
        public Mpc4g2SilDifferentialExpansionDualTaperProcessingBlockProtectionSection Protection
        {
            get { return GetValue<Mpc4g2SilDifferentialExpansionDualTaperProcessingBlockProtectionSection>(); }

            protected set { SetValue(value); }
        }

        public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
        {
            // True only if Mpc4g2SilDeviceType appears among the arguments. A call with no devices
            // gives false.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }


        static Mpc4g2SilDifferentialExpansionDualTaperProcessingBlock()
        {
            var name = "MPC4G2 SIL DifferentialExpansionDualTaperProcessingBlock";
            // Empty, so the block persists nothing beyond the chained base definition.
            var propertyDefinition = new IPropertyDefinition<Mpc4g2SilDifferentialExpansionDualTaperProcessingBlock>[] { };
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDifferentialExpansionDualTaperProcessingBlock>(name, propertyDefinition, id => new Mpc4g2SilDifferentialExpansionDualTaperProcessingBlock(id), Mpc4g2DifferentialExpansionDualTaperProcessingBlock.PersistanceDefinition);
        }
    }

    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
    public class Mpc4g2SilDifferentialExpansionDualTaperProcessingBlockProtectionSection : Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection
    {
        /// <summary>
        /// The owning block is forwarded to the base section constructor.
        /// </summary>
        public Mpc4g2SilDifferentialExpansionDualTaperProcessingBlockProtectionSection(Mpc4g2SilDifferentialExpansionDualTaperProcessingBlock processingBlock) : base(processingBlock)
        {
        }

        public Mpc4g2SilDifferentialExpansionDualTaperProcessingBlockProtectionSection(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Refers to the static field declared just below. Declaration order does not matter,
        /// because the static constructor assigns the field before any instance exists.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Hides the base section's static definition so this SIL definition is the one reported.
        /// </summary>
        public new static readonly PersistedElementDefinition<Mpc4g2SilDifferentialExpansionDualTaperProcessingBlockProtectionSection> PersistanceDefinition;

        public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
        {
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }


        static Mpc4g2SilDifferentialExpansionDualTaperProcessingBlockProtectionSection()
        {
            // This name is the one registered for the section's persisted definition, so editing
            // it changes that identifier.
            var name = "MPC4G2 SIL Differential Expansion DualTaper ProcessingBlock Protection Section";
            var propertyDefinition = new IPropertyDefinition<Mpc4g2SilDifferentialExpansionDualTaperProcessingBlockProtectionSection>[] { };
            // The factory lambda uses the Guid constructor, so sections rebuilt this way are
            // created without an owning block reference.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDifferentialExpansionDualTaperProcessingBlockProtectionSection>(name, propertyDefinition, id => new Mpc4g2SilDifferentialExpansionDualTaperProcessingBlockProtectionSection(id), Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection.PersistanceDefinition);
        }
    }
}

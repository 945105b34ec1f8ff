/*
 * Defines the Sil variant of the rotor expansion dual taper processing block and its protection
 * section. Building a block from a dual channel creates a protection section that receives the
 * block itself. The Guid constructors used by the persistence factories assign nothing here. Both
 * persistence definitions add no properties to their base definitions, and both types report
 * involvement only for the Sil device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionDualTaper
{
    [LocalizedDisplayName(typeof(ProcessingBlocks), "RotorExpansionDualTaperProcessingBlock_Name")]
    public class Mpc4g2SilRotorExpansionDualTaperProcessingBlock : Mpc4g2RotorExpansionDualTaperProcessingBlock
    {
        /// <summary>
        /// The property list is empty and Protection is not registered in it, so this definition
        /// adds only the type name and the Guid-based factory to the base definition.
        /// </summary>
        public new static readonly PersistedElementDefinition<Mpc4g2SilRotorExpansionDualTaperProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilRotorExpansionDualTaperProcessingBlock>("Mpc4g2SilRotorExpansionDualTaperProcessingBlock", new IPropertyDefinition<Mpc4g2SilRotorExpansionDualTaperProcessingBlock>[] { }, (id) => new Mpc4g2SilRotorExpansionDualTaperProcessingBlock(id), Mpc4g2RotorExpansionDualTaperProcessingBlock.PersistanceDefinition);
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        /// <summary>
        /// Gets the protection settings.
        /// </summary>
        /// <value>
        /// The protection settings.
        /// </value>
        public Mpc4g2SilRotorExpansionDualTaperProcessingBlockProtectionSection Protection { get => GetValue<Mpc4g2SilRotorExpansionDualTaperProcessingBlockProtectionSection>(nameof(Protection)); protected set => SetValue(value, nameof(Protection)); }

        /// <summary>
        /// The dual channel goes to the base constructor first, so the block is set up before its
        /// protection section is created with a reference back to it.
        /// </summary>
        public Mpc4g2SilRotorExpansionDualTaperProcessingBlock(Mpc4g2DualChannel dualChannel)
             : base(dualChannel)
        {
            Protection = new Mpc4g2SilRotorExpansionDualTaperProcessingBlockProtectionSection(this);
        }

        /// <summary>
        /// Called by the persistence factory; Protection stays unassigned in this constructor.
        /// </summary>
        public Mpc4g2SilRotorExpansionDualTaperProcessingBlock(Guid id)
             : base(id)
        {
        }

        /// <inheritdoc />
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Returns true only when the Sil device type is among the arguments. An empty call
            // gives false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

    }

    /// <summary>
    /// Labelled with the ProtectionSection key from the common Base localization package.
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
    public class Mpc4g2SilRotorExpansionDualTaperProcessingBlockProtectionSection : Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection
    {
        /// <summary>
        /// Like the block's definition, this one declares no properties and creates sections
        /// through the Guid constructor.
        /// </summary>
        public new static readonly PersistedElementDefinition<Mpc4g2SilRotorExpansionDualTaperProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilRotorExpansionDualTaperProcessingBlockProtectionSection>("Mpc4g2SilRotorExpansionDualTaperProcessingBlockProtectionSection", new IPropertyDefinition<Mpc4g2SilRotorExpansionDualTaperProcessingBlockProtectionSection>[] { }, (id) => new Mpc4g2SilRotorExpansionDualTaperProcessingBlockProtectionSection(id), Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection.PersistanceDefinition);
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Takes the Sil block type rather than the shared base type, so this constructor only
        /// pairs a Sil section with a Sil block.
        /// </summary>
        public Mpc4g2SilRotorExpansionDualTaperProcessingBlockProtectionSection(Mpc4g2SilRotorExpansionDualTaperProcessingBlock processingBlock)
            : base(processingBlock)
        {
        }

        public Mpc4g2SilRotorExpansionDualTaperProcessingBlockProtectionSection(Guid id)
             : base(id)
        {
        }

        /// <inheritdoc />
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Matches the block's device test, so a block and its section agree on membership.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

    }
}

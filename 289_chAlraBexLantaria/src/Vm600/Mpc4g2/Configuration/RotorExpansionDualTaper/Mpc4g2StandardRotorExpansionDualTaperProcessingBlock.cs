/*
 * Defines the Standard variant of the rotor expansion dual taper processing block and its
 * protection section. It mirrors the Sil pair but is keyed to the Standard device type. A block
 * built from a dual channel creates its own protection section and passes itself to it. A block or
 * section rebuilt from a Guid by the persistence factory receives no section in these
 * constructors. The persistence definitions add only a type name and a factory to their base
 * definitions.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionDualTaper
{
    [LocalizedDisplayName(typeof(ProcessingBlocks), "RotorExpansionDualTaperProcessingBlock_Name")]
    public class Mpc4g2StandardRotorExpansionDualTaperProcessingBlock : Mpc4g2RotorExpansionDualTaperProcessingBlock
    {
        /// <summary>
        /// The property list is empty, so Protection is not among the properties this definition
        /// registers. The Guid constructor is the factory.
        /// </summary>
        public new static readonly PersistedElementDefinition<Mpc4g2StandardRotorExpansionDualTaperProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardRotorExpansionDualTaperProcessingBlock>("Mpc4g2StandardRotorExpansionDualTaperProcessingBlock", new IPropertyDefinition<Mpc4g2StandardRotorExpansionDualTaperProcessingBlock>[] { }, (id) => new Mpc4g2StandardRotorExpansionDualTaperProcessingBlock(id), Mpc4g2RotorExpansionDualTaperProcessingBlock.PersistanceDefinition);
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        /// <summary>
        /// Gets the protection settings.
        /// </summary>
        /// <value>
        /// The protection settings.
        /// </value>
        public Mpc4g2StandardRotorExpansionDualTaperProcessingBlockProtectionSection Protection { get => GetValue<Mpc4g2StandardRotorExpansionDualTaperProcessingBlockProtectionSection>(nameof(Protection)); protected set => SetValue(value, nameof(Protection)); }

        /// <summary>
        /// The base constructor runs with the dual channel before Protection is created, so the
        /// section is handed an already initialised block.
        /// </summary>
        public Mpc4g2StandardRotorExpansionDualTaperProcessingBlock(Mpc4g2DualChannel dualChannel)
             : base(dualChannel)
        {
            Protection = new Mpc4g2StandardRotorExpansionDualTaperProcessingBlockProtectionSection(this);
        }

        /// <summary>
        /// The persistence path; no protection section is created here.
        /// </summary>
        public Mpc4g2StandardRotorExpansionDualTaperProcessingBlock(Guid id)
             : base(id)
        {
        }

        /// <inheritdoc />
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // True only if the Standard device type is passed. The test never matches the Sil
            // device type, so a Sil-only list gives false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }

    }

    /// <summary>
    /// Uses the same common Base localization key as the Sil protection section.
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
    public class Mpc4g2StandardRotorExpansionDualTaperProcessingBlockProtectionSection : Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection
    {
        /// <summary>
        /// Adds no properties; sections are rebuilt through the Guid constructor.
        /// </summary>
        public new static readonly PersistedElementDefinition<Mpc4g2StandardRotorExpansionDualTaperProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardRotorExpansionDualTaperProcessingBlockProtectionSection>("Mpc4g2StandardRotorExpansionDualTaperProcessingBlockProtectionSection", new IPropertyDefinition<Mpc4g2StandardRotorExpansionDualTaperProcessingBlockProtectionSection>[] { }, (id) => new Mpc4g2StandardRotorExpansionDualTaperProcessingBlockProtectionSection(id), Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection.PersistanceDefinition);
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Requires the Standard block type, so a Standard section is tied to a Standard block
        /// through this constructor.
        /// </summary>
        public Mpc4g2StandardRotorExpansionDualTaperProcessingBlockProtectionSection(Mpc4g2StandardRotorExpansionDualTaperProcessingBlock processingBlock)
            : base(processingBlock)
        {
        }

        public Mpc4g2StandardRotorExpansionDualTaperProcessingBlockProtectionSection(Guid id)
             : base(id)
        {
        }

        /// <inheritdoc />
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Same Standard device test as the owning block.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }

    }
}

/*
 * Defines the abstract rotor expansion variant of the dual-taper expansion block. It adds its own
 * persisted element name, a descriptor for the two-proximity-probe family, and a protection
 * section of the rotor-specific type. The static Descriptor feeds both ProcessingBlockDescriptor
 * and the Image value, and both constructors pass straight through to the base block.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract class Mpc4g2RotorExpansionDualTaperProcessingBlock : Mpc4g2ExpansionDualTaperProcessingBlock
    {
        /// <summary>
        /// Hides the base definition with new rather than overriding it, so code reading the static
        /// field through the base type still gets the base definition; ElementDefinition returns
        /// this one for instances.
        /// </summary>
        public new static readonly PersistedElementDefinition<Mpc4g2RotorExpansionDualTaperProcessingBlock> PersistanceDefinition =
            new global::ch.AlraBex.Lantaria.Persistance.Definitions.PersistedElementDefinition<Mpc4g2RotorExpansionDualTaperProcessingBlock>("rotor-expansion-dual-taper-processing-block", new IPropertyDefinition<Mpc4g2RotorExpansionDualTaperProcessingBlock>[0], Mpc4g2ExpansionDualTaperProcessingBlock.PersistanceDefinition,
                   null);

        public override IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

        public new static MultiChannelProcessingBlockDescriptor Descriptor = new global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor.MultiChannelProcessingBlockDescriptor(
            global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks.RotorExpansionDualTaperProcessingBlock_Name,
            global::ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor.ProcessingBlockFamilies.TwoProximityProbes,
                new Uri("Images/RotorExpansionDualTaperProcessingBlock.png", UriKind.Relative),
             Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2RotorExpansionDualTaperProcessingBlock);

        public override ProcessingBlockDescriptor ProcessingBlockDescriptor { get { return Descriptor; } }

        /// <summary>
        /// Hides the base Protection with a narrower type, reading the stored value under the name
        /// Protection; callers holding the base type get the base property instead.
        /// </summary>
        public new Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection Protection { get { return GetValue<Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection>(nameof(Protection)); } }

        /// <summary>
        /// Copied from the static Descriptor when each instance is built, so later assignments to
        /// the Descriptor field do not change the Image of instances that already exist.
        /// </summary>
        public override Uri Image { get; } = Descriptor.Image;

        protected Mpc4g2RotorExpansionDualTaperProcessingBlock(Mpc4g2DualChannel dualChannel) : base(dualChannel)
        {

        }

        protected Mpc4g2RotorExpansionDualTaperProcessingBlock(Guid id) : base(id)
        {

        }
    }
}

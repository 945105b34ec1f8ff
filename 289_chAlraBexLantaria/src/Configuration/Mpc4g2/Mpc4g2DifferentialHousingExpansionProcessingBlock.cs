/*
 * Defines an abstract dual quasi-static processing block for differential housing expansion
 * measured with two LVDT sensors. It reuses the dual quasi-static persistence definition and
 * describes itself with a multi-channel descriptor. Pasting a channel into it is allowed only when
 * that channel comes from a housing expansion block.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Persistance.Definitions;

// ReSharper disable once CheckNamespace - for backward compatibility
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract partial class Mpc4g2DifferentialHousingExpansionProcessingBlock : Mpc4g2DualQuasiStaticProcessingBlock
    {
        /// <summary>
        /// The new modifier hides the base class's static field of the same name; the base
        /// definition is still passed in as this definition's parent.
        /// </summary>
        public new static readonly PersistedElementDefinition<Mpc4g2DifferentialHousingExpansionProcessingBlock> PersistanceDefinition;

        /// <summary>
        /// Declared with the general descriptor type, but the static constructor assigns a
        /// multi-channel descriptor.
        /// </summary>
        public static ProcessingBlockDescriptor Descriptor;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

        public override Uri Image { get; } = Descriptor.Image;
        
        protected Mpc4g2DifferentialHousingExpansionProcessingBlock()
        {
        }

        protected Mpc4g2DifferentialHousingExpansionProcessingBlock(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Accepts a pasted channel only if its processing block is a
        /// Mpc4g2HousingExpansionProcessingBlock. A null channel or a null block makes the pattern
        /// match false, so the paste is refused.
        /// </summary>
        public override bool CanPasteChannel(ISlot destinationSlot, Mpc4g2SingleChannel channelToPaste)
        {
            return channelToPaste?.ProcessingBlock is Mpc4g2HousingExpansionProcessingBlock;
        }

        static Mpc4g2DifferentialHousingExpansionProcessingBlock()
        {
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DifferentialHousingExpansionProcessingBlock>(Mpc4g2DualQuasiStaticProcessingBlock.PersistanceDefinition);

            // The family is set to two LVDT sensors, with its own icon and node type.
            Descriptor = new MultiChannelProcessingBlockDescriptor(Localization.Packages.Vm600.ProcessingBlocks.DifferentialHousingExpansionProcessingBlock_Name, ProcessingBlockFamilies.TwoLvdtSensors,
                                                                   new Uri("icon://VmBlockLvdtLvdtPlain"), Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DifferentialHousingExpansionProcessingBlock);
        }
    }
}

/*
 * Defines an abstract multi-channel processing block for differential expansion on a single taper,
 * built on a dual channel. It reuses the single-taper base persistence and describes itself with
 * the two-proximity-probe family, its icon and node type. Its protection section is read from the
 * property store.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Persistance.Definitions;

// ReSharper disable once CheckNamespace - for backward compatibility
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract class Mpc4g2DifferentialExpansionSingleTaperProcessingBlock : Mpc4g2ExpansionSingleTaperProcessingBlock
    {
        public static readonly PersistedElementDefinition<Mpc4g2DifferentialExpansionSingleTaperProcessingBlock> PersistanceDefinition;

        /// <summary>
        /// Set in the static constructor. Unlike the pendulum block's descriptor, no signal
        /// coupling is passed to it.
        /// </summary>
        public static MultiChannelProcessingBlockDescriptor Descriptor;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

        /// <summary>
        /// Read from the property store on every access and typed to the differential single-taper
        /// section; it has no setter here.
        /// </summary>
        public Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection Protection => GetValue<Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection>();

        /// <summary>
        /// The image is copied from Descriptor once per instance at construction.
        /// </summary>
        public override Uri Image { get; } = Descriptor.Image;

        protected Mpc4g2DifferentialExpansionSingleTaperProcessingBlock(Mpc4g2DualChannel dualChannel)
            : base(dualChannel)
        {
        }

        protected Mpc4g2DifferentialExpansionSingleTaperProcessingBlock(Guid id)
            : base(id)
        {
        }

        static Mpc4g2DifferentialExpansionSingleTaperProcessingBlock()
        {
            // Adds no properties beyond the single-taper base definition.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DifferentialExpansionSingleTaperProcessingBlock>(Mpc4g2ExpansionSingleTaperProcessingBlock.PersistanceDefinition);

            Descriptor = new MultiChannelProcessingBlockDescriptor(
                Localization.Packages.Vm600.ProcessingBlocks.DifferentialExpansionSingleTaperProcessingBlock_Name, ProcessingBlockFamilies.TwoProximityProbes,
                new Uri("icon://VmBlockPlainE1I2Plain"), Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DifferentialExpansionSingleTaperProcessingBlock);
        }
    }
}

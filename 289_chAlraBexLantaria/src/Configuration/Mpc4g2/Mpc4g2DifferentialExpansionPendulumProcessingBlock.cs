/*
 * Defines an abstract single-channel processing block for differential expansion measured by a
 * pendulum arrangement. It adds no persisted properties of its own, reusing the pendulum base
 * definition. Its static descriptor supplies the name, proximity probe family, icon, direct
 * coupling and node type.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Persistance.Definitions;

// ReSharper disable once CheckNamespace - backward compatibility
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract class Mpc4g2DifferentialExpansionPendulumProcessingBlock : Mpc4g2ExpansionPendulumProcessingBlockBase
    {
        public static readonly PersistedElementDefinition<Mpc4g2DifferentialExpansionPendulumProcessingBlock> PersistanceDefinition;

        /// <summary>
        /// Assigned in the static constructor; every instance reads its Image and Coupling from it.
        /// </summary>
        public static SingleChannelProcessingBlockDescriptor Descriptor;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

        /// <summary>
        /// These initializers copy the descriptor's values once, when an instance is constructed,
        /// so a later reassignment of Descriptor does not change existing instances.
        /// </summary>
        public override Uri Image { get; } = Descriptor.Image;
        public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

        protected Mpc4g2DifferentialExpansionPendulumProcessingBlock()
        {
        }

        protected Mpc4g2DifferentialExpansionPendulumProcessingBlock(Guid id) : base(id)
        {
        }

        static Mpc4g2DifferentialExpansionPendulumProcessingBlock()
        {
            // No properties are added; only the base pendulum definition is wrapped under this
            // type.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DifferentialExpansionPendulumProcessingBlock>(Mpc4g2ExpansionPendulumProcessingBlockBase.PersistanceDefinition);

            Descriptor = new SingleChannelProcessingBlockDescriptor(
                Localization.Packages.Vm600.ProcessingBlocks.DifferentialExpansionPendulumProcessingBlock_Name, ProcessingBlockFamilies.ProximityProbe,
                new Uri("icon://VmBlockPlainE1I2Plain"), SignalCoupling.Direct, Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DifferentialExpansionPendulumProcessingBlock);
        }
    }
}

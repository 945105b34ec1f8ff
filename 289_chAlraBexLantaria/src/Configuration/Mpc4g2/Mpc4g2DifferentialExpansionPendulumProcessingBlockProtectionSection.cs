/*
 * Defines the abstract protection section for the differential expansion pendulum block. It only
 * supplies its own node type and a persistence definition that wraps the pendulum base section's
 * definition, so it stores exactly what the base stores.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;

// ReSharper disable once CheckNamespace - for backward compatibility
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract class Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection : Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase
    {
        /// <summary>
        /// Created in the static constructor from the base section's definition, without adding any
        /// properties.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection> PersistanceDefinition;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// This node type identifies the section as the differential pendulum variant while all
        /// behaviour comes from the base.
        /// </summary>
        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection;

        protected Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection()
        {
        }

        protected Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection(Guid id) : base(id)
        {
        }

        static Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection()
        {
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection>(Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase.PersistanceDefinition);
        }
    }
}

/*
 * Defines the abstract protection section for the differential single-taper block. It contributes
 * only its node type and a persistence definition wrapping the single-taper base section's
 * definition; the protection logic itself lives in the base class. One constructor ties the
 * section to its owning block, and another restores it by id.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;

// ReSharper disable once CheckNamespace - for backward compatibility
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract class Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection : Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection
    {
        public static readonly PersistedElementDefinition<Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection> PersistanceDefinition;
        
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection;

        /// <summary>
        /// Accepts only the differential single-taper block as owner and passes it on to the base
        /// constructor.
        /// </summary>
        protected Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection(Mpc4g2DifferentialExpansionSingleTaperProcessingBlock processingBlock)
            : base(processingBlock)
        {
        }

        protected Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }
        
        static Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection()
        {
            // Wraps the base definition without adding properties, so the persisted data matches
            // the single-taper section.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection>(Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection.PersistanceDefinition);
        }
    }
}

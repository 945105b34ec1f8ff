/*
 * Abstract base for VMax entities. It passes one localized default name to its base constructors,
 * narrows the processing block to a dual-bearing absolute block, and takes default display limits
 * from that block's protection. Its persistence definition has no factory because the class cannot
 * be instantiated, so concrete subclasses provide one and chain to it.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract class Mpc4g2VMaxStaticDataEntity : Mpc4g2PhysicalQuantityMaxStaticDataEntity
    {
        /// <summary>
        /// This hides the base property. Inside this class and its subclasses the name resolves to
        /// the typed block, which is null when the block is of another type.
        /// </summary>
        public Mpc4g2DualBearingAbsoluteProcessingBlock ProcessingBlock => base.ProcessingBlock as Mpc4g2DualBearingAbsoluteProcessingBlock;

        public static readonly PersistedElementDefinition<Mpc4g2VMaxStaticDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2VMaxStaticDataEntity>(
                EmbeddedStrings.GetString(30594),
                new IPropertyDefinition<Mpc4g2VMaxStaticDataEntity>[]
                {
                    // no specific properties at this time
                },
                Mpc4g2PhysicalQuantityMaxStaticDataEntity.PersistanceDefinition);

        /// <summary>
        /// MeasuredDataRectifier is virtual, so a subclass override (for example true-peak scaled
        /// peak-peak) changes the minimum computed here.
        /// </summary>
        public override PhysicalValue DefaultMinFullDisplayValue => ProcessingBlock.Protection.GetMinFullDisplayValue(this, MeasuredDataRectifier, convertToEngineeringUnit: false);

        public override PhysicalValue DefaultMaxFullDisplayValue => ProcessingBlock.Protection.GetMaxFullDisplayValue(this, convertToEngineeringUnit: false);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Both constructors pass the same localized default name, so every subclass starts with
        /// that name.
        /// </summary>
        protected Mpc4g2VMaxStaticDataEntity()
            : base(global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2.Mpc4g2VElteToEntity_DefaultName)
        {
        }

        protected Mpc4g2VMaxStaticDataEntity(Guid id)
            : base(id, global::ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2.Mpc4g2VElteToEntity_DefaultName)
        {
        }
    }
}

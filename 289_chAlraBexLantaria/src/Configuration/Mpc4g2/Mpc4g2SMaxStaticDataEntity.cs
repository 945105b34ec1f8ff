/*
 * Provides the abstract base shared by S-max data entities. It gives them a common localized
 * default name and narrows the processing block to the dual-shaft relative type. It derives the
 * default full-display range from that block's protection settings, using the rectifier chosen by
 * the concrete subclass.
 */
using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract class Mpc4g2SMaxStaticDataEntity : Mpc4g2PhysicalQuantityMaxStaticDataEntity
    {
        #region PersistanceDefinition

        /// <summary>
        /// Adds no properties and chains to the parent definition; it has no factory because the
        /// class is abstract and only concrete subclasses are instantiated.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SMaxStaticDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2SMaxStaticDataEntity>(EmbeddedStrings.GetString(28491), new IPropertyDefinition<Mpc4g2SMaxStaticDataEntity>[]
                {
                }, Mpc4g2PhysicalQuantityMaxStaticDataEntity.PersistanceDefinition);

        #endregion

        #region Constructors

        /// <summary>
        /// Both constructors pass the same localized default name up the hierarchy.
        /// </summary>
        protected Mpc4g2SMaxStaticDataEntity() : base(ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2.Mpc4g2SElteToEntity_DefaultName)
        {
        }

        protected Mpc4g2SMaxStaticDataEntity(Guid id) : base(id, ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2.Mpc4g2SElteToEntity_DefaultName)
        {
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The `as` cast yields null when the owning block is of another type or absent; both
        /// display defaults below dereference it directly, so they require a dual-shaft relative
        /// block.
        /// </summary>
        public new Mpc4g2DualShaftRelativeProcessingBlock ProcessingBlock => base.ProcessingBlock as Mpc4g2DualShaftRelativeProcessingBlock;

        #endregion
        
        #region Overriden properties

        /// <summary>
        /// Uses the subclass's MeasuredDataRectifier, so each concrete S-max entity can get a
        /// different lower limit.
        /// </summary>
        public override PhysicalValue DefaultMinFullDisplayValue => ProcessingBlock.Protection.GetMinFullDisplayValue(this, MeasuredDataRectifier);
        /// <summary>
        /// Unlike the minimum, the maximum does not depend on the rectifier; it passes a fixed
        /// false flag instead.
        /// </summary>
        public override PhysicalValue DefaultMaxFullDisplayValue => ProcessingBlock.Protection.GetMaxFullDisplayValue(this, false);
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion
    }
}

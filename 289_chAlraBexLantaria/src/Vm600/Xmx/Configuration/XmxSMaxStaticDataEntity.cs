/*
 * Abstract base for S-max static entities that adds a persisted, range-checked Averages count to
 * the physical-quantity max entity. Default display limits come from the monitoring of the owning
 * processing block when that block is a dual-shaft-relative block. Otherwise the limits are null.
 * Subclasses supply the rectifier that the minimum calculation uses.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.DualShaftRelative;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    public abstract class XmxSMaxStaticDataEntity : XmxPhysicalQuantityMaxStaticDataEntity
    {

        #region Properties
        /// <summary>
        /// Narrows the inherited block with 'as', so a block of any other type gives null here and
        /// both default display limits below become null as well.
        /// </summary>
        public XmxDualShaftRelativeProcessingBlock ProcessingBlock => base.ProcessingBlock as XmxDualShaftRelativeProcessingBlock;
        
        /// <summary>
        /// Only the minimum lookup receives the subclass's measured-data rectifier, which is the
        /// true-peak rectifier for the scalar subclass.
        /// </summary>
        public override PhysicalValue DefaultMinFullDisplayValue => ProcessingBlock?.Monitoring?.GetMinFullDisplayValue(this, MeasuredDataRectifier, false, true);
        public override PhysicalValue DefaultMaxFullDisplayValue => ProcessingBlock?.Monitoring?.GetMaxFullDisplayValue(this, false, true);
        #endregion

        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        
        #region Fields
        public const int MIN_AVERAGES = 1;
        public const int MAX_AVERAGES = 100;
        /// <summary>
        /// Declares only Averages and chains to the base definition, so all inherited persisted
        /// properties are stored alongside it.
        /// </summary>
        public static readonly PersistedElementDefinition<XmxSMaxStaticDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<XmxSMaxStaticDataEntity>(nameof(XmxSMaxStaticDataEntity), new ObjectDefinition<XmxSMaxStaticDataEntity, int>(nameof(Averages),
                parameters => parameters.Averages, (averaging, averages) => averaging.Averages = averages, true), XmxPhysicalQuantityMaxStaticDataEntity.PersistanceDefinition);
        #endregion
        [LocalizedDisplayName(typeof(Localization.Packages.Common.Measurements), nameof(Averages))]
        public int Averages
        {
            get => GetValue<int>(nameof(Averages));
            set => SetValue(value, nameof(Averages));
        }
        protected XmxSMaxStaticDataEntity() : base(Localization.Packages.Vm600.Xmx.XmxSElteToEntity_DefaultName)
        {
            // Only a newly created entity starts at 1. The Guid constructor leaves Averages to be
            // restored from persistence.
            Averages = MIN_AVERAGES;
        }
        protected XmxSMaxStaticDataEntity(Guid id) : base(id, Localization.Packages.Vm600.Xmx.XmxSElteToEntity_DefaultName) { }

        public override ValidationRuleSet GetValidationRules()
        {
            // Averages of 0 or 101 fall outside 1 to 100 and raise an activation error. The base
            // class rules are merged into the same set.
            return new ValidationRuleSet(GetType(), new List<IValidationRule>
            {
                new RangeValidationRule<XmxSMaxStaticDataEntity, int>(ValidationResultLevel.ActivationError,
                    n => n.Averages, MIN_AVERAGES, MAX_AVERAGES)
            }, base.GetValidationRules());
        }
        
    }
}

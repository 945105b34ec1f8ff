/*
 * Time-domain extraction that adds a time-integration step on top of its base class. It persists
 * an integration count and a chosen integrated quantity. The parent's physical quantity and the
 * count select a units group, and the displayed quantity falls back to that group's first entry
 * when the stored one does not belong to it. Default display limits are the parent's defaults,
 * scaled by an integration factor and re-expressed in the integrated quantity's units. Validation
 * requires a quantity and a count from SupportedIntegrationCount.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranIntegratedTimeDomainExtraction : DmsXtranTimeDomainExtractionBase
    {
        #region Static and constant fields

        /// <summary>
        /// Hides the base definition and chains it as parent, so the base properties persist
        /// alongside IntegrationCount and IntegratedPhysicalQuantity. Loading goes through the
        /// internal Guid constructor.
        /// </summary>
        public static readonly new PersistedElementDefinition<DmsXtranIntegratedTimeDomainExtraction> PersistanceDefinition = new PersistedElementDefinition<DmsXtranIntegratedTimeDomainExtraction>(@"DmsXtranIntegratedTimeDomainExtraction", new IPropertyDefinition<DmsXtranIntegratedTimeDomainExtraction>[] { new ObjectDefinition<DmsXtranIntegratedTimeDomainExtraction, Int32>(@"IntegrationCount", e => e.IntegrationCount, (e, integrationCount) => e.IntegrationCount = integrationCount, true), new ObjectDefinition<DmsXtranIntegratedTimeDomainExtraction, PhysicalQuantity>(@"IntegratedPhysicalQuantity", e => e.IntegratedPhysicalQuantity, (e, integratedPhysicalQuantity) => e.IntegratedPhysicalQuantity = integratedPhysicalQuantity, true)
       }, id => new DmsXtranIntegratedTimeDomainExtraction(id), DmsXtranTimeDomainExtractionBase.PersistanceDefinition);

        /// <summary>
        /// The only counts that ValidateNode accepts for IntegrationCount.
        /// </summary>
        public static readonly Int32[] SupportedIntegrationCount = new int[] { 0, 1, 2 };

        #endregion Static and constant fields

        #region Instance fields

        private PhysicalQuantity _integratedPhysicalQuantity;

        #endregion Instance fields

        public DmsXtranIntegratedTimeDomainExtraction()
        {
        }

        internal DmsXtranIntegratedTimeDomainExtraction(Guid id) : base(id)
        {
        }

        #region Private Properties

        /// <summary>
        /// Computed on every read. It is null when there is no suitable parent or the parent has no
        /// quantity, so a change to IntegrationCount or to the parent's quantity moves the group at
        /// once.
        /// </summary>
        private UnitsGroup IntegratedUnitsGroup => ExtractionParent?.PhysicalQuantity?.GetTimeIntegratedUnitGroup(this.IntegrationCount);

        #endregion Private Properties

        #region Public Properties

        public Int32 IntegrationCount { get; set; }

        public PhysicalQuantity IntegratedPhysicalQuantity
        {
            get
            {
                // A stored quantity is ignored when it is null or belongs to a group other than
                // the current one, for example after IntegrationCount changes. The group's first
                // quantity is returned instead, without writing it back.
                if (this._integratedPhysicalQuantity == null || !this._integratedPhysicalQuantity.UnitsGroup.Equals(this.IntegratedUnitsGroup))
                {
                    if (this.IntegratedUnitsGroup != null && this.IntegratedUnitsGroup.PhysicalQuantities.Count > 0)
                    {
                        return this.IntegratedUnitsGroup.PhysicalQuantities[0];
                    }
                }
                // Reached when the stored value matches the group or there is no usable group; the
                // result may be null.
                return this._integratedPhysicalQuantity;
            }
            set => this._integratedPhysicalQuantity = value;
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion Public Properties

        public IDmsXtranIntegratedTimeDomainExtractionParent ExtractionParent => this.GetExtractionParent<IDmsXtranIntegratedTimeDomainExtractionParent>();

        #region Public methods

        public override PhysicalQuantity GetPhysicalQuantity(Int32 outputNumber)
        {
            return this.ExtractionType.GetPhysicalQuantity(outputNumber, this.IntegratedPhysicalQuantity);
        }

        public override PhysicalValue GetDefaultMaxFullDisplayValue(Int32 outputNumber)
        {
            var phys = this.IntegratedPhysicalQuantity;
            var referenceMaxValue = this.ExtractionParent?.DefaultMaxFullDisplayValue;
            PhysicalValue newMaxValue = null;
            if (phys != null && referenceMaxValue != null)
            {
                // The parent's limit goes to its reference unit, is scaled by the integration
                // factor, is read as a value in the integrated quantity's reference unit and is
                // then converted to its default unit.
                newMaxValue = new PhysicalValue(referenceMaxValue.ConvertToReference().Value * this.DefaultFullDisplayValueIntegrationFactor, phys.ReferenceUnit, true).ConvertTo(phys.DefaultUnit);
            }
            // A null limit is still passed on, and the null-conditional skips rounding when the
            // mapping returns null.
            return this.ExtractionType.GetMaxFullDisplayValue(outputNumber, newMaxValue)?.RoundSignificantDigits() ;
        }

        public override PhysicalValue GetDefaultMinFullDisplayValue(Int32 outputNumber)
        {
            var phys = this.IntegratedPhysicalQuantity;
            var referenceMinValue = this.ExtractionParent?.DefaultMinFullDisplayValue;
            PhysicalValue newMinValue = null;
            if (phys != null && referenceMinValue != null)
            {
                newMinValue = new PhysicalValue(referenceMinValue.ConvertToReference().Value * this.DefaultFullDisplayValueIntegrationFactor, phys.ReferenceUnit, true).ConvertTo(phys.DefaultUnit);
            }
            return this.ExtractionType.GetMinFullDisplayValue(outputNumber, newMinValue)?.RoundSignificantDigits();
        }

        #endregion Public methods

        /// <summary>
        /// Depends only on IntegrationCount, so the max and min defaults scale by the same factor.
        /// </summary>
        private Single DefaultFullDisplayValueIntegrationFactor => global::Lantaria.Dms.IntegrationMath.GetIntegrationFactor(this.IntegrationCount);

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is DmsXtranIntegratedTimeDomainExtraction sourceExtraction)
            {
                this.IntegrationCount = sourceExtraction.IntegrationCount;
                // Copies the backing field, not the property, so a fallback quantity derived from
                // the source's parent is not frozen into the copy.
                this._integratedPhysicalQuantity = sourceExtraction._integratedPhysicalQuantity;
            }
        }

        protected override T GetExtractionParent<T>()
        {
            // Uses the direct parent only; a parent that does not implement T gives null, and the
            // properties that depend on it then give null.
            return this.Parent as T;
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // Validation reads through the getter, so a quantity that comes from the units-group
            // fallback satisfies the not-null rule.
            this.ValidateProperty(e => e.IntegratedPhysicalQuantity, ValidationResultLevel.ActivationError, @"#IDS_CFG_ELEMENT_DAM_XTRAN_INTEGRATED_PHYSICAL_QUANTITY", Singleton<NotNullValidator<DmsXtranIntegratedTimeDomainExtraction, PhysicalQuantity>>.Instance, results);
            this.ValidateProperty(e => e.IntegrationCount, ValidationResultLevel.ActivationError, @"#IDS_CFG_ELEMENT_DAM_XTRAN_INTEGRATED_PHYSICAL_QUANTITY", new EnumerationValidator<DmsXtranIntegratedTimeDomainExtraction, Int32>(SupportedIntegrationCount), results);
        }
    }
}

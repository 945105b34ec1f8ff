/*
 * Abstract protection section for a dual channel that pairs an X and a Y quasi-static temperature
 * processing block and guards their difference through one temperature difference data entity.
 * That entity is exposed as the section's only static data entity and only child, and it is
 * mirrored into DataEntities whenever it is replaced. The X and Y blocks are found by walking from
 * the owning processing block to its dual channel's slots. Validation requires both blocks to be
 * present, on the same device and with the same physical quantity. The display range is the widest
 * possible X minus Y. The static constructor builds the persistence definition on top of the base
 * section's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;


namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract class Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection
        : Mpc4g2StaticDataEntityProtectionConfigurationSection
    {
        #region Static fields

        /// <summary>
        /// Assigned once in the static constructor; it chains to the base section's definition so
        /// that inherited properties are persisted along with the data entity.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection> PersistanceDefinition;

        #endregion

        #region Properties

        protected override ConfigurationNodeType NodeType
        {
            get { return Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override string Name
        {
            get { return Lantaria.Vm600.Properties.Resources.Protection; }
            // The setter is empty, so the name always comes from the localized resource and
            // assignments are dropped.
            set { }
        }

        public Mpc4g2TemperatureDifferenceDataEntity TemperatureDifferenceDataEntity
        {
            get { return GetValue<Mpc4g2TemperatureDifferenceDataEntity>(nameof(TemperatureDifferenceDataEntity)); }
            set { SetValue(value); }
        }

        /// <summary>
        /// A null at any step, or a channel that is not a Mpc4g2DualChannel, yields null; a
        /// non-null block of another type makes the direct cast throw.
        /// </summary>
        public Mpc4g2QuasiStaticTemperatureProcessingBlock XProcessingBlock =>
            (Mpc4g2QuasiStaticTemperatureProcessingBlock)((ProcessingBlock?.Channel as Mpc4g2DualChannel)?.XSingleChannelSlot?.Object?.ProcessingBlock);

        public Mpc4g2QuasiStaticTemperatureProcessingBlock YProcessingBlock => (Mpc4g2QuasiStaticTemperatureProcessingBlock)((ProcessingBlock?.Channel as Mpc4g2DualChannel)?.YSingleChannelSlot?.Object?.ProcessingBlock);

        /// <summary>
        /// Each get builds a new collection holding zero or one item, so changes to the returned
        /// collection never reach the section.
        /// </summary>
        public override LantariaObservableCollection<IDataEntity> StaticDataEntities
        {
            get
            {
                if (TemperatureDifferenceDataEntity == null)
                {
                    return new LantariaObservableCollection<IDataEntity>();
                }

                LantariaObservableCollection<IDataEntity> collection = new LantariaObservableCollection<IDataEntity>();
                collection.Add(TemperatureDifferenceDataEntity!);
                return collection;
            }
            set
            {
                // Only the first Mpc4g2TemperatureDifferenceDataEntity is kept; a null value or
                // one without a matching item sets the property to null.
                TemperatureDifferenceDataEntity = value?.OfType<Mpc4g2TemperatureDifferenceDataEntity>().FirstOrDefault();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Assigning through the property runs HandleAfterNewValueSet, so the new auto-named entity
        /// also lands in DataEntities; the Guid constructor leaves the property unset.
        /// </summary>
        protected Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection()
        {
            TemperatureDifferenceDataEntity = new Mpc4g2TemperatureDifferenceDataEntity
                { IsAutoNaming = true };
        }

        protected Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Only the X dimension has a default: the X block's quantity, or the Y block's when X is
        /// missing; any other dimension gets null.
        /// </summary>
        public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity)
        {
            return dimension == ScalarComponentDimension.X ?
                (XProcessingBlock != null ? XProcessingBlock.PhysicalQuantity :
                YProcessingBlock?.PhysicalQuantity) : null;
        }

        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            AddEntityToDictionary(entities, this.TemperatureDifferenceDataEntity);
        }

        public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
        {
        }

        public override ValidationRuleSet GetValidationRules()
        {
            ValidationRuleSet baseValidationRules = base.GetValidationRules();

            List<IValidationRule> rules = new List<IValidationRule>();

            // Both blocks must resolve before activation; a missing X or Y is reported here rather
            // than by the comparison rules.
            rules.Add(new IsNotNullValidationRule<Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection,
                Mpc4g2QuasiStaticTemperatureProcessingBlock>(ValidationResultLevel.ActivationError,
                d => d.XProcessingBlock));

            rules.Add(new IsNotNullValidationRule<Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection,
                Mpc4g2QuasiStaticTemperatureProcessingBlock>(ValidationResultLevel.ActivationError,
                d => d.YProcessingBlock));

            // The last predicate runs the comparison only when both blocks exist, so the selectors
            // never dereference a null block.
            rules.Add(new EqualsValidationRule<Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection, Guid>(ValidationResultLevel.ActivationError,
                s => s.XProcessingBlock.Device.Id, s => s.YProcessingBlock.Device.Id,
                _ => Base.ProcessingBlocksMustResideOnSameModuleValidation, s => s.XProcessingBlock != null && s.YProcessingBlock != null));

            // The difference is only meaningful in one physical quantity, so mismatched blocks
            // block activation.
            rules.Add(new EqualsValidationRule<Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection, PhysicalQuantity>(ValidationResultLevel.ActivationError,
                s => s.XProcessingBlock.PhysicalQuantity, s => s.YProcessingBlock.PhysicalQuantity,
                 _ => Base.ProcessingBlocksMustHaveSamePhysicalQuantityValidation,
                s => s.XProcessingBlock != null && s.YProcessingBlock != null));

            // Local rules are combined with the base section's rules instead of replacing them.
            return new ValidationRuleSet(GetType(), rules, baseValidationRules);
        }

        /// <summary>
        /// The largest difference is X's maximum minus Y's minimum, because the display range must
        /// cover the most extreme X minus Y. For example, X spanning 0 to 120 and Y spanning 20 to
        /// 100 in the same unit gives 120 - 20 = 100. The result is null when a value or unit is
        /// missing or the unit groups differ.
        /// </summary>
        public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true , bool convertToEngineeringUnit = true)
        {
            Mpc4g2ScalarDomainDataEntity? xDataEntity = XProcessingBlock?.Protection?.DataEntity;
            Mpc4g2ScalarDomainDataEntity? yDataEntity = YProcessingBlock?.Protection?.DataEntity;

            PhysicalValue? xMaxValue = xDataEntity?.MaxFullDisplayValue;
            PhysicalValue? yMaxValue = yDataEntity?.MaxFullDisplayValue;
            PhysicalValue? yMinValue = yDataEntity?.MinFullDisplayValue;

            if (xMaxValue?.Unit == null || yMaxValue?.Unit == null || yMinValue?.Unit == null
                || !xMaxValue.Unit.UnitsGroup.Equals(yMaxValue.Unit.UnitsGroup)
                || !xMaxValue.Unit.UnitsGroup.Equals(yMinValue.Unit.UnitsGroup))
            {
                return null;
            }

            var targetUnit = xMaxValue.Unit;
            // Y's minimum is converted into X's unit so that the subtraction happens in a single
            // unit; the result carries X's unit.
            return new PhysicalValue(xMaxValue.Value - yMinValue.ConvertValueTo(targetUnit),
                targetUnit, true);
        }

        /// <summary>
        /// The smallest difference is X's minimum minus Y's maximum. With the ranges above this
        /// gives 0 - 100 = -100, so the full display range is -100 to 100.
        /// </summary>
        public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
        {
            Mpc4g2ScalarDomainDataEntity xDataEntity = XProcessingBlock?.Protection?.DataEntity;
            Mpc4g2ScalarDomainDataEntity yDataEntity = YProcessingBlock?.Protection?.DataEntity;

            PhysicalValue? xMinValue = xDataEntity?.MinFullDisplayValue;
            PhysicalValue? yMinValue = yDataEntity?.MinFullDisplayValue;
            PhysicalValue? yMaxValue = yDataEntity?.MaxFullDisplayValue;

            // Same guard as the maximum: all three values need units from one units group,
            // otherwise null.
            if (xMinValue?.Unit == null || yMinValue?.Unit == null || yMaxValue?.Unit == null
                || !xMinValue.Unit.UnitsGroup.Equals(yMinValue.Unit.UnitsGroup)
                || !xMinValue.Unit.UnitsGroup.Equals(yMaxValue.Unit.UnitsGroup))
            {
                return null;
            }

            var targetUnit = xMinValue.Unit;
            return new PhysicalValue(xMinValue.Value - yMaxValue.ConvertValueTo(targetUnit),
                targetUnit, true);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// A null entity is skipped so that the child list never contains null.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {            
            if (TemperatureDifferenceDataEntity != null)
            {
                children.Add(TemperatureDifferenceDataEntity);
            }
        }

        /// <summary>
        /// Keeps DataEntities in step with the TemperatureDifferenceDataEntity property. A
        /// replacement removes the old entity and adds the new one, and setting null only removes.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // Base handling runs first so that its reaction to the change is complete before
            // DataEntities is adjusted.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(TemperatureDifferenceDataEntity))
            {
                if (previousValue is Mpc4g2TemperatureDifferenceDataEntity previous)
                {
                    DataEntities.RemoveItem(previous);
                }
                if (newValue is Mpc4g2TemperatureDifferenceDataEntity next)
                {
                    DataEntities.AddItem(next);
                }
            }
        }

        #endregion

        /// <summary>
        /// The object definition gives persistence a name, a getter and a setter for the data
        /// entity. The element definition registers that property under the class name and inherits
        /// the base section's definition.
        /// </summary>
        static Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection()
        {
            ObjectDefinition<Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection, Mpc4g2TemperatureDifferenceDataEntity>
                deltaQuasiStaticTemperatureDefinition = new ObjectDefinition<Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection, Mpc4g2TemperatureDifferenceDataEntity>(
                    nameof(TemperatureDifferenceDataEntity), section => section.TemperatureDifferenceDataEntity,
                    (section, dataEntity) => section.TemperatureDifferenceDataEntity = dataEntity, true);

            PersistedElementDefinition<Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection> definition =
                new PersistedElementDefinition<Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection>(
                    nameof(Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection),
                    new IPropertyDefinition<Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection>[] { deltaQuasiStaticTemperatureDefinition },
                    Mpc4g2StaticDataEntityProtectionConfigurationSection.PersistanceDefinition);

            PersistanceDefinition = definition;
        }
    }
}

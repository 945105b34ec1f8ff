/*
 * Holds the protection settings of a block that works on the difference between two quasi-static
 * pressure processing blocks, named X and Y, which it finds through the dual channel of its owning
 * processing block. It owns one Mpc4g2PressureDifferenceDataEntity. That entity is persisted
 * through PersistanceDefinition, exposed as the only static data entity and child node, and kept
 * in DataEntities by HandleAfterNewValueSet whenever the property changes. Validation requires
 * that both X and Y exist, sit on the same device and share one physical quantity. The
 * full-display range is derived from the X and Y protection ranges as input minus reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    public abstract class Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection : Mpc4g2StaticDataEntityProtectionConfigurationSection
    {
        /// <summary>
        /// Built once in the static constructor. It lists PressureDifferenceDataEntity as the only
        /// property of this class and chains to the base section's definition for inherited
        /// properties.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider
                                                             .Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override string Name
        {
            get => Vm600.Properties.Resources.Protection;
            // The setter discards the value, so Name always reads from the localized resource.
            set { }
        }

        public Mpc4g2PressureDifferenceDataEntity PressureDifferenceDataEntity
        {
            get => GetValue<Mpc4g2PressureDifferenceDataEntity>();
            set => SetValue(value);
        }

        /// <summary>
        /// Resolves to null when there is no processing block, when its channel is not an
        /// Mpc4g2DualChannel, or when the X slot or its object is empty. The final cast is a direct
        /// cast, so a non-null block of another type throws InvalidCastException instead of
        /// yielding null.
        /// </summary>
        public Mpc4g2QuasiStaticPressureProcessingBlock XProcessingBlock
        {
            get => (Mpc4g2QuasiStaticPressureProcessingBlock)(ProcessingBlock?.Channel as Mpc4g2DualChannel)
                   ?.XSingleChannelSlot?.Object?.ProcessingBlock;
        }

        public Mpc4g2QuasiStaticPressureProcessingBlock YProcessingBlock
        {
            get => (Mpc4g2QuasiStaticPressureProcessingBlock)(ProcessingBlock?.Channel as Mpc4g2DualChannel)
                   ?.YSingleChannelSlot?.Object?.ProcessingBlock;
        }

        public override LantariaObservableCollection<IDataEntity> StaticDataEntities
        {
            get => GetStaticDataEntities();
            // Only the first Mpc4g2PressureDifferenceDataEntity in the incoming collection is
            // kept. A null collection, or one without such an entity, sets the property to null.
            set => PressureDifferenceDataEntity = value?.OfType<Mpc4g2PressureDifferenceDataEntity>().FirstOrDefault();
        }

        static Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection()
        {
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection>(
                nameof(Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection),
                new IPropertyDefinition<Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection>[]
                {
                    new ObjectDefinition<Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection,
                        Mpc4g2PressureDifferenceDataEntity>(
                        nameof(PressureDifferenceDataEntity),
                        section => section.PressureDifferenceDataEntity,
                        (section, dataEntity) => section.PressureDifferenceDataEntity = dataEntity,
                        true)
                },
                Mpc4g2StaticDataEntityProtectionConfigurationSection.PersistanceDefinition,
                null);
        }

        protected Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection()
        {
            // Only the parameterless constructor creates a fresh auto-named entity. The Guid
            // constructor leaves the property unset, so it can be filled through the setter
            // registered in PersistanceDefinition.
            PressureDifferenceDataEntity = new Mpc4g2PressureDifferenceDataEntity {IsAutoNaming = true};
        }

        protected Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Only the X dimension has a default. It takes the quantity of the X block, falls back to
        /// Y's when X is missing, and gives null if both are missing. Every other dimension returns
        /// null, and dataEntity is not consulted.
        /// </summary>
        public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension,
            IMpc4g2StaticDataEntity dataEntity)
        {
            return dimension switch
            {
                ScalarComponentDimension.X => XProcessingBlock is not null
                                                  ? XProcessingBlock.PhysicalQuantity
                                                  : YProcessingBlock?.PhysicalQuantity,
                _ => null
            };
        }

        /// <summary>
        /// Only the pressure-difference entity is contributed to the dictionary.
        /// </summary>
        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            AddEntityToDictionary(entities, PressureDifferenceDataEntity);
        }

        /// <summary>
        /// Adds nothing to the list, whatever link is passed.
        /// </summary>
        public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
        {
        }

        /// <summary>
        /// The two equality rules dereference both blocks. Their last argument limits them to
        /// sections where X and Y are both non-null, and the two IsNotNull rules report the missing
        /// case instead. The rules are combined with those of the base section.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            List<IValidationRule> rules =
            [
                new IsNotNullValidationRule<Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection,
                    Mpc4g2QuasiStaticPressureProcessingBlock>(ValidationResultLevel.ActivationError,
                    p => p.XProcessingBlock),
                new IsNotNullValidationRule<Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection,
                    Mpc4g2QuasiStaticPressureProcessingBlock>(ValidationResultLevel.ActivationError,
                    p => p.YProcessingBlock),
                new
                    EqualsValidationRule<Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection, Guid>(
                        ValidationResultLevel.ActivationError,
                        p => p.XProcessingBlock.Device.Id,
                        p => p.YProcessingBlock.Device.Id,
                        _ => Base.ProcessingBlocksMustResideOnSameModuleValidation,
                        s => s.XProcessingBlock is not null && s.YProcessingBlock is not null),
                new EqualsValidationRule<
                    Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection, PhysicalQuantity>(
                    ValidationResultLevel.ActivationError,
                    p => p.XProcessingBlock.PhysicalQuantity,
                    p => p.YProcessingBlock.PhysicalQuantity,
                    _ => Base.ProcessingBlocksMustHaveSamePhysicalQuantityValidation,
                    s => s.XProcessingBlock is not null && s.YProcessingBlock is not null)
            ];

            return new ValidationRuleSet(GetType(), rules, base.GetValidationRules());
        }

        /// <summary>
        /// The maximum difference is input max minus reference min, expressed in the unit of the
        /// input max. For example, X max 10 bar and Y min -2 bar give 12 bar. The parameters are
        /// not used.
        /// </summary>
        public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true,
            bool convertToEngineeringUnit = true)
        {
            Mpc4g2ScalarDomainDataEntity inputDataEntity = XProcessingBlock?.Protection?.DataEntity;
            Mpc4g2ScalarDomainDataEntity referenceDataEntity = YProcessingBlock?.Protection?.DataEntity;
            PhysicalValue inputMaxFullDisplayValue = inputDataEntity?.MaxFullDisplayValue;
            PhysicalValue referenceMaxFullDisplayValue = referenceDataEntity?.MaxFullDisplayValue;
            PhysicalValue referenceMinFullDisplayValue = referenceDataEntity?.MinFullDisplayValue;

            // Returns null if either protection entity, any of the three values, or any unit is
            // missing, or if the units belong to different unit groups. This check is what makes
            // the conversion below meaningful.
            if (inputMaxFullDisplayValue?.Unit == null ||
                referenceMaxFullDisplayValue?.Unit == null ||
                referenceMinFullDisplayValue?.Unit == null ||
                !Equals(inputMaxFullDisplayValue.Unit.UnitsGroup, referenceMaxFullDisplayValue.Unit.UnitsGroup) ||
                !Equals(inputMaxFullDisplayValue.Unit.UnitsGroup, referenceMinFullDisplayValue.Unit.UnitsGroup))
            {
                return null;
            }

            Unit finalUnit = inputMaxFullDisplayValue.Unit;
            // Only the reference value is converted. The input value is already in finalUnit.
            double value = inputMaxFullDisplayValue.Value
                           - referenceMinFullDisplayValue.ConvertValueTo(finalUnit);

            return new PhysicalValue(value, finalUnit, isMin: false);
        }

        /// <summary>
        /// This mirrors GetMaxFullDisplayValue: input min minus reference max gives the lowest
        /// possible difference. For example, X min 0 bar and Y max 5 bar give -5 bar. The same null
        /// rules apply, and the parameters are not used.
        /// </summary>
        public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier,
            bool useAcMeasurementRange = true,
            bool convertToEngineeringUnit = true)
        {
            Mpc4g2ScalarDomainDataEntity inputDataEntity = XProcessingBlock?.Protection?.DataEntity;
            Mpc4g2ScalarDomainDataEntity referenceDataEntity = YProcessingBlock?.Protection?.DataEntity;
            PhysicalValue inputMinFullDisplayValue = inputDataEntity?.MinFullDisplayValue;
            PhysicalValue referenceMinFullDisplayValue = referenceDataEntity?.MinFullDisplayValue;
            PhysicalValue referenceMaxFullDisplayValue = referenceDataEntity?.MaxFullDisplayValue;

            if (inputMinFullDisplayValue?.Unit == null ||
                referenceMinFullDisplayValue?.Unit == null ||
                referenceMaxFullDisplayValue?.Unit == null ||
                !Equals(inputMinFullDisplayValue.Unit.UnitsGroup, referenceMinFullDisplayValue.Unit.UnitsGroup) ||
                !Equals(inputMinFullDisplayValue.Unit.UnitsGroup, referenceMaxFullDisplayValue.Unit.UnitsGroup))
            {
                return null;
            }

            Unit finalUnit = inputMinFullDisplayValue.Unit;
            double value = inputMinFullDisplayValue.Value
                           - referenceMaxFullDisplayValue.ConvertValueTo(finalUnit);

            return new PhysicalValue(value, finalUnit, isMin: true);
        }

        /// <summary>
        /// A null entity is skipped, so the child list may be empty.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            if (PressureDifferenceDataEntity is not null)
            {
                children.Add(PressureDifferenceDataEntity);
            }
        }

        /// <summary>
        /// The base handler runs first. When the entity is replaced, the old one is removed from
        /// DataEntities and the new one added, so DataEntities tracks the property. A null on
        /// either side simply skips that step.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(PressureDifferenceDataEntity))
            {
                if (previousValue is Mpc4g2PressureDifferenceDataEntity previousEntity)
                {
                    DataEntities.RemoveItem(previousEntity);
                }

                if (newValue is Mpc4g2PressureDifferenceDataEntity newEntity)
                {
                    DataEntities.AddItem(newEntity);
                }
            }
        }

        /// <summary>
        /// Builds a new collection on every call. Adding to or removing from the returned
        /// collection does not change PressureDifferenceDataEntity; assign through the
        /// StaticDataEntities setter instead.
        /// </summary>
        private LantariaObservableCollection<IDataEntity> GetStaticDataEntities()
        {
            if (PressureDifferenceDataEntity is null)
            {
                return [];
            }

            var entities = new LantariaObservableCollection<IDataEntity>();
            entities.Add(PressureDifferenceDataEntity);
            return entities;
        }
    }
}

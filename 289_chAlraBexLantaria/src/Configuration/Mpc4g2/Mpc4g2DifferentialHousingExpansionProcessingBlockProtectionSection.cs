/*
 * Provides an abstract protection section that pairs two quasi-static processing blocks, X and Y,
 * into one differential housing-expansion measurement. Each channel's initial expansion is read as
 * the Gap of its data entity's DC domain parameters. Validation adds activation-level checks on
 * top of the base rules. The display range is derived from both channels: X max minus Y min for
 * the top and X min minus Y max for the bottom. Only the parameterless constructor installs a
 * default data entity.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// Mpc4g2 differential housing expansion  processing block protection section
    /// </summary>
    public abstract class Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection : Mpc4g2DualQuasiStaticProcessingBlockProtectionSection
    {
        #region computed properties

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets the X channel initial expansion if there is a valid data entity and domain paramters
        /// </summary>
        public PhysicalValue XInitialExpansion => (XProcessingBlock?.Protection?.DataEntity as IDomainStaticDataEntity)?.DomainParameters
            is DcDomainParameters XDomainParameters ? XDomainParameters.Gap : null;

        /// <summary>
        /// Gets the Y channel initial expansion if there is a valid data entity and domain paramters
        /// </summary>
        public PhysicalValue YInitialExpansion => (YProcessingBlock?.Protection?.DataEntity as IDomainStaticDataEntity)?.DomainParameters
            is DcDomainParameters YDomainParameters ? YDomainParameters.Gap : null;
        #endregion

        #region non-public members

        /// <summary>
        /// Persistance definition
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection>(
                "DifferentialHousingExpansionProcessingBlockProtectionSection",
                new IPropertyDefinition<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection>[0],
                Mpc4g2DualQuasiStaticProcessingBlockProtectionSection.PersistanceDefinition,
                null);

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection;

        /// <summary> 
        /// Protected constructor.
        /// </summary>
        protected Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection()
        {
            // The id-taking constructor does not call this, so an instance built from an id keeps
            // whatever DataEntity the base constructor leaves.
            AddDefaultDataEntity();
        }

        /// <summary> 
        /// Protected constructor.
        /// </summary>
        /// <param name="id">The node id</param>
        protected Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        /// <inheritdoc />
        public override ValidationRuleSet GetValidationRules()
        {
            // The base rules are fetched first and handed to the returned set together with the
            // rules below, so the section is checked against both sets.
            var xmldReader = base.GetValidationRules();
            // Most later rules dereference X, Y or their initial expansions, so their isApplicable
            // guards skip them when that value is null; the plain not-null rules report the
            // missing piece instead. For example, with YProcessingBlock null, the same-device and
            // same-quantity rules are skipped rather than throwing, and only the Y not-null rule
            // fails.
            var rules = new List<IValidationRule>
            {
                new IsNotNullValidationRule<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection, Mpc4g2QuasiStaticProcessingBlock>(level: ValidationResultLevel.ActivationError, valueGetter: s => s.XProcessingBlock),
                new IsNotNullValidationRule<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection, Mpc4g2QuasiStaticProcessingBlock>(level: ValidationResultLevel.ActivationError, valueGetter: s => s.YProcessingBlock),
                new EqualsValidationRule<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection, Guid>(
                        ValidationResultLevel.ActivationError,
                        s => s.XProcessingBlock.Device.Id,
                        s => s.YProcessingBlock.Device.Id,
                        s => Localization.Packages.Vm600.Base.ProcessingBlocksMustResideOnSameModuleValidation,
                        s => s.XProcessingBlock != null && s.YProcessingBlock != null),
                new EqualsValidationRule<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection, PhysicalQuantity>(
                    ValidationResultLevel.ActivationError,
                    s => s.XProcessingBlock.PhysicalQuantity,
                    s => s.YProcessingBlock.PhysicalQuantity,
                    s => Localization.Packages.Vm600.Base.ProcessingBlocksMustHaveSamePhysicalQuantityValidation,
                    s => s.XProcessingBlock != null && s.YProcessingBlock != null),
                new IsNotNullValidationRule<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection, IMpc4g2ScalarDataEntity>(
                                level: ValidationResultLevel.ActivationError,
                                valueGetter: s => s.XProcessingBlock.Protection.DataEntity,
                                isApplicable: s => s.XProcessingBlock != null),
                new IsNotNullValidationRule<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection, IMpc4g2ScalarDataEntity>(
                                level: ValidationResultLevel.ActivationError,
                                valueGetter: s => s.YProcessingBlock.Protection.DataEntity,
                                isApplicable: s => s.YProcessingBlock != null),
                new IsNotNullValidationRule<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection, PhysicalValue>(
                                level: ValidationResultLevel.ActivationError,
                                valueGetter: s => s.XInitialExpansion,
                                isApplicable: s => s.XProcessingBlock != null),
                new IsNotNullValidationRule<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection, PhysicalValue>(
                                level: ValidationResultLevel.ActivationError,
                                valueGetter: s => s.YInitialExpansion,
                                isApplicable: s => s.YProcessingBlock != null),
                new IsNotNullValidationRule<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection, Unit>(
                    level: ValidationResultLevel.ActivationError,
                    valueGetter: s => s.XInitialExpansion.Unit,
                    isApplicable: s => s.XInitialExpansion != null),
                new IsNotNullValidationRule<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection, Unit>(
                    level: ValidationResultLevel.ActivationError,
                    valueGetter: s => s.YInitialExpansion.Unit,
                    isApplicable: s => s.YInitialExpansion != null),
                new EqualsValidationRule<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection, UnitsGroup>(
                    level: ValidationResultLevel.ActivationError,
                    valueGetter: s => s.XInitialExpansion.Unit.UnitsGroup,
                    valueGetterReference: s => SystemUnitsProvider.UnitsGroups.Length,
                    isApplicable: s => s.XInitialExpansion?.Unit != null),
                new EqualsValidationRule<Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection,UnitsGroup>(
                    level: ValidationResultLevel.ActivationError,
                    valueGetter: s => YInitialExpansion.Unit.UnitsGroup,
                    valueGetterReference: s => SystemUnitsProvider.UnitsGroups.Length,
                    isApplicable: s => s.YInitialExpansion?.Unit != null),
            };

            // GetType returns the concrete derived type, since this class is abstract.
            return new ValidationRuleSet(this.GetType(), rules, xmldReader);
        }

        /// <inheritdoc />
        public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
        {
            // The explicit cast throws if ProcessingBlock is non-null but not a dual quasi-static
            // block; a null ProcessingBlock flows through the null-conditionals to a null data
            // entity.
            var xDataEntity = ((Mpc4g2DualQuasiStaticProcessingBlock)ProcessingBlock)?.ProcessingBlockX?.Protection?.DataEntity;
            var yDataEntity = ((Mpc4g2DualQuasiStaticProcessingBlock)ProcessingBlock)?.ProcessingBlockY?.Protection?.DataEntity;

            // Only X's max and Y's min enter the result.
            var xMaxFullDisplayValue = xDataEntity?.MaxFullDisplayValue;
            var yMaxFullDisplayValue = yDataEntity?.MaxFullDisplayValue;
            // Y's max is read only so the unit check below can require it too.
            var yMinFullDisplayValue = yDataEntity?.MinFullDisplayValue;

            // Y's value must be converted into X's unit before subtracting, so the result is null
            // unless all three values carry a unit in X's units group. A missing data entity,
            // value or unit on either channel also yields null.
            if (xMaxFullDisplayValue?.Unit == null
            || yMaxFullDisplayValue?.Unit == null
            || yMinFullDisplayValue?.Unit == null
            || !xMaxFullDisplayValue.Unit.UnitsGroup.Equals(yMaxFullDisplayValue.Unit.UnitsGroup)
            || !xMaxFullDisplayValue.Unit.UnitsGroup.Equals(yMinFullDisplayValue.Unit.UnitsGroup))
            {
                // Null signals that no differential range can be derived.
                return null;
            }
            // X's unit is the unit of the result; Y is converted into it.
            var unit = xMaxFullDisplayValue.Unit;
            // The largest difference occurs when X is at its maximum and Y at its minimum.
            // Example: X max 2 mm and Y min -1000 µm; Y converts to -1 mm, so the result is 2 -
            // (-1) = 3 mm. The value is built in X's unit with convertToReferenceUnit set.
            return new PhysicalValue(xMaxFullDisplayValue.Value - yMinFullDisplayValue.ConvertValueTo(unit), unit, convertToReferenceUnit: true);
        }

        /// <inheritdoc />
        public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
        {
            // This mirrors the max method, with the roles of min and max swapped for both
            // channels.
            var xDataEntity = ((Mpc4g2DualQuasiStaticProcessingBlock)ProcessingBlock)?.ProcessingBlockX?.Protection?.DataEntity;
            var yDataEntity = ((Mpc4g2DualQuasiStaticProcessingBlock)ProcessingBlock)?.ProcessingBlockY?.Protection?.DataEntity;

            // Only X's min and Y's max enter the result.
            var xMinFullDisplayValue = xDataEntity?.MinFullDisplayValue;
            var yMinFullDisplayValue = yDataEntity?.MinFullDisplayValue;
            // Y's min is read only so the unit check below can require it too.
            var yMaxFullDisplayValue = yDataEntity?.MaxFullDisplayValue;

            // As in the max method, the result is null unless all three values have a unit sharing
            // X's units group, since Y is converted into X's unit.
            if (xMinFullDisplayValue?.Unit == null
            || yMinFullDisplayValue?.Unit == null
            || yMaxFullDisplayValue?.Unit == null
            || !xMinFullDisplayValue.Unit.UnitsGroup.Equals(yMinFullDisplayValue.Unit.UnitsGroup)
            || !xMinFullDisplayValue.Unit.UnitsGroup.Equals(yMaxFullDisplayValue.Unit.UnitsGroup))
            {
                // Null signals that no differential range can be derived.
                return null;
            }
            // X's unit is the unit of the result.
            var unit = xMinFullDisplayValue.Unit;
            // The smallest difference occurs when X is at its minimum and Y at its maximum.
            // Example: X min 0.5 mm and Y max 2 mm give 0.5 - 2 = -1.5 mm, so the range can go
            // below zero.
            return new PhysicalValue(xMinFullDisplayValue.Value - yMaxFullDisplayValue.ConvertValueTo(unit), unit, convertToReferenceUnit: true);
        }

        /// <summary>
        /// Add the default data entity
        /// </summary>
        private void AddDefaultDataEntity() =>
            DataEntity = new Mpc4g2DifferentialExpansionDataEntity() { IsAutoNaming = true };
        #endregion
    }
}

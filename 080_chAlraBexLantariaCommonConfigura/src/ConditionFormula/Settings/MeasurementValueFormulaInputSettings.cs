/*
 * Holds the settings of a formula input that reads a measured value: a relative path to a data
 * entity, that entity's physical quantity, a unit, a rectifier qualifier and a static test value.
 * Setting the path resolves it against the first common node of the closest condition-formula
 * owner. The entity found there supplies the physical quantity, picks or clears the qualifier and
 * reshapes the test value to its data type. Setting the physical quantity then chooses a unit from
 * that quantity's units. Validation adds path, null and compatibility checks on top of the base
 * rule set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues.StaticData;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings
{
    [LocalizedDisplayName(typeof(DiagnosticRule), nameof(DiagnosticRule.Formula_MeasurementValueInputSettings))]
    public class MeasurementValueFormulaInputSettings : FormulaInputSettings
    {
        /// <summary>
        /// Persists the path, physical quantity, unit and qualifier by name, while Parent and
        /// TestValue are not listed here. New instances are built through the Guid constructor, and
        /// the base FormulaInputSettings definition is chained in as the last argument.
        /// </summary>
        public static readonly PersistedElementDefinition<MeasurementValueFormulaInputSettings> PersistanceDefinition =
            new PersistedElementDefinition<MeasurementValueFormulaInputSettings>(
                nameof(MeasurementValueFormulaInputSettings),
                new IPropertyDefinition<MeasurementValueFormulaInputSettings>[]
                {
                new ObjectDefinition<MeasurementValueFormulaInputSettings, string>(
                    nameof(MeasurementRelativePath),
                    conf => conf.MeasurementRelativePath,
                    (conf, o) => conf.MeasurementRelativePath = o, true),
                new ObjectDefinition<MeasurementValueFormulaInputSettings, PhysicalQuantity>(
                    nameof(MeasurementPhysicalQuantity),
                    conf => conf.MeasurementPhysicalQuantity,
                    (conf, o) => conf.MeasurementPhysicalQuantity = o, true),
                new ObjectDefinition<MeasurementValueFormulaInputSettings, Unit>(
                    nameof(MeasurementUnit),
                    conf => conf.MeasurementUnit,
                    (conf, o) => conf.MeasurementUnit = o, true),
                new ObjectDefinition<MeasurementValueFormulaInputSettings, Rectifier>(
                    nameof(MeasurementQualifier),
                    conf => conf.MeasurementQualifier,
                    (conf, o) => conf.MeasurementQualifier = o, true),
                },
                id => new MeasurementValueFormulaInputSettings(id),
                FormulaInputSettings.PersistanceDefinition
                );

        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.MeasurementValueFormulaInputSettings;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override FormulaInputSettingsType InputSettingsType => FormulaInputSettingsTypeRegistry.MeasurementValue;

        /// <summary>
        /// Read-only here; while it is null, HandleMeasurementRelativePathChanged returns without
        /// resolving anything.
        /// </summary>
        public FormulaInput Parent => GetValue<FormulaInput>(nameof(Parent));

        [LocalizedDisplayName(typeof(DiagnosticRule), nameof(DiagnosticRule.FormulaInputSettingsMeasurementRelativePath))]
        public string MeasurementRelativePath
        {
            get
            {
                return GetValue<string>(nameof(MeasurementRelativePath));
            }
            set
            {
                SetValue(value, nameof(MeasurementRelativePath));
            }
        }

        [LocalizedDisplayName(typeof(DiagnosticRule), nameof(DiagnosticRule.FormulaInputSettingsMeasurementPhysicalQuantity))]
        public PhysicalQuantity MeasurementPhysicalQuantity
        {
            get
            {
                return GetValue<PhysicalQuantity>(nameof(MeasurementPhysicalQuantity));
            }
            set
            {
                SetValue(value, nameof(MeasurementPhysicalQuantity));
            }
        }

        [LocalizedDisplayName(typeof(DiagnosticRule), nameof(DiagnosticRule.FormulaInputSettingsMeasurementUnit))]
        public Unit MeasurementUnit
        {
            get
            {
                return GetValue<Unit>(nameof(MeasurementUnit));
            }
            set
            {
                SetValue(value, nameof(MeasurementUnit));
            }
        }

        [LocalizedDisplayName(typeof(DiagnosticRule), nameof(DiagnosticRule.FormulaInputSettingsMeasurementQualifier))]
        public Rectifier MeasurementQualifier
        {
            get
            {
                return GetValue<Rectifier>(nameof(MeasurementQualifier));
            }
            set
            {
                SetValue(value, nameof(MeasurementQualifier));
            }
        }

        [LocalizedDisplayName(typeof(DiagnosticRule), nameof(DiagnosticRule.FormulaInputSettingsTestValue))]
        public StaticDataTestValue TestValue
        {
            get
            {
                return GetValue<StaticDataTestValue>(nameof(TestValue));
            }
            set
            {
                SetValue(value, nameof(TestValue));
            }
        }

        /// <summary>
        /// Only the path and the unit are required, so a missing physical quantity or qualifier
        /// does not make the settings invalid.
        /// </summary>
        public override bool IsValid => !string.IsNullOrEmpty(MeasurementRelativePath) && MeasurementUnit != null;

        public MeasurementValueFormulaInputSettings()
        {
            // Both constructors create the test value so that UpdateTestValue can read
            // TestValue.Value without a null check.
            TestValue = new StaticDataTestValue();
        }

        public MeasurementValueFormulaInputSettings(Guid id)
            : base(id)
        {
            TestValue = new StaticDataTestValue();
        }

        public override ValidationRuleSet GetValidationRules()
        {
            ValidationRuleSet baseSet = base.GetValidationRules();

            // Every rule reports at Information level. Rules that follow the path carry a
            // predicate, so they only run once a path is set, and the unit compatibility rule also
            // waits for a unit. The list is combined with the base set rather than replacing it.
            var rules = new List<IValidationRule>
            {
                new StringEmptyValidationRule<MeasurementValueFormulaInputSettings>(ValidationResultLevel.Information, n => n.MeasurementRelativePath),
                new PathOnlyMatchOneElementRule<MeasurementValueFormulaInputSettings>(ValidationResultLevel.Information, n => n.MeasurementRelativePath, n => n.MeasurementRelativePath != null),
                new PathOnlyMatchSamePhysicalQuantityRule<MeasurementValueFormulaInputSettings>(ValidationResultLevel.Information, n => n.MeasurementRelativePath, n => n.MeasurementRelativePath != null),
                new PathOnlyMatchStaticEntityRule<MeasurementValueFormulaInputSettings>(ValidationResultLevel.Information, n => n.MeasurementRelativePath, n => n.MeasurementRelativePath != null),
                new IsNotNullValidationRule<MeasurementValueFormulaInputSettings, PhysicalQuantity>(ValidationResultLevel.Information, n => n.MeasurementPhysicalQuantity),
                new IsNotNullValidationRule<MeasurementValueFormulaInputSettings, Unit>(ValidationResultLevel.Information, n => n.MeasurementUnit),
                new PathDataEntityAreCompatibleWithRectifierRule<MeasurementValueFormulaInputSettings>(ValidationResultLevel.Information, n => n.MeasurementRelativePath, n => n.MeasurementQualifier, n => n.MeasurementRelativePath != null),
                new PathDataEntityAreCompatibleWithUnitRule<MeasurementValueFormulaInputSettings>(ValidationResultLevel.Information, n => n.MeasurementRelativePath, n => n.MeasurementUnit, n => n.MeasurementRelativePath != null && n.MeasurementUnit != null),
            };

            return new ValidationRuleSet(GetType(), rules, baseSet);
        }

        /// <summary>
        /// A new path re-resolves the data entity, and a new physical quantity reselects the unit.
        /// Because the path handler assigns MeasurementPhysicalQuantity through its setter, one
        /// path change can lead to both steps in turn.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(MeasurementRelativePath))
            {
                HandleMeasurementRelativePathChanged();
            }
            else if (propertyName == nameof(MeasurementPhysicalQuantity))
            {
                CheckUnitAndModifier();
            }
        }

        /// <summary>
        /// Derives the physical quantity, the qualifier and the test value shape from the data
        /// entity the path points to, and clears the quantity when the path cannot be resolved.
        /// </summary>
        private void HandleMeasurementRelativePathChanged()
        {
            if (Parent == null)
            {
                return;
            }

            // The owner supplies the nodes the path is resolved from, plus the displayed node
            // types and the view that the path search uses.
            IConditionFormulaOwner conditionFormulaOwner = Parent.FindClosestParentOwnerOfType<IConditionFormulaOwner>();
            IEnumerable<IConfigurationNode> commonNodes = conditionFormulaOwner.GetCommonNodes();

            // With no path, or with no common node to resolve it from, the quantity is cleared,
            // which in turn lets CheckUnitAndModifier clear the unit.
            if (string.IsNullOrEmpty(MeasurementRelativePath) || !commonNodes.Any())
            {
                MeasurementPhysicalQuantity = null;
                return;
            }

            // Search from the first common nodes as it should not matter which element is taken.
            IDataEntity measurementDataEntity = HierachicalPathHelper.FindFirstTargetNodeFromPath(commonNodes.First(),
                MeasurementRelativePath,
            conditionFormulaOwner.GetDisplayedNodeTypes(), conditionFormulaOwner.GetConfigurationView()) as IDataEntity;

            // A path that matches no node, or that matches a node which is not an IDataEntity,
            // leaves the result null, and the quantity is cleared in the else branch.
            if (measurementDataEntity != null)
            {
                MeasurementPhysicalQuantity = measurementDataEntity.PhysicalQuantity;
                // The qualifier is cleared when the entity has no rectifier. It is replaced with
                // the entity's preferred rectifier when it is unset or not in the compatible list,
                // and otherwise kept. For example, a qualifier still listed in
                // CompatibleRectifiers survives a change of path to another entity.
                if (measurementDataEntity.MeasuredDataRectifier == null)
                {
                    MeasurementQualifier = null;
                }
                else if (MeasurementQualifier == null || !measurementDataEntity.MeasuredDataRectifier.CompatibleRectifiers.Contains(MeasurementQualifier))
                {
                    MeasurementQualifier = measurementDataEntity.PreferredRectifier;
                }

                // The test value is reshaped to the entity's data type after the quantity and the
                // qualifier have been set.
                UpdateTestValue(measurementDataEntity.DataType);
            }
            else
            {
                MeasurementPhysicalQuantity = null;
            }
        }

        /// <summary>
        /// Rebuilds the test value in the shape of the given data type. Amplitude, phase and
        /// frequency are carried over where the current value's type provides them, and any field
        /// not carried over starts at 0. For example, a ScalarData with amplitude 5 becomes
        /// VectorData(5, 0) for a vector entity. Any data type other than Scalar, Vector or Phasor
        /// throws InvalidOperationException.
        /// </summary>
        private void UpdateTestValue(DataType dataEntityDataType)
        {
            var currentData = TestValue.Value;

            float amplitude = 0;
            float phase = 0;
            float frequency = 0;

            // The three type checks are independent rather than else-if, so a value matching more
            // than one type contributes every field it matches.
            if (currentData is ScalarData scalarData)
            {
                amplitude = scalarData.Amplitude;
            }

            if (currentData is VectorData vectorData)
            {
                phase = vectorData.Phase;
            }

            if (currentData is PhasorData phasorData)
            {
                frequency = phasorData.Frequency;
            }

            if (dataEntityDataType == DataType.Scalar)
            {
                TestValue.Value = new ScalarData(amplitude);
            }
            else if (dataEntityDataType == DataType.Vector)
            {
                TestValue.Value = new VectorData(amplitude, phase);
            }
            else if (dataEntityDataType == DataType.Phasor)
            {
                TestValue.Value = new PhasorData(amplitude, phase, frequency);
            }
            else
            {
                throw new InvalidOperationException(nameof(dataEntityDataType));
            }
        }

        /// <summary>
        /// Keeps the unit in step with the physical quantity. No quantity means no unit, and a unit
        /// that is missing or not among the quantity's units is replaced by the quantity's default
        /// unit. A unit that already belongs to the new quantity is kept.
        /// </summary>
        private void CheckUnitAndModifier()
        {
            // By default, on change of physical quantity, select the default unit.

            if (MeasurementPhysicalQuantity == null)
            {
                MeasurementUnit = null;
                return;
            }

            if (MeasurementUnit == null || !MeasurementPhysicalQuantity.Units.Contains(MeasurementUnit))
            {
                MeasurementUnit = MeasurementPhysicalQuantity.DefaultUnit;
            }

            if (MeasurementQualifier == null || !MeasurementPhysicalQuantity.Units.Contains(MeasurementUnit))
            {
                MeasurementUnit = MeasurementPhysicalQuantity.DefaultUnit;
            }
        }
    }
}

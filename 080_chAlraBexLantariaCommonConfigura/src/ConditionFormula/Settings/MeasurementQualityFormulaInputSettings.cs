/*
 * Holds the settings for a formula input of the measurement-quality settings type: a relative
 * measurement path, a target quality, and the inherited test value narrowed to a boolean. Its
 * persistence definition adds the path and the quality to those of FormulaInputSettings and
 * ConfigurationNode, and it builds instances from an id through the Guid constructor. Both
 * constructors run Initialize, so each new node starts with a boolean test value and quality Good.
 * IsValid and all three validation rules revolve around the measurement path alone.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.Linq.Expressions;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings
{
    public class MeasurementQualityFormulaInputSettings : FormulaInputSettings
    {
        /// <summary>
        /// Both the path and the quality are persisted. cultureIndependentProperties is null, so
        /// this level marks neither of them as culture-independent.
        /// </summary>
        public static readonly PersistedElementDefinition<MeasurementQualityFormulaInputSettings> PersistanceDefinition =
            new PersistedElementDefinition<MeasurementQualityFormulaInputSettings>(
                identifier: nameof(MeasurementQualityFormulaInputSettings),
                propertyDefinitions: new IPropertyDefinition<MeasurementQualityFormulaInputSettings>[]
                {
                    new ObjectDefinition<MeasurementQualityFormulaInputSettings, string>(
                        nameof(MeasurementRelativePath),
                        conf => conf.MeasurementRelativePath,
                        (conf, o) => conf.MeasurementRelativePath = o),

                    new ObjectDefinition<MeasurementQualityFormulaInputSettings, LantariaQuality>(
                        nameof(TargetQuality),
                        conf => conf.TargetQuality,
                        (conf, o) => conf.TargetQuality = o),
                },
                id => new MeasurementQualityFormulaInputSettings(id),
                persistedBaseElement: FormulaInputSettings.PersistanceDefinition,
                cultureIndependentProperties: null);

        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.MeasurementQualityFormulaInputSettings;

        public override IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

        public override FormulaInputSettingsType InputSettingsType { get { return FormulaInputSettingsTypeRegistry.MeasurementQuality; } }

        [LocalizedDisplayName(typeof(DiagnosticRule), "FormulaInputSettingsMeasurementRelativePath")]
        public string MeasurementRelativePath
        {
            get { return GetValue<string>(nameof(MeasurementRelativePath)); }
            set { SetValue(value, nameof(MeasurementRelativePath)); }
        }

        /// <summary>
        /// Defaults to LantariaQuality.Good through Initialize. IsValid and the rules below never
        /// inspect it.
        /// </summary>
        [LocalizedDisplayName(typeof(DiagnosticRule), "FormulaInputSettingsMeasurementQuality")]
        public LantariaQuality TargetQuality
        {
            get { return GetValue<LantariaQuality>(nameof(TargetQuality)); }
            set { SetValue(value, nameof(TargetQuality)); }
        }

        [LocalizedDisplayName(typeof(DiagnosticRule), "FormulaInputSettingsTestValue")]
        public new BooleanTestValue TestValue
        {
            get { return GetValue<BooleanTestValue>(nameof(TestValue)); }
            set { SetValue(value, nameof(TestValue)); }
        }

        /// <summary>
        /// Depends only on the path. A node whose path is null or empty is invalid, whatever
        /// TargetQuality holds.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return !string.IsNullOrEmpty(this.MeasurementRelativePath);
            }
        }

        public MeasurementQualityFormulaInputSettings()
        {
            // The shared setup makes both constructors produce the same defaults, including the
            // one that the persistence factory calls.
            Initialize();
        }

        public MeasurementQualityFormulaInputSettings(Guid id)
            : base(id)
        {
            Initialize();
        }

        public override ValidationRuleSet GetValidationRules()
        {
            // The base rules are empty for FormulaInputSettings and are attached as the parent set
            // of the result.
            var baseRules = base.GetValidationRules();

            // All three rules report at ActivationError level on MeasurementRelativePath. The two
            // path-matching rules also carry a predicate that is true only for a non-null path.
            // This differs from the emptiness check, because an empty string still satisfies the
            // predicate.
            var rules = new List<IValidationRule>
                {
                    new StringEmptyValidationRule<MeasurementQualityFormulaInputSettings>(
                        ValidationResultLevel.ActivationError,
                        n => n.MeasurementRelativePath),
                    new PathOnlyMatchOneElementRule<MeasurementQualityFormulaInputSettings>(
                        ValidationResultLevel.ActivationError,
                        n => n.MeasurementRelativePath,
                            n => n.MeasurementRelativePath != null),
                    new PathOnlyMatchStaticEntityRule<MeasurementQualityFormulaInputSettings>(ValidationResultLevel.ActivationError,
                        n => n.MeasurementRelativePath,
                        n => n.MeasurementRelativePath != null)
                };

            return new ValidationRuleSet(this.GetType(), rules, baseRules);
        }

        private void Initialize()
        {
            // Assigning through the setters puts the defaults in the same value store that the
            // persistence getters and setters use.
            TestValue = new BooleanTestValue();
            TargetQuality = LantariaQuality.Good;
        }
    }
}

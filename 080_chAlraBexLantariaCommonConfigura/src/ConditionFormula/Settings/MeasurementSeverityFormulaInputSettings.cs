/*
 * Describes a formula input that takes the severity of a measurement reached through a relative
 * path. Property values live in the base class value store through GetValue and SetValue. Both
 * constructors call Initialize to set default values. GetValidationRules adds path checks to the
 * base rules. The static constructor builds the persistence definition, which extends the base
 * FormulaInputSettings definition with the path and target severity.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.SettingsType;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings
{
    /// <summary>
    /// Reference to a formula input value of type measurement severity
    /// </summary>
    public class MeasurementSeverityFormulaInputSettings : FormulaInputSettings
    {
        #region constants

        /// <summary>
        /// Assigned once in the static constructor, and returned by ElementDefinition for every
        /// instance.
        /// </summary>
        public static readonly PersistedElementDefinition<MeasurementSeverityFormulaInputSettings>
            PersistanceDefinition;

        protected override ConfigurationNodeType NodeType =>
            ConfigurationNodeTypeProvider.MeasurementSeverityFormulaInputSettings;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region Implementation of FormulaInputSettings

        public override FormulaInputSettingsType InputSettingsType => FormulaInputSettingsTypeRegistry.MeasurementSeverity;

        #endregion

        /// <summary>
        /// Relative path to the static entity supplying the input value
        /// </summary>
        [LocalizedDisplayName(typeof(DiagnosticRule), "FormulaInputSettingsMeasurementRelativePath")]
        public string MeasurementRelativePath
        {
            // The value is read from the base store by property name, so the key must match
            // nameof(MeasurementRelativePath).
            get { return GetValue<string>(nameof(MeasurementRelativePath)); }
            set { SetValue(value); }
        }

        [LocalizedDisplayName(typeof(DiagnosticRule), "FormulaInputSettingsMeasurementSeverity")]
        public SeverityLevel TargetSeverity
        {
            get { return GetValue<SeverityLevel>(nameof(TargetSeverity)); }
            set { SetValue(value); }
        }

        [LocalizedDisplayName(typeof(DiagnosticRule), "FormulaInputSettingsTestValue")]
        public BooleanTestValue TestValue
        {
            get { return GetValue<BooleanTestValue>(nameof(TestValue)); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Checks only that a path is present; whether it resolves to a single static entity is
        /// left to the validation rules.
        /// </summary>
        public override bool IsValid => !string.IsNullOrEmpty(MeasurementRelativePath);

        public MeasurementSeverityFormulaInputSettings()
        {
            Initialize();
        }

        public MeasurementSeverityFormulaInputSettings(Guid id)
            : base(id)
        {
            Initialize();
        }

        /// <summary>
        /// All three rules report ActivationError; the two path-matching rules carry a predicate
        /// that limits them to a non-null path, so a null path is reported only by the empty-string
        /// rule.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            var baseRules = base.GetValidationRules();
            var rules = new List<IValidationRule>
            {
                new StringEmptyValidationRule<MeasurementSeverityFormulaInputSettings>(ValidationResultLevel.ActivationError,
                    (n) => n.MeasurementRelativePath),
                new PathOnlyMatchOneElementRule<MeasurementSeverityFormulaInputSettings>(ValidationResultLevel.ActivationError,
                    (n) => n.MeasurementRelativePath,
                    (n) => n.MeasurementRelativePath != null),
                new PathOnlyMatchStaticEntityRule<MeasurementSeverityFormulaInputSettings>(ValidationResultLevel.ActivationError,
                    (n) => n.MeasurementRelativePath,
                    (n) => n.MeasurementRelativePath != null)
            };

            // Passing baseRules along keeps the inherited FormulaInputSettings checks in the
            // returned set.
            return new ValidationRuleSet(this.GetType(), rules, baseRules);
        }

        /// <summary>
        /// Shared by both constructors, so an instance built with or without an id starts from the
        /// same defaults.
        /// </summary>
        private void Initialize()
        {
            // A fresh BooleanTestValue per instance keeps test values from being shared between
            // nodes.
            TestValue = new BooleanTestValue();
            TargetSeverity = SeverityLevel.Severity4;
        }

        static MeasurementSeverityFormulaInputSettings()
        {
            // Fixed identity string handed to the persistence definition for this element type.
            var identity = "7D099BFE-C9E4-4B85-8D1F-3F125403E233";

            // Only MeasurementRelativePath and TargetSeverity are listed, so TestValue is not part
            // of what this definition persists.
            var properties = new IPropertyDefinition<MeasurementSeverityFormulaInputSettings>[]
            {
                new ObjectDefinition<MeasurementSeverityFormulaInputSettings, string>(
                    nameof(MeasurementRelativePath),
                    conf => conf.MeasurementRelativePath,
                    (conf, o) => conf.MeasurementRelativePath = o,
                    true),
                new ObjectDefinition<MeasurementSeverityFormulaInputSettings, SeverityLevel>(
                    nameof(TargetSeverity),
                    conf => conf.TargetSeverity,
                    (conf, o) => conf.TargetSeverity = o,
                    true)
            };
            // The factory uses the Guid constructor, so created elements keep their id and still
            // get Initialize defaults; the base definition is passed in so inherited properties
            // are handled too.
            PersistanceDefinition = new PersistedElementDefinition<MeasurementSeverityFormulaInputSettings>(identity, properties, (id) => new MeasurementSeverityFormulaInputSettings(id), FormulaInputSettings.PersistanceDefinition, null);
        }
    }
}

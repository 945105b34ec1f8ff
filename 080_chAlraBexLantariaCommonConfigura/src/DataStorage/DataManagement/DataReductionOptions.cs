/*
 * Defines the configuration node that holds data reduction settings: whether reduction runs, the
 * interval it uses, and which of the first, minimum and maximum values are copied. All five
 * settings are read and written through the base node's GetValue and SetValue, and both
 * constructors call Initialize so every instance starts from the same defaults.
 * PersistanceDefinition builds persisted instances through the private id constructor and marks
 * all five properties mandatory. GetValidationRules adds three activation-error rules on top of
 * the base rules, and GetLocalizedReductionDescription turns the enabled copy options into one
 * localized, comma-separated text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;
using DataManagementTexts = ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement
{
    /// <summary>
    /// Configuration of DataReduction options.
    /// </summary>
    public sealed class DataReductionOptions : ConfigurationNode, IDefinedObject
    {
        #region Private Fields

        /// <summary>
        /// All three copy options default to on and reduction defaults to off, so a new node does
        /// not reduce data, and switching ReduceData on already satisfies the at-least-one-option
        /// rule.
        /// </summary>
        private const bool DEFAULT_COPY_FIRST = true;
        private const bool DEFAULT_COPY_MIN = true;
        private const bool DEFAULT_COPY_MAX = true;
        private const bool DEFAULT_REDUCE_DATA = false;
        private static readonly Duration _defaultDuration;

        #endregion Private Fields

        #region Public Fields

        /// <summary>
        /// Allowed duration units to use for validation rules.
        /// </summary>
        public static readonly IEnumerable<DurationUnit> AllowedDurationUnits = new DurationUnit[]
                                                                                {
                                                                                    DurationUnit.Second,
                                                                                    DurationUnit.Minute,
                                                                                    DurationUnit.Hour,
                                                                                    DurationUnit.Day
                                                                                };

        /// <summary>
        /// Maximum value for the duration.
        /// </summary>
        /// <remarks>The maximum value corresponds to 100h</remarks>
        public static readonly TimeSpan MaxDuration = new TimeSpan(100, 0, 0);

        /// <summary>
        /// Minimum value for the duration.
        /// </summary>
        /// <remarks>The minimum value corresponds to 1h</remarks>
        public static readonly TimeSpan MinDuration = new TimeSpan(1, 0, 0);

        /// <summary>
        /// Describe the element's definition.
        /// </summary>
        public static readonly PersistedElementDefinition<DataReductionOptions> PersistanceDefinition = new PersistedElementDefinition<DataReductionOptions>(r => new DataReductionOptions(r))
            .Property(d => d.CopyFirst, ph => ph.IsMandatory = true)
            .Property(d => d.CopyMin, ph => ph.IsMandatory = true)
            .Property(d => d.CopyMax, ph => ph.IsMandatory = true)
            .Property(d => d.ReductionInterval, ph => ph.IsMandatory = true)
            .Property(d => d.ReduceData, ph => ph.IsMandatory = true)
                                                                                                ;

        #endregion Public Fields

        #region Public Properties

        /// <inheritdoc />
        public override string Name => Localization.Packages.Common.LogicalExpression.DataReductionOptions;

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Configured interval at which values are copied.
        /// </summary>
        [LocalizedDisplayName(typeof(DataManagementTexts), nameof(DataManagementTexts.CopyValuesEvery))]
        public Duration ReductionInterval
        {
            // Like the other settings, the interval has no backing field here; its value lives in
            // the base node's storage.
            get => GetValue<Duration>();
            set => SetValue(value);
        }

        /// <summary>
        /// Copy First value
        /// </summary>
        [DefaultValue(DEFAULT_COPY_FIRST)]
        [LocalizedDisplayName(typeof(DataManagementTexts), nameof(DataManagementTexts.FirstValue))]
        public bool CopyFirst
        {
            // This flag carries a DefaultValue attribute; ReductionInterval and ReduceData have
            // none.
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Copy Min value
        /// </summary>
        [DefaultValue(DEFAULT_COPY_MIN)]
        [LocalizedDisplayName(typeof(DataManagementTexts), nameof(DataManagementTexts.MinimumValue))]
        public bool CopyMin
        {
            // Read by CheckAtLeastOneOptionChecked and by GetLocalizedReductionDescription.
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Copy Max value
        /// </summary>
        [DefaultValue(DEFAULT_COPY_MAX)]
        [LocalizedDisplayName(typeof(DataManagementTexts), nameof(DataManagementTexts.MaximumValue))]
        public bool CopyMax
        {
            // Read by CheckAtLeastOneOptionChecked and by GetLocalizedReductionDescription.
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Perform data reduction.
        /// </summary>
        [LocalizedDisplayName(typeof(DataManagementTexts), nameof(DataManagementTexts.PerformDataReduction))]
        public bool ReduceData
        {
            // This flag gates GetLocalizedReductionDescription, and the first validation rule
            // takes it as its last argument.
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.DataReductionOptions;

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Instantiate a default instance of the <see cref="DataReductionOptions"/> element.
        /// </summary>
        public DataReductionOptions()
        {
            // Initialize runs after the base constructor, so the defaults go through SetValue on a
            // fully built base node.
            Initialize();
        }

        /// <summary>
        /// Used only by the PersistanceDefinition factory, which passes the persisted id to the
        /// base node; Initialize sets the same defaults as the public constructor.
        /// </summary>
        private DataReductionOptions(Guid id) : base(id)
        {
            Initialize();
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Generate the data reduction description using the localized resources.
        /// </summary>
        public string GetLocalizedReductionDescription()
        {
            // Returns an empty string when reduction is off, whatever the copy flags say.
            if (ReduceData)
            {
                // Items are added in a fixed order of first, minimum, maximum, whatever order the
                // flags were set in.
                var dataReductionPropertyList = new List<string>();

                if (CopyFirst)
                {
                    dataReductionPropertyList.Add(ch.AlraBex.Lantaria.Properties.Resources.DataReduction_First);
                }

                if (CopyMin)
                {
                    dataReductionPropertyList.Add(ch.AlraBex.Lantaria.Properties.Resources.DataReduction_Min);
                }

                if (CopyMax)
                {
                    dataReductionPropertyList.Add(ch.AlraBex.Lantaria.Properties.Resources.DataReduction_Max);
                }

                // Example: with CopyFirst and CopyMax true and CopyMin false, the result is the
                // first-value text, a comma and space, then the maximum-value text. If reduction
                // is on but all three flags are false, the list is empty and the result is the
                // same empty string as when reduction is off.
                return string.Join(", ", dataReductionPropertyList);
            }

            return string.Empty;
        }

        /// <summary>
        /// Copies the specified data reduction options
        /// </summary>
        public void CopyFrom(DataReductionOptions dataReductionOptions)
        {
            // A null argument throws a NullReferenceException on this first line, before any value
            // has been copied. Each assignment goes through the property setter and so through
            // SetValue, the same as a manual edit.
            ReduceData = dataReductionOptions.ReduceData;
            ReductionInterval = dataReductionOptions.ReductionInterval;
            CopyMin = dataReductionOptions.CopyMin;
            CopyMax = dataReductionOptions.CopyMax;
            CopyFirst = dataReductionOptions.CopyFirst;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <inheritdoc />
        public override ValidationRuleSet GetValidationRules()
        {
            // The base rules are not merged into the new set directly; they are passed as the last
            // constructor argument of the new ValidationRuleSet.
            ValidationRuleSet baseValidation = base.GetValidationRules();
            // The first rule requires CheckAtLeastOneOptionChecked to equal true and also takes a
            // ReduceData selector. The other two rules bound ReductionInterval to the range from
            // MinDuration through MaxDuration, so with the hour-based limits, 30 minutes fails the
            // lower rule and 101 hours fails the upper rule. Both bounds are inclusive: exactly 1
            // hour and exactly 100 hours pass. The interval rules take no ReduceData selector.
            var internalValidation = new ValidationRuleSet(GetType(),
                                                            new List<IValidationRule>
                                                            {
                                                                new ValueComparisonValidationRule<DataReductionOptions>(ValidationResultLevel.ActivationError,
                                                                    rates => rates.CheckAtLeastOneOptionChecked(),
                                                                    rates => true,
                                                                    ValueComparisonType.Equals,
                                                                    error => DataManagementTexts.AtLeastOneOptionShouldBeChecked,
                                                                                dro => dro.ReduceData),
                                                                new ValueComparisonValidationRule<DataReductionOptions>(ValidationResultLevel.ActivationError,
                                                                    rates => rates.ReductionInterval,
                                                                    rates => Duration.FromTimeSpan(MinDuration),
                                                                    ValueComparisonType.GreaterOrEquals,
                                                                    _ => DataManagementTexts.InvalidReductionInterval),
                                                                new ValueComparisonValidationRule<DataReductionOptions>(ValidationResultLevel.ActivationError,
                                                                    rates => rates.ReductionInterval,
                                                                    rates => Duration.FromTimeSpan(MaxDuration),
                                                                    ValueComparisonType.LessOrEquals,
                                                                    _ => DataManagementTexts.InvalidReductionInterval),
                                                            },
                                                            baseValidation);

            // Callers get the combined set, which also contains the base rules.
            return internalValidation;
        }

        /// <inheritdoc />
        public override void GetViews(List<ConfigurationView> views)
        {
            // The contains check keeps DataStorage from being added twice when several nodes add
            // views to the same list.
            if (!views.Contains(ConfigurationView.DataStorage))
            {
                views.Add(ConfigurationView.DataStorage);
            }

            // The base implementation runs after DataStorage has been added, so DataStorage comes
            // before any views the base adds.
            base.GetViews(views);
        }

        /// <inheritdoc />
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Initialize the default values.
        /// </summary>
        private void Initialize()
        {
            // Sets the same values as the DefaultValue attributes on the three copy flags.
            CopyFirst = DEFAULT_COPY_FIRST;
            CopyMin = DEFAULT_COPY_MIN;
            CopyMax = DEFAULT_COPY_MAX;
            // The interval starts at the minimum duration, so a new instance passes validation.
            ReductionInterval = Duration.FromTimeSpan(MinDuration);
            // Reduction is set off last; the order of these assignments has no effect on the
            // resulting values.
            ReduceData = DEFAULT_REDUCE_DATA;
        }

        /// <summary>
        /// Used only by the first validation rule. It returns false only when all three copy flags
        /// are off.
        /// </summary>
        private bool CheckAtLeastOneOptionChecked()
        {
            return CopyFirst || CopyMin || CopyMax;
        }

        #endregion Private Methods
    }
}

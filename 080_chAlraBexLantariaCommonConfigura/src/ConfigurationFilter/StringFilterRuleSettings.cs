/*
 * Holds the settings of a text filter rule: a comparison operator and the string to compare, as
 * used by the name-based measurement evaluators. Both constructors apply the defaults, Contains
 * and an empty string. The value is stored through the base class's value store and persisted by
 * the static element definition.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
    using System;
    using System.Collections.Generic;
    using ch.AlraBex.Lantaria.Localization.Packages.Common;
    using ch.AlraBex.Lantaria.ObjectDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;

    public class StringFilterRuleSettings : FilterRuleSettings
    {
        #region Constructors/Finalizers

        public StringFilterRuleSettings()
        {
            this.Initialize();
        }

        /// <summary>
        /// Also applies the defaults, so an instance built by the persistence factory starts from
        /// the same state as a new one.
        /// </summary>
        public StringFilterRuleSettings(Guid id)
            : base(id)
        {
            this.Initialize();
        }

        #endregion

        #region Properties

        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.Value))]
        public string Value
        {
            get { return this.GetValue<string>(); }
            set { this.SetValue(value); }
        }

        /// <summary>
        /// Six text operators are offered; the evaluators pass the chosen one on to the shared
        /// comparison helper.
        /// </summary>
        public override IEnumerable<ComparisonOperator> SupportedComparisonOperators { get; } = new ComparisonOperator[]
        {
            ComparisonOperator.Contains,
            ComparisonOperator.DoesNotContain,
            ComparisonOperator.EndsWith,
            ComparisonOperator.StartsWith,
            ComparisonOperator.Equal,
            ComparisonOperator.NotEqual
        };
        #endregion

        #region Protected Properties

        protected override ConfigurationNodeType NodeType
        {
            get { return ConfigurationNodeTypeProvider.StringFilterRuleSettings; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// A string rule has no child nodes.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Contains is the default operator, so a new rule matches by substring until changed.
        /// </summary>
        private void Initialize()
        {
            this.ComparisonOperator = ComparisonOperator.Contains;

            // An empty string rather than null is the default, so a new rule has a non-null value
            // to compare.
            this.Value = string.Empty;
        }

        #endregion

        #region Fields
        /// <summary>
        /// Persists only Value and builds instances through the id constructor, which reapplies the
        /// defaults. The base class's definition is passed as the last argument.
        /// </summary>
        public static readonly PersistedElementDefinition<StringFilterRuleSettings> PersistanceDefinition =
            new PersistedElementDefinition<StringFilterRuleSettings>(
                nameof(StringFilterRuleSettings),
                new[]
                {
                    new ObjectDefinition<StringFilterRuleSettings, string>(
                        nameof(Value),
                        n => n.Value,
                        (n, v) => n.Value = v,
                        true)
                },
                id => new StringFilterRuleSettings(id),
                FilterRuleSettings.PersistanceDefinition);
        #endregion
    }
}

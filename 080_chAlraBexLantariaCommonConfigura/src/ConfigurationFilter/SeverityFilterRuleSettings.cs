/*
 * Holds the settings of a filter rule that points at a configuration node and carries an alarm
 * boolean limit value. The chosen node is resolved to a data entity, either the node itself or a
 * scalar component's entity, and exposed as the rule's source entity. Both properties go through
 * the base class's value store and are persisted by the static element definition. Validation
 * blocks activation while no node is chosen, and only Equal and NotEqual are offered as operators.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter
{
    using System;
    using System.Collections.Generic;
    using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
    using ch.AlraBex.Lantaria.Localization.Packages.Common;
    using ch.AlraBex.Lantaria.ObjectDefinition;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;

    [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.FilterSettings))]
    public class SeverityFilterRuleSettings : FilterRuleSettings, IMeasurementFilterRuleSettings, IEntityBasedFilterRuleSettings
    {
        #region Constructors/Finalizers

        /// <summary>
        /// New instances default to Equal, the first of the two supported operators.
        /// </summary>
        public SeverityFilterRuleSettings()
        {
            this.Initialize();
        }

        /// <summary>
        /// Used by the persistence definition's factory to build an instance with a known id.
        /// </summary>
        public SeverityFilterRuleSettings(Guid id)
            : base(id)
        {
        }

        #endregion

        #region Properties

        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.Value))]
        public AlarmBooleanEntityLimit Value
        {
            get { return this.GetValue<AlarmBooleanEntityLimit>(); }
            set { this.SetValue(value); }
        }

        [LocalizedDisplayName(typeof(LogicalExpression), nameof(LogicalExpression.SelectedNode))]
        public IConfigurationNode ConfigurationNode
        {
            get { return this.GetValue<IConfigurationNode>(); }
            set { this.SetValue(value); }
        }

        /// <summary>
        /// Resolves the chosen node. A node that is itself a data entity is returned as is, and a
        /// scalar component yields its data entity. Any other node, or an unset one, gives null.
        /// </summary>
        public IDataEntity DataEntity
        {
            get
            {
                switch (ConfigurationNode)
                {
                    case IDataEntity d:
                        return d;

                    case IScalarComponent c:
                        return c.DataEntity;

                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Exposes the resolved data entity through the entity-based settings interface, so it is
        /// null whenever DataEntity is.
        /// </summary>
        public ILantariaEntity SourceEntity
        {
            get { return this.DataEntity; }
        }

        /// <summary>
        /// A single array created per instance; the settings support only equality tests against
        /// the limit value.
        /// </summary>
        public override IEnumerable<ComparisonOperator> SupportedComparisonOperators { get; } = new ComparisonOperator[]
        {
            ComparisonOperator.Equal,
            ComparisonOperator.NotEqual
        };

        #endregion

        #region Protected Properties
        protected override ConfigurationNodeType NodeType
        {
            get { return ConfigurationNodeTypeProvider.MeasurementSeverityFilterRuleSettings; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// No child nodes: the referenced configuration node is held as a property value, not as a
        /// child.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        /// <summary>
        /// Adds one rule on top of the base rules: a missing configuration node is reported at
        /// activation-error level with the source-must-be-set message.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
            var rules = base.GetValidationRules();

            var collectionRules = new List<IValidationRule>
            {
                new IsNotNullValidationRule<SeverityFilterRuleSettings, IConfigurationNode>(
                    ValidationResultLevel.ActivationError,
                    (SeverityFilterRuleSettings settings) => settings.ConfigurationNode,
                    (_) => LogicalExpression.TheSourceMustBeSet)
            };

            // The new rule and the base rule set are combined under this instance's runtime type.
            return new ValidationRuleSet(this.GetType(), collectionRules, rules);
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            this.ComparisonOperator = ComparisonOperator.Equal;
        }

        #endregion

        #region Fields
        /// <summary>
        /// Persists Value and ConfigurationNode by name and creates instances through the id
        /// constructor. The base class's definition is passed as the last argument.
        /// </summary>
        public static readonly PersistedElementDefinition<SeverityFilterRuleSettings> PersistanceDefinition =
            new PersistedElementDefinition<SeverityFilterRuleSettings>(
                nameof(SeverityFilterRuleSettings),
                new IPropertyDefinition<SeverityFilterRuleSettings>[]
                {
                    new ObjectDefinition<SeverityFilterRuleSettings, AlarmBooleanEntityLimit>(
                        nameof(Value),
                        n => n.Value,
                        (n, v) => n.Value = v,
                        false),
                    new ObjectDefinition<SeverityFilterRuleSettings, IConfigurationNode>(
                        nameof(ConfigurationNode),
                        n => n.ConfigurationNode,
                        (n, v) => n.ConfigurationNode = v,
                        false)
                },
                id => new SeverityFilterRuleSettings(id),
                FilterRuleSettings.PersistanceDefinition);
        #endregion
    }
}

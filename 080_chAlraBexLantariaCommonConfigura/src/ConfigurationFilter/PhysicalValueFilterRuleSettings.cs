/*
 * Holds the settings of a filter rule that compares a PhysicalValue, using any of six relational
 * operators, against data reached through a selected configuration node. The node is resolved to a
 * data entity on each read, and that entity also serves as SourceEntity. Validation adds
 * activation errors for a missing node, a missing value, or a value without a unit. A static
 * persistence definition, chained to the base filter definition, stores both properties and
 * rebuilds instances from their Guid.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.Collections.Generic;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

[LocalizedDisplayName(typeof(LogicalExpression), "FilterSettings")]
public class PhysicalValueFilterRuleSettings : FilterRuleSettings, IMeasurementFilterRuleSettings, IEntityBasedFilterRuleSettings
{
    public static readonly PersistedElementDefinition<PhysicalValueFilterRuleSettings> PersistanceDefinition;

    /// <summary>
    /// All six operators are offered because physical values can be ordered; Initialize picks Equal
    /// as the starting operator.
    /// </summary>
    public override IEnumerable<ComparisonOperator> SupportedComparisonOperators { get; } =
    [
        ComparisonOperator.Greater,
        ComparisonOperator.GreaterOrEqual,
        ComparisonOperator.Less,
        ComparisonOperator.LessOrEqual,
        ComparisonOperator.Equal,
        ComparisonOperator.NotEqual
    ];

    protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.PhysicalValueFilterRuleSettings;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    [LocalizedDisplayName(typeof(LogicalExpression), "Value")]
    public PhysicalValue Value
    {
        get => GetValue<PhysicalValue>();
        set => SetValue(value);
    }

    [LocalizedDisplayName(typeof(LogicalExpression), "SelectedNode")]
    public IConfigurationNode ConfigurationNode
    {
        get => GetValue<IConfigurationNode>();
        set => SetValue(value);
    }

    /// <summary>
    /// Resolved on every read rather than stored. A node that is itself an IDataEntity is returned
    /// as it is, and an IScalarComponent yields its DataEntity property. Any other node, or no node
    /// at all, gives null.
    /// </summary>
    public IDataEntity DataEntity
    {
        get
        {
            return ConfigurationNode switch
            {
                IDataEntity entity => entity,
                IScalarComponent scalar => scalar.DataEntity,
                _ => null
            };
        }
    }

    public Items.ILantariaEntity SourceEntity => DataEntity;

    public PhysicalValueFilterRuleSettings()
    {
        Initialize();
    }

    /// <summary>
    /// Unlike the other filter settings here, this Guid constructor also calls Initialize, so
    /// instances built by the persistence factory start with Equal as well.
    /// </summary>
    public PhysicalValueFilterRuleSettings(Guid id)
        : base(id)
    {
        Initialize();
    }

    protected override void GetChildren(List<IConfigurationNode> children)
    {
    }

    /// <summary>
    /// The source rule checks ConfigurationNode itself, not the DataEntity resolved from it.
    /// </summary>
    public override ValidationRuleSet GetValidationRules()
    {
        var validationRuleSet = base.GetValidationRules();
        // The unit rule compares Value.Unit with the system NoUnit entry. Its trailing predicate
        // limits the rule to a non-null Value, because the selector would otherwise dereference
        // null; the rule before it already reports a missing Value.
        var rules = new List<IValidationRule>
        {
            new IsNotNullValidationRule<PhysicalValueFilterRuleSettings, IConfigurationNode>(
                result: ValidationResultLevel.ActivationError,
                selector: o => o.ConfigurationNode,
                getMessage: _ => LogicalExpression.TheSourceMustBeSet),
            new IsNotNullValidationRule<PhysicalValueFilterRuleSettings, PhysicalValue>(
                result: ValidationResultLevel.ActivationError,
                o => o.Value,
                _ => LogicalExpression.TheValueMustBeSet),
            new NotEqualsValidationRule<PhysicalValueFilterRuleSettings, Unit>(
                level: ValidationResultLevel.ActivationError,
                o => o.Value.Unit,
                _ => SystemUnitsProvider.Units.NoUnit,
                _ => "Please select a unit",
                o => o.Value != null)
        };

        return new ValidationRuleSet(GetType(), rules, validationRuleSet);
    }

    private void Initialize()
    {
        ComparisonOperator = ComparisonOperator.Equal;
    }

    static PhysicalValueFilterRuleSettings()
    {
        var id = GuidProvider.GetNodeTypeGuid(ConfigurationNodeTypeProvider.PhysicalValueFilterRuleSettings);
        // Value is flagged isPersisted explicitly, while ConfigurationNode uses the default of
        // that flag.
        var properties = new IPropertyDefinition<PhysicalValueFilterRuleSettings>[]
        {
            new ObjectDefinition<PhysicalValueFilterRuleSettings, PhysicalValue>(PropertyId.Value, n => n.Value, (n, v) => n.Value = v, isPersisted: true),
            new ObjectDefinition<PhysicalValueFilterRuleSettings, IConfigurationNode>(PropertyId.ConfigurationNode, n => n.ConfigurationNode, (n, v) => n.ConfigurationNode = v)
        };
        PersistanceDefinition = new PersistedElementDefinition<PhysicalValueFilterRuleSettings>(id, properties, id => new PhysicalValueFilterRuleSettings(id), FilterRuleSettings.PersistanceDefinition);
    }
}

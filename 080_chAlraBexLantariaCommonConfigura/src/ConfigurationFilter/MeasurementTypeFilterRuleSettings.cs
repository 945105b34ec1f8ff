/*
 * Holds the settings of a filter rule that matches a MeasurementType using Equal or NotEqual. The
 * value lives in the base class's property store, and new instances default to Equal and Scalar. A
 * static persistence definition, chained to the base filter definition, records Value under
 * PropertyId.Value and rebuilds instances from their Guid.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.Collections.Generic;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

public class MeasurementTypeFilterRuleSettings : FilterRuleSettings
{
    public static readonly PersistedElementDefinition<MeasurementTypeFilterRuleSettings> PersistanceDefinition;
    public override IEnumerable<ComparisonOperator> SupportedComparisonOperators { get; } =
    [
        ComparisonOperator.Equal, ComparisonOperator.NotEqual
    ];

    protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.MeasurementTypeFilterRuleSettings;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    [LocalizedDisplayName(typeof(LogicalExpression), "Value")]
    public MeasurementType Value
    {
        get => GetValue<MeasurementType>();
        set => SetValue(value);
    }

    /// <summary>
    /// Defaults apply only to newly created rules; the Guid constructor used by the persistence
    /// factory does not call Initialize.
    /// </summary>
    public MeasurementTypeFilterRuleSettings()
    {
        Initialize();
    }

    public MeasurementTypeFilterRuleSettings(Guid id)
        : base(id)
    {
    }

    /// <summary>
    /// No child nodes are reported for this rule.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
    }

    private void Initialize()
    {
        ComparisonOperator = ComparisonOperator.Equal;
        Value = MeasurementType.Scalar;
    }

    static MeasurementTypeFilterRuleSettings()
    {
        // The definition id is derived from the node type, so every instance of this class shares
        // one definition id.
        var id = GuidProvider.GetNodeTypeGuid(ConfigurationNodeTypeProvider.MeasurementTypeFilterRuleSettings);
        var properties = new IPropertyDefinition<MeasurementTypeFilterRuleSettings>[]
        {
            new ObjectDefinition<MeasurementTypeFilterRuleSettings, MeasurementType>(PropertyId.Value, n => n.Value, (n, v) => n.Value = v, isPersisted: true)
        };
        PersistanceDefinition = new PersistedElementDefinition<MeasurementTypeFilterRuleSettings>(id, properties, id => new MeasurementTypeFilterRuleSettings(id), FilterRuleSettings.PersistanceDefinition);
    }
}

/*
 * Holds the settings of a filter rule that pairs a selected machine state with a boolean value,
 * and allows only Equal as the comparison operator. Both properties are kept in the base class's
 * property store through GetValue and SetValue. Validation extends the inherited rules with a null
 * check on the machine state. A static persistence definition, chained to the base filter
 * definition, maps the properties by PropertyId and rebuilds instances through the Guid
 * constructor.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using MachineryTexts = ch.AlraBex.Lantaria.Localization.Clients.Configurators.Machinery;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

[LocalizedDisplayName(typeof(LogicalExpression), "FilterSettings")]
public class MachineStateActiveFilterRuleSettings : FilterRuleSettings, IStateFilterRuleSettings, IEntityBasedFilterRuleSettings
{
    public static readonly PersistedElementDefinition<MachineStateActiveFilterRuleSettings> PersistanceDefinition;

    /// <summary>
    /// There is a single operator: because Value is a boolean, Equal against false already
    /// expresses the negated case.
    /// </summary>
    public override IEnumerable<ComparisonOperator> SupportedComparisonOperators { get; } =
    [
        ComparisonOperator.Equal
    ];

    protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.MachineStateActiveFilterRuleSettings;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    [LocalizedDisplayName(typeof(LogicalExpression), "Value")]
    public bool Value
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    [LocalizedDisplayName(typeof(MachineryTexts), "MachineState")]
    public IMachineState MachineState
    {
        get => GetValue<IMachineState>();
        set => SetValue(value);
    }

    /// <summary>
    /// StateEntity and SourceEntity both return the same MachineState reference, so both are null
    /// until a state is selected.
    /// </summary>
    public ILantariaStateEntity StateEntity => MachineState;

    public Items.ILantariaEntity SourceEntity => StateEntity;

    /// <summary>
    /// New rules start as Equal with Value true. The Guid constructor below skips this step, and it
    /// is the one the persistence factory calls.
    /// </summary>
    public MachineStateActiveFilterRuleSettings()
    {
        Initialize();
    }

    public MachineStateActiveFilterRuleSettings(Guid id)
        : base(id)
    {
    }

    /// <summary>
    /// Contributes no children; the selected MachineState is not added to the list.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
    }

    /// <summary>
    /// Builds on the inherited rule set and adds an ActivationError when MachineState is null. The
    /// new set is keyed by the runtime type and carries the base set along.
    /// </summary>
    public override ValidationRuleSet GetValidationRules()
    {
        var validationRuleSet = base.GetValidationRules();
        var rules = new List<IValidationRule>
        {
            new IsNotNullValidationRule<MachineStateActiveFilterRuleSettings, IConfigurationNode>(
                result: ValidationResultLevel.ActivationError,
                selector: o => o.MachineState,
                getMessage: _ => LogicalExpression.MachineStateMustBeSet)
        };

        return new ValidationRuleSet(GetType(), rules, validationRuleSet);
    }

    private void Initialize()
    {
        ComparisonOperator = ComparisonOperator.Equal;
        Value = true;
    }

    static MachineStateActiveFilterRuleSettings()
    {
        var id = GuidProvider.GetNodeTypeGuid(ConfigurationNodeTypeProvider.MachineStateActiveFilterRuleSettings);
        // Value is flagged isPersisted explicitly, while MachineState uses whatever default
        // ObjectDefinition has for that flag.
        var properties = new IPropertyDefinition<MachineStateActiveFilterRuleSettings>[]
        {
            new ObjectDefinition<MachineStateActiveFilterRuleSettings, bool>(PropertyId.Value, n => n.Value, (n, v) => n.Value = v, isPersisted: true),
            new ObjectDefinition<MachineStateActiveFilterRuleSettings, IMachineState>(PropertyId.MachineState, n => n.MachineState, (n, v) => n.MachineState = v)
        };
        // Passing FilterRuleSettings.PersistanceDefinition chains this definition to the base one,
        // and the factory lambda recreates a node with its stored id.
        PersistanceDefinition = new PersistedElementDefinition<MachineStateActiveFilterRuleSettings>(id, properties, id => new MachineStateActiveFilterRuleSettings(id), FilterRuleSettings.PersistanceDefinition);
    }
}

/*
 * Wraps one static data value as a test value inside a configuration node, persisted as
 * staticDataTestValue with a single value property typed by the IStaticData interface, so scalar,
 * vector or phasor data fit it.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues.StaticData;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues;

public class StaticDataTestValue: ConfigurationNodeChild, ITestValue
{
    public static readonly PersistedElementDefinition<StaticDataTestValue> PersistanceDefinition = new PersistedElementDefinition<StaticDataTestValue>(
        "staticDataTestValue",
        new IPropertyDefinition<StaticDataTestValue>[] { 
            new ObjectDefinition<StaticDataTestValue, IStaticData>(
                "value", 
                n => n.Value, 
                (n,v) => n.Value = v,
                true)
        },
        () => new StaticDataTestValue());

    public StaticDataTestValue()
    {
        // Every new instance, including those built by the persistence factory, starts with scalar
        // zero rather than a null value.
        Value = new ScalarData(0.0f);
    }
    
    [LocalizedDisplayName(typeof(DiagnosticRule), nameof(DiagnosticRule.TestValue))]
    public IStaticData Value
    {
        // Value and Parent are kept through the base node's GetValue and SetValue, not in fields
        // of this class.
        get => GetValue<IStaticData>();
        set => SetValue(value);
    }
    
    public IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc/>
    public FormulaInputSettings Parent
    {
        get => GetValue<FormulaInputSettings>();
        set => SetValue(value);
    }
}

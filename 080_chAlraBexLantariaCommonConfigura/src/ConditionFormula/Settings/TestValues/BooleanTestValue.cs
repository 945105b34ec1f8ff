/*
 * Holds a boolean test value for a formula input. Value is read and written through the node's
 * GetValue and SetValue and is the only property in the persistence definition, which creates
 * instances through the parameterless constructor. Parent points back to the owning
 * FormulaInputSettings and is not persisted here.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues
{
    public class BooleanTestValue : ConfigurationNodeChild, ITestValue
    {

        public static readonly PersistedElementDefinition<BooleanTestValue> PersistanceDefinition =
    new PersistedElementDefinition<BooleanTestValue>(
        nameof(BooleanTestValue),
        new IPropertyDefinition<BooleanTestValue>[]
        {
        new ObjectDefinition<BooleanTestValue, bool>(
            nameof(Value),
            conf => conf.Value,
            (conf, v) => conf.Value = v,
            true),
        },
        () => new BooleanTestValue());

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        [LocalizedDisplayName(typeof(DiagnosticRule), nameof(DiagnosticRule.TestValue))]
        public bool Value
        {
            get
            {
                return GetValue<bool>(nameof(Value));
            }
            set
            {
                SetValue(value, nameof(Value));
            }
        }

        /// <summary>
        /// Unlike the read-only Parent on MeasurementValueFormulaInputSettings, this one can be set
        /// directly.
        /// </summary>
        public FormulaInputSettings Parent
        {
            get
            {
                return GetValue<FormulaInputSettings>(nameof(Parent));
            }
            set
            {
                SetValue(value, nameof(Parent));
            }
        }

        public BooleanTestValue()
        {
            // New instances, including those built by the persistence factory, start with Value
            // set to true.
            Value = true;
        }
    }
}

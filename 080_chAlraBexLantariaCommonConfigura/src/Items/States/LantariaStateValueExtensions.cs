/*
 * Converts a severity level into the matching alarm state value from
 * StatesDefinitionProvider.AlarmState.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States;

public static class LantariaStateValueExtensions
{
    public static ILantariaStateValue GetStateValue(this SeverityLevel severityLevel)
    {
        ILantariaStateValue stateValue = null;

        // The levels are tested in a fixed order and the first match wins. Each test calls Equals
        // with true as its second argument.
        if (severityLevel.Equals(SeverityLevel.Severity0, true))
        {
            stateValue = StatesDefinitionProvider.AlarmState.Severity0;
        }
        else if (severityLevel.Equals(SeverityLevel.Severity1, true))
        {
            stateValue = StatesDefinitionProvider.AlarmState.Severity1;
        }
        else if (severityLevel.Equals(SeverityLevel.Severity2, true))
        {
            stateValue = StatesDefinitionProvider.AlarmState.Severity2;
        }
        else if (severityLevel.Equals(SeverityLevel.Severity3, true))
        {
            stateValue = StatesDefinitionProvider.AlarmState.Severity3;
        }
        else if (severityLevel.Equals(SeverityLevel.Severity4, true))
        {
            stateValue = StatesDefinitionProvider.AlarmState.Severity4;
        }
        else if (severityLevel.Equals(SeverityLevel.Unknown, true))
        {
            stateValue = StatesDefinitionProvider.AlarmState.Unknown;
        }

        // Null when the level matches none of the six cases.
        return stateValue;
    }
}

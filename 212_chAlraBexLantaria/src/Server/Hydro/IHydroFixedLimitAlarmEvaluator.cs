/*
 * Alarm evaluator contract adding one call that maps a float amplitude to a severity.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;

namespace ch.AlraBex.Lantaria.Server.Hydro
{
    public interface IHydroFixedLimitAlarmEvaluator : IAlarmEvaluator
    {
        SeverityLevel EvaluateSeverity(float amplitude);
    }
}

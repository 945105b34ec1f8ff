/*
 * Turns a HydroPoleGapGroupFixedLimitAlarm configuration into an evaluator through one shared
 * factory instance. AlarmType names the only alarm class it accepts, and other alarms raise an
 * ArgumentException.
 */
using System;

using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;

namespace ch.AlraBex.Lantaria.Server.Hydro
{
  internal sealed class HydroPoleGapGroupFixedLimitAlarmEvaluatorFactory : IAlarmEvaluatorFactory
  {
    #region IAlarmEvaluatorFactory implementation

    public Type AlarmType { get; } = typeof(HydroPoleGapGroupFixedLimitAlarm);

    /// <summary>
    /// Private so the static Instance is the only object of this type.
    /// </summary>
    private HydroPoleGapGroupFixedLimitAlarmEvaluatorFactory()
    {
    }

    public IAlarmEvaluator CreateAlarmEvaluator(ch.AlraBex.Lantaria.Common.Configuration.Alarms.IAlarm alarm)
    {
      var sa = alarm as HydroPoleGapGroupFixedLimitAlarm;
      // The `as` cast gives null for other alarm classes, sending them to the throw branch.
      if (sa is not null)
      {
        return new ch.AlraBex.Lantaria.Server.Hydro.HydroPoleGapGroupFixedLimitAlarmEvaluator(sa);
      }
      else
      {
        // The message names the received alarm by its Name, not by its type.
        throw new ArgumentException("Expecting alarm parameter of type " + nameof(HydroPoleGapGroupFixedLimitAlarm) + ", got " + alarm.Name + " instead.");
      }
    }

    #endregion

    /// <summary>
    /// Created once during type initialization and shared by all callers.
    /// </summary>
    public static HydroPoleGapGroupFixedLimitAlarmEvaluatorFactory Instance { get; } = new HydroPoleGapGroupFixedLimitAlarmEvaluatorFactory();
  }
}

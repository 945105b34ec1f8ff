/*
 * Turns a HydroFixedLimitAlarm configuration into an evaluator through one shared factory
 * instance. AlarmType names the only alarm class it accepts, and any other alarm is rejected.
 */
using System;

using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;

namespace ch.AlraBex.Lantaria.Server.Hydro
{
  internal sealed class HydroFixedLimitAlarmEvaluatorFactory : IAlarmEvaluatorFactory
  {
    #region IAlarmEvaluatorFactory implementation

    public Type AlarmType { get; } = typeof(HydroFixedLimitAlarm);

    /// <summary>
    /// Private so the static Instance is the only object of this type.
    /// </summary>
    private HydroFixedLimitAlarmEvaluatorFactory()
    {
    }

    public IAlarmEvaluator CreateAlarmEvaluator(ch.AlraBex.Lantaria.Common.Configuration.Alarms.IAlarm alarm)
    {
      var sa = alarm as HydroFixedLimitAlarm;
      // The `as` cast yields null for any other alarm class, which routes it to the exception
      // branch.
      if (sa is not null)
      {
        // Each call builds a fresh evaluator, so evaluators are not shared between alarms.
        return new ch.AlraBex.Lantaria.Server.Hydro.HydroFixedLimitAlarmEvaluator(sa);
      }
      else
      {
        throw new ArgumentException("Expecting alarm parameter of type " + nameof(HydroFixedLimitAlarm) + ", got " + alarm.Name + " instead.");
      }
    }

    #endregion

    public static HydroFixedLimitAlarmEvaluatorFactory Instance { get; } = new HydroFixedLimitAlarmEvaluatorFactory();
  }
}

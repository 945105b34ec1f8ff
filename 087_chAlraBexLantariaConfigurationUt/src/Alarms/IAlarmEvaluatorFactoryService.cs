using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Alarms
{
  /// <summary>Service for computing the severity level of different items via <see cref="IAlarmEvaluator"/> and <see cref="IAlarmEvaluatorFactory"/>.</summary>
  [PublicAPI]
  public interface IAlarmEvaluatorFactoryService
  {
    /// <summary>Register an <see cref="IAlarmEvaluatorFactory"/>.</summary>
    /// <param name="factory">Instance of factory of alarm evaluator.</param>
    void RegisterAlarmEvaluatorFactory(IAlarmEvaluatorFactory factory);

    /// <summary>Unregister an <see cref="IAlarmEvaluatorFactory"/>.</summary>
    /// <param name="factory">Instance of factory of alarm evaluator.</param>
    void UnregisterAlarmEvaluatorFactory(IAlarmEvaluatorFactory factory);

    /// <summary>Create a <see cref="IAlarmEvaluator"/> for a corresponding alarm <see cref="IAlarm.Type"/>.</summary>
    /// <param name="alarm"><see cref="IAlarm"/> set of parameters.</param>
    /// <param name="alarmEvaluator">Instance of a corresponding <see cref="IAlarmEvaluator"/>.</param>
    /// <returns>True if success.</returns>
    bool TryCreateAlarmEvaluator(IAlarm alarm, out IAlarmEvaluator alarmEvaluator);
  }
}

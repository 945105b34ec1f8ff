using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Alarms
{
  /// <summary>Factory for computing alarms.</summary>
  [PublicAPI]
  public interface IAlarmEvaluatorFactory
  {
    /// <summary>Get a priority of this instance of factory <see cref="IAlarmEvaluatorFactory"/>.</summary>
    int Priority { get; }

    /// <summary>Check if a factory is applicable for <see cref="LantariaAlarmTypes"/> type.</summary>
    /// <param name="alarm"><see cref="IAlarm"/> tha is checked.</param>
    /// <returns>True if is applicable.</returns>
    bool IsApplicable(IAlarm alarm);

    /// <summary>Create <see cref="IAlarmEvaluator"/> for specific <see cref="IAlarm"/>.</summary>
    /// <param name="alarm"><see cref="IAlarm"/> set of factor.</param>
    /// <returns>Instance of alarm evaluator.</returns>
    IAlarmEvaluator CreateAlarmEvaluator(IAlarm alarm);
  }
}

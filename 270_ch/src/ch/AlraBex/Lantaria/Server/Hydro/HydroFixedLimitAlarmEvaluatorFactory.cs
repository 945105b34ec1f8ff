using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using System;

namespace ch.AlraBex.Lantaria.Server.Hydro
{
    /// <summary>
    /// Creates evaluators for single-measurement hydro fixed-limit alarms. Only the shared instance
    /// exists, because the constructor is private.
    /// </summary>
    internal sealed class HydroFixedLimitAlarmEvaluatorFactory : IAlarmEvaluatorFactory
    {
        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static HydroFixedLimitAlarmEvaluatorFactory Instance { get; } = new HydroFixedLimitAlarmEvaluatorFactory();

        /// <summary>
        /// Gets the priority of this factory. Use value between 0 and 100. Default is 0.
        /// </summary>
        public int Priority => 100;

        /// <summary>
        /// Empty private constructor to ensure the singleton semantic.
        /// </summary>
        private HydroFixedLimitAlarmEvaluatorFactory()
        { }

        /// <summary>
        /// Verifies if this factory can create an evaluator for the given alarm.
        /// </summary>
        /// <param name="alarm">The alarm for which the evaluator should be created.</param>
        /// <returns>true, if this factory can create an evaluator for this alarm; </returns>
        public bool IsApplicable(IAlarm alarm)
        {
            // Exact type test, so any alarm that is not a HydroFixedLimitAlarm is left to other
            // factories.
            return alarm is HydroFixedLimitAlarm;
        }

        /// <summary>
        /// Creates a <see cref="IAlarmEvaluator"/> for the given alarm.
        /// </summary>
        /// <param name="alarm">The alarm for which the evaluator should be created.</param>
        /// <returns>The evaluator for the given alarm.</returns>
        /// <exception cref="ArgumentException">The given alarm is not supported by this factory.</exception>
        public IAlarmEvaluator CreateAlarmEvaluator(IAlarm alarm)
        {
            // Callers should check IsApplicable first; an alarm of another type reaches the throw
            // below.
            if (alarm is HydroFixedLimitAlarm hydroAlarm)
            {
                return new HydroFixedLimitAlarmEvaluator(hydroAlarm);
            }

            // The message reads alarm.Name, so a null alarm fails here with a
            // NullReferenceException rather than this ArgumentException.
            throw new ArgumentException($@"The given alarm '{alarm.Name}' is not supported by this factory.");
        }
    }
}

using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using System;

namespace ch.AlraBex.Lantaria.Server.Hydro
{
    /// <summary>
    /// Creates evaluators for pole-gap group fixed-limit alarms. It mirrors the single-measurement
    /// factory, and the private constructor keeps it to one shared instance.
    /// </summary>
    internal sealed class HydroPoleGapGroupFixedLimitAlarmEvaluatorFactory : IAlarmEvaluatorFactory
    {
        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static HydroPoleGapGroupFixedLimitAlarmEvaluatorFactory Instance { get; } = new HydroPoleGapGroupFixedLimitAlarmEvaluatorFactory();

        /// <summary>
        /// Gets the priority of this factory. Use value between 0 and 100. Default is 0.
        /// </summary>
        public int Priority => 100;

        /// <summary>
        /// Empty private constructor to ensure the singleton semantic.
        /// </summary>
        private HydroPoleGapGroupFixedLimitAlarmEvaluatorFactory()
        { }

        /// <summary>
        /// Verifies if this factory can create an evaluator for the given alarm.
        /// </summary>
        /// <param name="alarm">The alarm for which the evaluator should be created.</param>
        /// <returns>true, if this factory can create an evaluator for this alarm; </returns>
        public bool IsApplicable(IAlarm alarm)
        {
            // Only HydroPoleGapGroupFixedLimitAlarm instances are accepted, so single-measurement
            // hydro alarms still go to their own factory.
            return alarm is HydroPoleGapGroupFixedLimitAlarm;
        }

        /// <summary>
        /// Creates a <see cref="IAlarmEvaluator"/> for the given alarm.
        /// </summary>
        /// <param name="alarm">The alarm for which the evaluator should be created.</param>
        /// <returns>The evaluator for the given alarm.</returns>
        /// <exception cref="ArgumentException">The given alarm is not supported by this factory.</exception>
        public IAlarmEvaluator CreateAlarmEvaluator(IAlarm alarm)
        {
            // The pattern match both checks the type and supplies the typed alarm that the
            // evaluator constructor needs.
            if (alarm is HydroPoleGapGroupFixedLimitAlarm hydroAlarm)
            {
                return new HydroPoleGapGroupFixedLimitAlarmEvaluator(hydroAlarm);
            }

            // Reading alarm.Name means a null alarm throws a NullReferenceException before this
            // exception is built.
            throw new ArgumentException($@"The given alarm '{alarm.Name}' is not supported by the {nameof(HydroPoleGapGroupFixedLimitAlarmEvaluatorFactory)}.");
        }
    }
}

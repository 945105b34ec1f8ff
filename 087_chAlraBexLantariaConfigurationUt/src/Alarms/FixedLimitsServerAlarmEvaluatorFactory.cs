namespace ch.AlraBex.Lantaria.Configuration.Utils.Alarms
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

    /// <summary>
    /// A <see cref="IAlarmEvaluatorFactory"/> to create an evaluator for fixed limits server alarms.
    /// This is the default alarm evaluator factory, which is able to evaluate all alarms based on configured limits.
    /// </summary>
    public sealed class FixedLimitsServerAlarmEvaluatorFactory : IAlarmEvaluatorFactory
    {
        /// <summary>
        /// Singleton; the constructor is private.
        /// </summary>
        public static FixedLimitsServerAlarmEvaluatorFactory Instance { get; } = new FixedLimitsServerAlarmEvaluatorFactory();

        /// <inheritdoc/>
        public int Priority { get { return 10; } }

        /// <summary>
        /// Prevents a default instance of the <see cref="FixedLimitsServerAlarmEvaluatorFactory"/> class from being created.
        /// </summary>
        private FixedLimitsServerAlarmEvaluatorFactory() { }

        /// <inheritdoc/>
        public bool IsApplicable(IAlarm alarm)
        {
            return alarm is IFixedLimitsServerAlarm;
        }

        /// <inheritdoc/>
        public IAlarmEvaluator CreateAlarmEvaluator(IAlarm alarm)
        {
            // Checked again here because callers may skip IsApplicable; any other alarm type is
            // rejected.
            if (!(alarm is IFixedLimitsServerAlarm fixedLimitsAlarm))
            {
                throw new ArgumentException("The alarm with name '" + alarm.Name + "' is not applicable to the '" + nameof(FixedLimitsServerAlarmEvaluatorFactory) + "'.");
            }

            return new FixedLimitsServerAlarmEvaluator(fixedLimitsAlarm);
        }
    }
}

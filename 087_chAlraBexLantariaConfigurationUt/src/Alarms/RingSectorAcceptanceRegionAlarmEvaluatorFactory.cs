namespace ch.AlraBex.Lantaria.Configuration.Utils.Alarms
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

    /// <summary>
    /// A <see cref="IAlarmEvaluatorFactory"/> to create an evaluator for <see cref="RingSectorAcceptanceRegionServerAlarm"/>.
    /// </summary>
    internal sealed class RingSectorAcceptanceRegionAlarmEvaluatorFactory : IAlarmEvaluatorFactory
    {
        public static RingSectorAcceptanceRegionAlarmEvaluatorFactory Instance { get; } = new RingSectorAcceptanceRegionAlarmEvaluatorFactory();

        /// <inheritdoc/>
        public int Priority { get { return 100; } }

        /// <summary>
        /// Prevents a default instance of the <see cref="RingSectorAcceptanceRegionAlarmEvaluatorFactory"/> class from being created.
        /// </summary>
        private RingSectorAcceptanceRegionAlarmEvaluatorFactory() { }

        /// <inheritdoc/>
        public bool IsApplicable(IAlarm alarm)
        {
            return alarm is RingSectorAcceptanceRegionServerAlarm;
        }

        /// <inheritdoc/>
        public IAlarmEvaluator CreateAlarmEvaluator(IAlarm alarm)
        {
            if (!(alarm is RingSectorAcceptanceRegionServerAlarm ringSectorAcceptanceRegionAlarm))
            {
                throw new ArgumentException("The alarm with name '" + alarm.Name + "' is not applicable to the '" + nameof(RingSectorAcceptanceRegionAlarmEvaluatorFactory) + "'.");
            }

            return new RingSectorAcceptanceRegionAlarmEvaluator(ringSectorAcceptanceRegionAlarm);
        }
    }
}

/*
 * Picks an alarm evaluator for an alarm by asking a list of registered factories. The constructor
 * registers the fixed-limits and ring-sector factories, and callers may add or remove others.
 * TryCreateAlarmEvaluator hands the alarm to the applicable factory with the highest priority.
 */
namespace ch.AlraBex.Lantaria.Configuration.Utils.Alarms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

    /// <summary>
    /// Factory service to create instances of <see cref="IAlarmEvaluator"/>.
    /// </summary>
    public class AlarmEvaluatorFactoryService : IAlarmEvaluatorFactoryService
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(AlarmEvaluatorFactoryService));

        /// <summary>
        /// Keeps registration order and holds each factory at most once, because
        /// RegisterAlarmEvaluatorFactory ignores duplicates.
        /// </summary>
        private readonly List<IAlarmEvaluatorFactory> _factories = new List<IAlarmEvaluatorFactory>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmEvaluatorFactoryService"/> class.
        /// </summary>
        public AlarmEvaluatorFactoryService()
        {
            this.RegisterAlarmEvaluatorFactory(FixedLimitsServerAlarmEvaluatorFactory.Instance);
            this.RegisterAlarmEvaluatorFactory(RingSectorAcceptanceRegionAlarmEvaluatorFactory.Instance);
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static IAlarmEvaluatorFactoryService Instance { get; } = new AlarmEvaluatorFactoryService();

        /// <see cref="IAlarmEvaluatorFactoryService.RegisterAlarmEvaluatorFactory"/>
        public void RegisterAlarmEvaluatorFactory(IAlarmEvaluatorFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            // A repeated registration is logged and ignored rather than thrown, so the list stays
            // unchanged.
            if (this._factories.Contains(factory))
            {
                _logger.Warning("Factory '" + factory.GetType().Name + "' is already registered.");

                return;
            }

            this._factories.Add(factory);
        }

        /// <see cref="IAlarmEvaluatorFactoryService.UnregisterAlarmEvaluatorFactory"/>
        public void UnregisterAlarmEvaluatorFactory(IAlarmEvaluatorFactory factory)
        {
            // Removing a factory that is not registered, or null, makes List.Remove return false,
            // and that result is ignored.
            this._factories.Remove(factory);
        }

        /// <see cref="IAlarmEvaluatorFactoryService.TryCreateAlarmEvaluator"/>
        public bool TryCreateAlarmEvaluator(IAlarm alarm, out IAlarmEvaluator alarmEvaluator)
        {
            if (alarm == null)
            {
                throw new ArgumentNullException(nameof(alarm));
            }

            // Factories are tried from the highest Priority down, so the ring-sector factory (100)
            // is asked before the fixed-limits one (10). OrderByDescending is stable, so equal
            // priorities keep registration order. FirstOrDefault yields null when no factory
            // applies.
            var factory = this._factories.OrderByDescending(f => f.Priority).FirstOrDefault(f => f.IsApplicable(alarm));
            if (factory == null)
            {
                alarmEvaluator = null;

                return false;
            }

            alarmEvaluator = factory.CreateAlarmEvaluator(alarm);

            return true;
        }
    }
}

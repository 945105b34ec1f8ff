using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    /// <summary>
    /// Base for DMS XTran fixed limit alarm editor factory.
    /// </summary>
    public abstract class DmsXtranFixedLimitsAlarmFactoryBase : IAlarmEditorFactory
    {
        readonly ConfigurationNodeType m_type;

        /// <inheritdoc/>
        public abstract bool IsSupported(IDataEntity entity);

        /// <inheritdoc/>
        public abstract IAlarm CreateAndAddAlarm(IDataEntity entity);

        /// <inheritdoc/>
        public abstract bool RemoveAlarm(IAlarm alarm, IDataEntity entity);

        /// <summary>
        /// Explicit implementation: the alarm type is reachable only through the interface and
        /// never changes after construction.
        /// </summary>
        ConfigurationNodeType IAlarmEditorFactory.AlarmType => m_type;

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXtranFixedLimitsAlarmFactoryBase"/> class.
        /// </summary>
        /// <param name="type">Configuration node type.</param>
        protected DmsXtranFixedLimitsAlarmFactoryBase(ConfigurationNodeType type)
        {
            m_type = type;
        }

        /// <inheritdoc/>
        public virtual IEnumerable<AlarmEditorControl> CreateControls()
        {
            // Each call builds a new editor control.
            return new AlarmEditorControl[]
            {
               new DmsXtranFixedLimitsAlarmSetup()
            };
        }

        /// <summary>
        /// Tries to create and add alarm on the specified entity.
        /// </summary>
        /// <typeparam name="TEntity">The data entity type.</typeparam>
        /// <typeparam name="TAlarm">The alarm type.</typeparam>
        /// <param name="entity">The data entity.</param>
        /// <param name="creator">Alarm creator.</param>
        /// <param name="setter">Alarm setter action.</param>
        /// <param name="alarm">Created alarm instance (if success).</param>
        /// <returns>Indicates success and failure.</returns>
        protected bool TryCreateAndAddAlarm<TEntity, TAlarm>(IDataEntity entity, Func<TAlarm> creator, Action<TEntity, TAlarm> setter, out TAlarm alarm)
            where TEntity : class, IDataEntity
            where TAlarm : class, IAlarm
        {
            if (entity is TEntity target)
            {
                // The creator runs only after the type check passes, so no alarm is built for an
                // entity of another type or a null one.
                alarm = creator();
                setter(target, alarm);
                return true;
            }
            // On failure the out alarm is null; callers must check the return value before using
            // it.
            alarm = null;
            return false;
        }

        /// <summary>
        /// Tries to remove alarm on the specified entity.
        /// </summary>
        /// <typeparam name="TEntity">The data entity type.</typeparam>
        /// <typeparam name="TAlarm">The alarn type.</typeparam>
        /// <param name="alarm">Alarm instance.</param>
        /// <param name="entity">The data entity.</param>
        /// <param name="getter">Alarm getter func.</param>
        /// <param name="cleaner">Alarm cleaner action.</param>
        /// <param name="result">Flag indicating success of failure.</param>
        /// <returns>Flag indicating successfull case.</returns>
        protected bool TryRemoveAlarm<TEntity, TAlarm>(
            IAlarm alarm, IDataEntity entity, Func<TEntity, TAlarm> getter, Action<TEntity> cleaner, out bool result)
            where TEntity : class, IDataEntity
            where TAlarm : class, IAlarm
        {
            if (entity is TEntity target)
            {
                // With class constraints this == compares references, so only the exact alarm
                // instance attached to the entity is cleared; an equal but different instance
                // leaves the entity unchanged.
                if (getter(target) == alarm)
                {
                    cleaner(target);
                    result = true;
                }
                else
                {
                    result = false;
                }
                // Returning true here means only that the entity has the expected type; result
                // separately says whether the alarm was detached, so a wrong alarm still yields
                // true with result false.
                return true;
            }
            result = false;
            return false;
        }
    }
}

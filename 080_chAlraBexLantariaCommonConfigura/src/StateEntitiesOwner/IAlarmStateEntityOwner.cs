using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner
{
    /// <summary>
    ///     Common members for items that have an alarm state entity (e.g. the measured items).
    ///     This includes alarms as well as alarm sources (meaning entities which define the alarm state).
    /// </summary>
    public interface IAlarmStateEntityOwner : IStateEntitiesOwner
    {
        /// <summary>
        /// Alarm sources are the entities that define the alarm state; source alarms are the alarms
        /// taken from them.
        /// </summary>
        public IEnumerable<ILantariaEntity> GetAlarmSourceEntities();
        public IEnumerable<IAlarm> GetSourceAlarms();
    }
}

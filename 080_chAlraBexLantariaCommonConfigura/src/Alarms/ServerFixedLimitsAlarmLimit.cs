/*
 * A limit that belongs to a server fixed-limits alarm. It takes its active state and its severity
 * from the alarm read through the "Alarm" value, and it caps its time delay at a fixed 300
 * seconds. Its persistence definition adds no properties of its own and chains to the
 * FixedLimitsAlarmLimit definition, so all persisted values come from the base.
 */
using System;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms {
    public class ServerFixedLimitsAlarmLimit : FixedLimitsAlarmLimit {

        #region Persistance

        /// <summary>
        /// Upper bound of 300 seconds, returned by TimeDelayMaxValue and shared by every instance.
        /// </summary>
        private static readonly TimeSpan _maxTimeDelay = TimeSpan.FromSeconds(300);

        /// <summary>
        /// The property list is empty because every persisted value is declared by the base
        /// definition passed last. The factory lambda creates instances with the parameterless
        /// constructor when they are loaded.
        /// </summary>
        public static readonly PersistedElementDefinition<ServerFixedLimitsAlarmLimit> PersistanceDefinition = new PersistedElementDefinition<ServerFixedLimitsAlarmLimit>(
         "ServerFixedLimitsAlarmLimit", 
         new IPropertyDefinition<ServerFixedLimitsAlarmLimit>[] {
         }, 
            () => new ServerFixedLimitsAlarmLimit(),
            FixedLimitsAlarmLimit.PersistanceDefinition);

        public override IElementDefinition ElementDefinition {
            get { return PersistanceDefinition; }
        }

        #endregion

        #region Properties

        [DependsOnProperty("Parent")]
        public ServerFixedLimitsAlarm Alarm {
            get { return GetValue<ServerFixedLimitsAlarm>("Alarm"); }
        }

        public override TimeSpan TimeDelayMaxValue {
            get { return _maxTimeDelay; }
        }

        public override bool IsActive {
            // A disabled limit stays inactive even while the alarm is active. Reading this
            // property requires Alarm to be set, because its IsActive is dereferenced.
            get { return !IsDisabled && Alarm.IsActive; }
        }

        public override SeverityLevel SeverityLevel {
            // The severity is looked up on the alarm, keyed by this limit's EntityLimitType cast
            // to a byte. Limits of different types on the same alarm can therefore report
            // different severities.
            get { return Alarm.GetSeverityLevel((byte)EntityLimitType); }
        }

        #endregion

        #region Constructors

        public ServerFixedLimitsAlarmLimit() { }

        /// <summary>
        /// The limit type is handed to the base class, which the severity lookup above reads.
        /// </summary>
        public ServerFixedLimitsAlarmLimit(AlarmBooleanEntityLimit entityLimitType) : base(entityLimitType) { }

        #endregion
    }
}

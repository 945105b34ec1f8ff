using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Common
{
    /// <summary>
    /// A class that defines a lock identifier for events
    /// </summary>
    public class EventLockIdentifier : LockIdentifier<LantariaEventType>
    {
        #region Constructors

        /// <summary>
        /// Private Constructor
        /// </summary>
        /// <param name="identifier">An identifier</param>
        private EventLockIdentifier(LantariaEventType identifier) : base(new Guid("92B61E93-21D1-4E28-A0C1-8CD62393E23E"), identifier)
        {
        }

        #endregion

        /// <summary>
        /// Gets the singleton instance of this class describing system events
        /// </summary>
        public static EventLockIdentifier SystemInstance { get; } = new EventLockIdentifier(LantariaEventType.SystemGenerated);

        /// <summary>
        /// Gets the singleton instance of this class describing alarm events
        /// </summary>
        public static EventLockIdentifier AlarmInstance { get; } = new EventLockIdentifier(LantariaEventType.Alarm);

        /// <summary>
        /// Gets the singleton instance of this class describing user events
        /// </summary>
        public static EventLockIdentifier UserInstance { get; } = new EventLockIdentifier(LantariaEventType.UserGenerated);

        /// <summary>
        /// Gets the singleton instance of this class describing data diagnostic events
        /// </summary>
        public static EventLockIdentifier DataDiagnosticInstance { get; } = new EventLockIdentifier(LantariaEventType.DataDiagnostic);
    }
}

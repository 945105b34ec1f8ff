/*
 * Immutable event payload that describes a pre-logging request: its id, the data rate, the
 * entities to log and how long to log before the trigger. Only the entity sequence is checked for
 * null. The other values are stored unchanged.
 */
namespace ch.AlraBex.Lantaria.Server.Common
{
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using System;
    using System.Collections.Generic;

    public class PreLoggingRequestEventArgs : EventArgs
    {
        public Guid Id { get; }

        public TimeSpan DataRate { get; }

        /// <summary>
        /// The caller's sequence is stored as given, so a lazily built sequence is evaluated each
        /// time it is enumerated.
        /// </summary>
        public IEnumerable<IDataEntity> DataEntities { get; }

        public TimeSpan PreLoggingDuration { get; }

        public PreLoggingRequestEventArgs(TimeSpan dataRate, IEnumerable<IDataEntity> dataEntities, TimeSpan preLoggingDuration, Guid id)
        {
            if (dataEntities == null)
            {
                throw new ArgumentNullException(nameof(dataEntities));
            }

            this.DataRate = dataRate;
            this.DataEntities = dataEntities;
            this.PreLoggingDuration = preLoggingDuration;
            this.Id = id;
        }
    }
}

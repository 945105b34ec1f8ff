/*
 * Carries a pre-logging request raised by DataLoggingEvaluatorBase.RequestLogging. It holds the
 * logging rate, the end time, a request identifier, how long to pre-log, and the data entities
 * involved.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    public class PreLoggingRequestEventArgs : EventArgs
    {
        public PreLoggingRequestEventArgs(TimeSpan dataRate, DateTime to, Guid preLoggingRequestIdentifier, TimeSpan preLoggingDuration, IEnumerable<IDataEntity> dataEntities)
        {
            DataRate = dataRate;
            PreLoggingDuration = preLoggingDuration;
            DataEntities = dataEntities;
            To = to;
            PreLoggingRequestIdentifier = preLoggingRequestIdentifier;
        }

        /// <summary>
        /// Receives the loggingRate argument of RequestLogging.
        /// </summary>
        public TimeSpan DataRate { get; }

        public DateTime To { get; }

        public Guid PreLoggingRequestIdentifier { get; }

        public TimeSpan PreLoggingDuration { get; }

        /// <summary>
        /// The only settable property, so a handler may replace the entity list after the arguments
        /// are created.
        /// </summary>
        public IEnumerable<IDataEntity> DataEntities { get; set; }
    }
}

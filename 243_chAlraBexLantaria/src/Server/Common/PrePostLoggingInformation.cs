/*
 * Immutable description of pre- and post-logging for a set of data entities, including the data
 * rate, flags for pre- and post-logging, the pre-logging request id and duration, and an optional
 * consumer.
 */
namespace ch.AlraBex.Lantaria.Server.Common
{
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using System;
    using System.Collections.Generic;

    public class PrePostLoggingInformation
    {
        public TimeSpan DataRate { get; }

        public Guid PreLoggingRequestIdentifier { get; }

        public bool DoPreLogging { get; }

        public TimeSpan PreLoggingDuration { get; }

        public bool DoPostLogging { get; }

        public IEnumerable<IDataEntity> DataEntities { get; }

        public IPrePostLoggingDataConsumer PrePostLoggingDataConsumer { get; }

        /// <summary>
        /// Only dataEntities is checked for null. The pre-logging id and duration are stored even
        /// when doPreLogging is false, and the consumer defaults to null when it is not given.
        /// </summary>
        public PrePostLoggingInformation(IEnumerable<IDataEntity> dataEntities, TimeSpan dataRate, bool doPreLogging, Guid preLoggingRequestIdentifier, TimeSpan preLoggingDuration, bool doPostLogging, IPrePostLoggingDataConsumer prePostLoggingDataConsumer = null)
        {
            if (dataEntities == null)
            {
                throw new ArgumentNullException(nameof(dataEntities));
            }
            this.DataEntities = dataEntities;
            this.DataRate = dataRate;
            this.DoPreLogging = doPreLogging;
            this.PreLoggingRequestIdentifier = preLoggingRequestIdentifier;
            this.PreLoggingDuration = preLoggingDuration;
            this.DoPostLogging = doPostLogging;
            this.PrePostLoggingDataConsumer = prePostLoggingDataConsumer;
        }
    }
}

using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Driver {
    /// <summary>
    /// Represents a request to the MCaaS pre-logging driver to provide data in the given parameters.
    /// </summary>
    public class PreLoggingRequest {
        /// <summary>
        /// The identifier of this pre-logging driver instance.
        /// </summary>
        public Guid Id { get; }

        /// <summary>
        /// The data rate in which the data should be provided.
        /// </summary>
        public TimeSpan DataRate { get; }

        /// <summary>
        /// The stop of the requested data to provide.
        /// </summary>
        public DateTime To { get; }

        /// <summary>
        /// The data entities to provide data for.
        /// </summary>
        public IEnumerable<IDataEntity> DataEntities { get; }

        /// <summary>
        /// The requested duration of pre-logging.
        /// </summary>
        public TimeSpan PreLoggingDuration { get; }

        /// <summary>
        /// Initializes a new instance with the given properties.
        /// </summary>
        /// <param name="dataRate">The rate at which data of the sources should be provided.</param>
        /// <param name="to">The stop DateTime of the data to pre-log.</param>
        /// <param name="dataEntities">The data entities to pre-log.</param>
        /// <param name="preLoggingDuration">The duration of the requested pre-logging.</param>
        /// <param name="id">The identifier of the pre-logging driver instance.</param>
        public PreLoggingRequest(TimeSpan dataRate, DateTime to, IEnumerable<IDataEntity> dataEntities, TimeSpan preLoggingDuration, Guid id) {
            // Only the entity list is checked; dataRate, to and preLoggingDuration are stored as
            // given, so a zero or negative span or an unspecified DateTime kind passes through
            // unchanged.
            DataEntities = dataEntities ?? throw new ArgumentNullException("Sources null.");
            DataRate = dataRate;
            // To marks the end of the window; the start is implied as To minus PreLoggingDuration
            // and is not stored.
            To = to;
            PreLoggingDuration = preLoggingDuration;
            Id = id;
        }
    }
}

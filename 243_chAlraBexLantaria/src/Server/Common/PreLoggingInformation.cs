using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Server.Common
{
    /// <summary>
    /// Defines all information needed for a pre-logging.
    /// </summary>
    public class PreLoggingInformation
    {
        /// <summary>
        /// Stop the pre-logging at the given time.
        /// </summary>
        public DateTime To { get; }

        /// <summary>
        /// The seconds between two records that are recorded.
        /// Could vary depending on the setting of the sensorState.
        /// </summary>
        public TimeSpan DataRate { get; }
        
        /// <summary>
        /// The identifier of the preLogging request identifier.
        /// </summary>        
        public Guid PreLoggingRequestIdentifier { get; }

        /// <summary>
        /// The duration of the pre-logging.
        /// </summary>
        public TimeSpan PreLoggingDuration { get; }
        
        /// <summary>
        /// All the requested data-entities you want the pre-logging on
        /// If the dataEntities.Count is zero: the prelogging records all available data entities.
        /// </summary>
        public IEnumerable<IDataEntity> DataEntities { get; }
        
        /// <summary>
        /// Constructor of the PreLoggingInformation.
        /// </summary>
        /// <param name="dataEntities">The requested data-entities you want the pre-logging on if empty it's all free data entities."</param>
        /// <param name="dataRate">The time span between two time frames.</param>
        /// <param name="to">The time until the pre-logging is running.</param>
        /// <param name="preLoggingRequestIdentifier">The identifier of the pre-preLogging request.</param>
        /// <param name="preLoggingDuration">The duration of the pre-logging.</param>
        public PreLoggingInformation(IEnumerable<IDataEntity> dataEntities, TimeSpan dataRate, 
            DateTime to, Guid preLoggingRequestIdentifier, TimeSpan preLoggingDuration)
        {
            // Null is rejected rather than treated as empty, because an empty sequence already
            // means all available data entities are recorded. The sequence is stored as passed,
            // not copied, so later changes the caller makes to it show through DataEntities.
            DataEntities = dataEntities ?? throw new ArgumentNullException(nameof(dataEntities));
            // The remaining values are stored unchecked: a zero or negative DataRate or
            // PreLoggingDuration, an empty Guid, or a To that disagrees with the duration is
            // accepted as given.
            DataRate = dataRate;
            PreLoggingRequestIdentifier = preLoggingRequestIdentifier;
            PreLoggingDuration = preLoggingDuration;
            To = to;
        }
    }
}

/*
 * Carries the parameters of a pre- and post-logging request: the data rate, whether pre-logging
 * and post-logging are wanted, the pre-logging identifier and duration, and the data entities
 * involved.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    public class PrePostLoggingRequestEventArgs : EventArgs
    {
        public TimeSpan DataRate { get; }
        
        public bool DoPreLogging { get; }
        
        public Guid PreLoggingRequestIdentifier { get; }

        public TimeSpan PreLoggingDuration { get; }
        
        public bool DoPostLogging { get; }
        
        /// <summary>
        /// The constructor does not set this, so it stays null until something assigns it.
        /// DataEntities can likewise be replaced after construction.
        /// </summary>
        public IPrePostLoggingRequestToken PrePostLoggingRequestToken { get; set; }
        
        public IEnumerable<IDataEntity> DataEntities { get; set; }

        public PrePostLoggingRequestEventArgs(TimeSpan dataRate, bool doPreLogging, Guid preLoggingRequestIdentifier, TimeSpan preLoggingDuration, bool doPostLogging, IEnumerable<IDataEntity> dataEntities)
        {
            DataRate = dataRate;
            DoPreLogging = doPreLogging;
            PreLoggingDuration = preLoggingDuration;
            DoPostLogging = doPostLogging;
            DataEntities = dataEntities;
            PreLoggingRequestIdentifier = preLoggingRequestIdentifier;
        }
    }
}

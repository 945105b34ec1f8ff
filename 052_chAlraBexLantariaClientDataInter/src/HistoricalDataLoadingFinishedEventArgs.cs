/*
 * Event data for a finished historical data load, identified by its request id and carrying any
 * decimation information.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    public class HistoricalDataLoadingFinishedEventArgs : EventArgs
    {
        #region Properties

        public bool HasDecimationInformation { get; }

        public Guid RequestId { get; }

        public IEnumerable<DecimationInformation> DecimationInformation { get; }

        #endregion

        #region Constructors and Destructors

        public HistoricalDataLoadingFinishedEventArgs(Guid requestId, IEnumerable<DecimationInformation> decimationInformation)
        {
            this.RequestId = requestId;
            this.DecimationInformation = decimationInformation;
            // Computed once here: false when the sequence is null or empty, otherwise true; a
            // lazily built sequence is enumerated for this check.
            this.HasDecimationInformation = decimationInformation != null && decimationInformation.Any();
        }

        #endregion Constructors and Destructors
    }
}

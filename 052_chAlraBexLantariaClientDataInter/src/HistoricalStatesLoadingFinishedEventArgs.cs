/*
 * Event data reporting that loading historical states has finished, carrying the id of the request
 * it belongs to.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    public class HistoricalStatesLoadingFinishedEventArgs : EventArgs
    {
        #region Properties

        public Guid RequestId { get; }

        #endregion

        #region Constructors and Destructors

        public HistoricalStatesLoadingFinishedEventArgs(Guid requestId)
        {
            this.RequestId = requestId;
        }

        #endregion Constructors and Destructors
    }
}

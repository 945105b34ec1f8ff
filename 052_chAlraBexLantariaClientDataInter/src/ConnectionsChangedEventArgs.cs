using System;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    /// <summary>
    /// Payload for a connectivity change to a remote system. It only tells whether a connection was
    /// recovered or lost.
    /// </summary>
    public class ConnectionsChangedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Indicates whether the app has recovered a connection to a remote system, or lost one.
        /// </summary>
        public bool ConnectionRecovered { get; }

        #endregion

        #region Constructors

        public ConnectionsChangedEventArgs(bool connectionRecovered)
        {
            this.ConnectionRecovered = connectionRecovered;
        }

        #endregion
    }
}

/*
 * Exposes a server instance's fixed start time and its live collection of used end points through
 * IServerInstanceInformation.
 */
using System;
using System.Collections.ObjectModel;
using System.Net;

using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common;

namespace ch.AlraBex.Lantaria.Server.Core
{
    public class ServerInstanceInformation : IServerInstanceInformation
    {
        #region Constructors

        public ServerInstanceInformation(DateTime startTime, IServer server)
        {
            m_server = server;
            StartTime = startTime;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Returns the server's own collection rather than a copy, so observers see end points as
        /// the server adds or removes them.
        /// </summary>
        public ObservableCollection<IPEndPoint> UsedEndPoint { get { return m_server.UsedEndPoints; } }

        public DateTime StartTime { get; }

        #endregion Public Properties

        #region Private Fields

        private readonly IServer m_server;

        #endregion Private Fields
    }
}

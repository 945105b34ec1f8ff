using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataHandling
{
    /// <summary>
    /// Pairs the overall connection state with error messages. By default ConnectionStatus is
    /// AllConnected (0) and ErrorMessages is null.
    /// </summary>
    public struct ConnectionResult
    {
        public DataSourcesConnectionState ConnectionStatus;
        public List<string> ErrorMessages;
    }

    /// <summary>
    /// Expresses the state of the current data source connections.
    /// </summary>
    public enum DataSourcesConnectionState
    {
        /// <summary>
        /// All data source connections can be established.
        /// </summary>
        AllConnected = 0,

        /// <summary>
        /// At least one but not all data sources can be connected.
        /// </summary>
        PartiallyConnected,

        /// <summary>
        /// No connection to the data base can be established.
        /// </summary>
        NotConnected
    }
}

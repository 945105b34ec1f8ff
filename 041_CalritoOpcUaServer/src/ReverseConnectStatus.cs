namespace Calrito.Opc.Ua.Server
{
    /// <summary>
    /// The status of a reverse connect connection.
    /// </summary>
    public enum ReverseConnectStatus
    {
        /// <summary>
        /// No listener found for server URI.
        /// </summary>
        Closed,
        /// <summary>
        /// Try to establish connection to tool.
        /// </summary>
        Connecting,
        /// <summary>
        /// Connection established. Stop auto-reconnect.
        /// </summary>
        Connected,
        /// <summary>
        /// Server rejected connection. Retry after configured interval.
        /// </summary>
        Rejected,
        /// <summary>
        /// An unexpected error occurred. Retry after configured interval. Event is used.
        /// </summary>
        Error
    }
}

namespace ch.AlraBex.Lantaria.Connectivity
{
    /// <summary>Defines the connection state of a connected object.</summary>
    public enum ConnectedObjectConnectionState
    {
        /// <summary>Specifies the server is not connected to the LANTARIA server.</summary>
        Disconnected,
        /// <summary>Specifies the server is connected to an LANTARIA server and running normally.</summary>
        Connected,
        /// <summary>Specifies the server has lost connection with the LANTARIA server and is trying to restablish the connection.</summary>
        Recovering,
        ConnectionBroken = 3
    }

    /// <summary>Defines the interface which must be supported by an LANTARIA web service client.</summary>
    public interface IConnectedObject<T>
    {
        /// <summary>Occurs when the client's connection state changed.</summary>
        event EventHandler<T, EventArgs<ConnectedObjectConnectionState>> ConnectionStateChanged;

        /// <summary>Gets the connection state of the object.</summary>
        ConnectedObjectConnectionState ConnectionState { get; }
        /// <summary>
        /// Shortcut that says whether the state is Connected.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Checks the link now and returns whether it is up.
        /// </summary>
        bool CheckConnection();
    }
}

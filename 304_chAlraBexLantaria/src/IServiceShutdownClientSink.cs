namespace ch.AlraBex.Lantaria
{
    /// <summary>
    ///  A client who implement this interface will receive the notification each time the service will shut down if it is registered
    ///  as a Shutdown Client.
    /// </summary>
    public interface IServiceShutdownClientSink
    {
        /// <summary>
        /// Notifies that the service is shutting down.
        /// </summary>
        /// <param name="serviceName">The name of the service.</param>
        void OnServiceShutDown(string serviceName, string message, DateTime timeStamp);
    }
}

namespace ch.AlraBex.Lantaria.HostService
{
    using System;

    /// <summary>
    /// This class defines constants for the host service.
    /// </summary>
    public static class CommunicationConstants
    {
        /// <summary>
        /// Defines the TCP/IP port number of the LanneNo.
        /// </summary>
        /// <remarks>
        /// You must specify a port number that is greater than zero before clients can connect to the LanneNo by using the TCP/IP protocol.
        /// </remarks>
        public const int TCP_IP_PORT = 60_000;

        /// <summary>
        /// Defines the common name used by the X.509 local certificate by the host service.
        /// </summary>
        public const string CERTIFICATE_CN = "HostService";

        /// <summary>
        /// Define the host service's current version.
        /// </summary>
        public static readonly Version CurrentHostServiceVersion = new Version(8, 0);
    }
}

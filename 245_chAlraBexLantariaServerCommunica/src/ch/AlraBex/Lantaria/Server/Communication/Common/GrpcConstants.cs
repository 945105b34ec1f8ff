using System;

namespace ch.AlraBex.Lantaria.Server.Communication.Common
{
    /// <summary>Represents a class that provides constants for gRPC and the communication between <b>LANTARIA Servers</b> and <b>LANTARIA Clients</b>.</summary>
    public static partial class GrpcConstants
    {
        #region fields

        /**********/
        /* Server */
        /**********/

        /// <summary>Defines the default server port.</summary>
        public const ushort DEFAULT_SERVER_PORT = 55000;

        /// <summary>Defines the default used network card IP address.</summary>
        public static readonly string DEFAULT_USED_NETWORK_CARD_IP_ADDRESS = global::StringTable.Get(5835);

        /**************/
        /* Compatible */
        /**************/

        /// <summary>Defines the version the communication level between <b>LANTARIA Servers</b> and <b>LANTARIA Clients</b>.</summary>
        public static readonly Version SERVER_COMMUNICATION_INTERFACE_VERSION = new Version (5, 0);

        /***************/
        /* Certificate */
        /***************/

        /// <summary>Defines the certificate common name of a LANTARIA Server.</summary>
        public const string CERTIFICATE_CN = "CymeDorServer";

        #endregion
    }
}

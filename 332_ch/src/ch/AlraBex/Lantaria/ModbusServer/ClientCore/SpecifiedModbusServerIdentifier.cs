namespace ch.AlraBex.Lantaria.ModbusServer.ClientCore
{
    /// <summary>
    ///   Specifies the server instance identifier by IP or Hostname and Port
    /// </summary>
    public class SpecifiedModbusServerIdentifier : ModbusServerIdentifier
    {
        /// <summary>
        ///   The IP address or hostname of the Modbus Server.
        /// </summary>
        private readonly string m_addressOrHostName;

        /// <summary>
        ///   The port.
        /// </summary>
        private readonly int m_port;

        /// <summary>
        ///   The IP address or hostname of the Modbus Server.
        /// </summary>
        public string AddressOrHostName => m_addressOrHostName;

        /// <summary>
        ///   The port.
        /// </summary>
        public int Port => m_port;

        /// <summary>
        ///   Initializes a new instance of the <see cref="SpecifiedModbusServerIdentifier" /> class.
        /// </summary>
        /// <param name="addressOrHostName">The IP address or Hostname of the Modbus Server</param>
        /// <param name="port">The port.</param>
        /// <param name="instanceName">The name of the server instance</param>
        public SpecifiedModbusServerIdentifier(string addressOrHostName, int port, string instanceName)
        {
            // Values are stored unchecked. ModbusServerClient requires an IPv4 literal here and
            // narrows the port to ushort when it connects.
            m_addressOrHostName = addressOrHostName;
            m_port = port;
            InstanceName = instanceName;
        }
    }
}

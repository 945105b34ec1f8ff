using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Communication.Client;

namespace ch.AlraBex.Lantaria.ModbusServer.ClientCore
{
    /// <summary>
    ///   Indicates that a Modbus server related operation could not be performed
    /// </summary>
    public class ModbusServerCommunicationException : LantariaException
    {
        /// <summary>
        ///   Gets the Modbus Server identifier.
        /// </summary>
        /// <value>The Modbus Server identifier.</value>
        public ModbusServerIdentifier ServerIdentifier {get; private set;}

        /// <summary>
        ///   Initializes a new instance of the <see cref="ModbusServerCommunicationException" /> class.
        /// </summary>
        /// <param name = "message">A message describing the exception.</param>
        public ModbusServerCommunicationException(string message) : base(message)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="ModbusServerCommunicationException" /> class.
        /// </summary>
        /// <param name = "innerException">The exception containing detailed information.</param>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="serverIdentifier">The Modbus Server identifier.</param>
        public ModbusServerCommunicationException(LantariaCommunicationException innerException, string message, ModbusServerIdentifier serverIdentifier) : base(innerException, message)
        {
            // The identifier tells callers which server failed when several clients are in use.
            // The inner exception keeps the transport details.
            ServerIdentifier = serverIdentifier;
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="ModbusServerCommunicationException" /> class.
        /// </summary>
        /// <param name = "innerException">The exception containing detailed information.</param>
        /// <param name="serverIdentifier">The Modbus Server identifier.</param>
        public ModbusServerCommunicationException(LantariaCommunicationException innerException, ModbusServerIdentifier serverIdentifier) : base(innerException, "Could not communicate with Lantaria Modbus Server")
        {
            // This overload uses a fixed default message and keeps the communication failure as
            // the inner exception.
            ServerIdentifier = serverIdentifier;
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="ModbusServerCommunicationException" /> class.
        /// </summary>
        /// <param name="serverIdentifier">The Modbus Server identifier.</param>
        public ModbusServerCommunicationException(ModbusServerIdentifier serverIdentifier) : base("Communication failed with the Modbus Server")
        {
            // This overload has no inner exception, for failures that were detected without a
            // transport error.
            ServerIdentifier = serverIdentifier;
        }
    }
}

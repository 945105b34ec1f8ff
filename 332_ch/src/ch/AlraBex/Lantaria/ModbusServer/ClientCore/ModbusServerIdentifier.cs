using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Connectivity;

namespace ch.AlraBex.Lantaria.ModbusServer.ClientCore
{
    /// <summary>
    ///   Identifies the Modbus Server to connect to.
    ///   Cannot be changed once created, to make it clear for users, that
    ///   they need to connect.
    /// </summary>
    public abstract class ModbusServerIdentifier
    {
        /// <summary>
        /// The protected setter lets only derived identifiers set the name, normally in their
        /// constructor.
        /// </summary>
        public string InstanceName { get; protected set; }
    }
}

/*
 * Base for network-based Modbus interface adapters. Subclasses supply the port, address and
 * protocol, and the shared ToString turns them into a one-line label.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Properties;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{

    using Resources = ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Properties.Resources;

    public abstract class NetworkInterfaceAdapter : INetworkInterfaceAdapter, IModbusInterfaceAdapter
    {
        #region INetworkInterfaceAdapter

        public abstract int Port { get; set; }

        public abstract IPAddress Address { get; set; }

        public abstract ProtocolType UsedProtocol { get; set; }

        #endregion

        public override string ToString()
        {
            var sb = new StringBuilder();

            if (Address.Equals(IPAddress.Any))
            {
                sb.Append(Resources.AnyIpAdress);
            }
            else
            {
                sb.Append(Address);
            }

            sb.Append(" (");
            sb.Append(UsedProtocol.ToString().ToUpper());
            sb.Append("); ");
            sb.Append(Port);

            return sb.ToString();
        }
    }
}

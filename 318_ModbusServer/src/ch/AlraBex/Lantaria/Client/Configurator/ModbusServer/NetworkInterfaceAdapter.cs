/*
 * Exposes the network settings of a NetworkInterface model as read/write properties. Every setter
 * writes straight into the wrapped object, so edits show up in the model without a copy. ToString
 * builds a one-line summary.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase;
using ch.AlraBex.Lantaria.ModbusServer;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
    public class NetworkInterfaceAdapter : ModbusInterfaceAdapter, INetworkInterfaceAdapter
    {
        /// <summary>
        /// Hides the base property with the NetworkInterface type. The `as` cast yields null if the
        /// stored object is some other ModbusInterface.
        /// </summary>
        internal new NetworkInterface Configuration
        {
            get { return base.Configuration as NetworkInterface; }
        }


        public int Port
        {
            get { return Configuration.Port; }
            set { Configuration.Port = value; }
        }


        public bool UseAllNetworkAdapters
        {
            get { return Configuration.UseAllNetworkAdapters; }
            set { Configuration.UseAllNetworkAdapters = value; }
        }


        public IPAddress Address
        {
            get { return Configuration.Address; }
            set { Configuration.Address = value; }
        }


        public ProtocolType UsedProtocol
        {
            get { return Configuration.UsedProtocol; }
            set { Configuration.UsedProtocol = value; }
        }

        public int SlaveId
        {
            // The slave ID is not a network setting. It is read through the model's
            // ModbusInterface type from that type's Configuration member.
            get { return ((ModbusInterface)Configuration).Configuration.SlaveId; }
            set { ((ModbusInterface)Configuration).Configuration.SlaveId = value; }
        }
        
        
        /// <summary>
        /// Starts from a new NetworkInterface with its default values.
        /// </summary>
        public NetworkInterfaceAdapter()
            : base(new NetworkInterface())
        {
        }


        public NetworkInterfaceAdapter(NetworkInterface configuration)
            : base(configuration)
        {
        }


        public override string ToString()
        {
            var sb = new StringBuilder();
            if (UseAllNetworkAdapters)
            {
                sb.Append(ch.AlraBex.Lantaria.Client.Configurator.ModbusServer.Properties.Resources.UseAllNetworkAdapters);
            }
            else
            {
                sb.Append(Address);
            }
            sb.Append(":");
            sb.Append(UsedProtocol.ToString().ToUpper());
            sb.Append(" ");
            sb.Append(Port);

            return sb.ToString();
        }
    }
}

using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.LIBTcp
{
    /// <summary>
    /// LIB Tcp Tcp Modbus server graph node implementation.
    /// </summary>
    internal class ConfigurationModbusTcpModbusServerGraphNode : ConfigurationModbusModbusServerGraphNode<TcpModbusServer>
    {
        #region Constants

        /// <summary>
        /// Binding name of the host name or address.
        /// </summary>
        public const string HOST_NAME_OR_ADDRESS = "HostNameOrAddress";

        /// <summary>
        /// Binding name of the port.
        /// </summary>
        public const string PORT = "Port";

        /// <summary>
        /// Binding name of the read write timeout.
        /// </summary>
        public const string READ_WRITE_TIMEOUT = "ReadWriteTimeout";

        #endregion

        #region Construction

        /// <summary>
        /// Creates a new instance of LIB Tcp Tcp Modbus server graph node.
        /// </summary>
        /// <param name="configurationObject">The configuration object attached to this instance.</param>
        /// <exception cref="ArgumentNullException">Thrown when the configuration object is null.</exception>
        public ConfigurationModbusTcpModbusServerGraphNode(TcpModbusServer configurationObject) : base(configurationObject)
        {
        }

        #endregion

        #region Overrides of ConfiguratorGraphNodeNew<TcpModbusServer>

        /// <summary>
        /// <see cref="ConfiguratorGraphNodeNew{T}.RegisterProperties"/>
        /// </summary>
        protected override void RegisterProperties()
        {
            // The base call comes first so the shared disabled flag and unit id are registered
            // before the TCP connection settings.
            base.RegisterProperties();

            // These three names are the keys the editor binds to for the host, port and timeout of
            // a TCP server.
            RegisterProperty(new HostNameOrAddressBindableProperty(this));
            RegisterProperty(new PortBindableProperty(this));
            RegisterProperty(new ReadWriteTimeoutBindableProperty(this));
        }

        #endregion

        #region BindableProperty implementations

        /// <summary>
        /// HostNameOrAddress property implementation.
        /// </summary>
        private class HostNameOrAddressBindableProperty : ConfiguratorGraphNodeBindableProperty<TcpModbusServer, string>
        {
            public HostNameOrAddressBindableProperty(BaseConfiguratorGraphNode<TcpModbusServer> graphNode) : base(graphNode, HOST_NAME_OR_ADDRESS)
            {
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.GetValue"/>
            /// </summary>
            protected override string GetValue(TcpModbusServer node)
            {
                // This one field holds either a host name or a literal address, and nothing here
                // tells the two apart or parses them.
                return node.HostNameOrAddress;
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.SetValue"/>
            /// </summary>
            protected override void SetValue(TcpModbusServer node, string value)
            {
                node.HostNameOrAddress = value;
            }
        }

        /// <summary>
        /// Port property implementation.
        /// </summary>
        private class PortBindableProperty : ConfiguratorGraphNodeBindableProperty<TcpModbusServer, int>
        {
            public PortBindableProperty(BaseConfiguratorGraphNode<TcpModbusServer> graphNode) : base(graphNode, PORT)
            {
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.GetValue"/>
            /// </summary>
            protected override int GetValue(TcpModbusServer node)
            {
                // The port is held as int, so any value in range of int passes through, including
                // values outside the usual TCP range of 0 to 65535.
                return node.Port;
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.SetValue"/>
            /// </summary>
            protected override void SetValue(TcpModbusServer node, int value)
            {
                // The port is stored as given, so any range check has to happen in the
                // configuration type or in the editor.
                node.Port = value;
            }
        }

        /// <summary>
        /// ReadWriteTimeout property implementation.
        /// </summary>
        private class ReadWriteTimeoutBindableProperty : ConfiguratorGraphNodeBindableProperty<TcpModbusServer, TimeSpan>
        {
            /// <summary>
            /// The timeout binding uses TimeSpan, so the editor must convert its input to and from
            /// a TimeSpan, for example 5 seconds as 00:00:05.
            /// </summary>
            public ReadWriteTimeoutBindableProperty(BaseConfiguratorGraphNode<TcpModbusServer> graphNode) : base(graphNode, READ_WRITE_TIMEOUT)
            {
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.GetValue"/>
            /// </summary>
            protected override TimeSpan GetValue(TcpModbusServer node)
            {
                // One TimeSpan applies to both reading and writing, so there is no separate
                // setting for each direction.
                return node.ReadWriteTimeout;
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.SetValue"/>
            /// </summary>
            protected override void SetValue(TcpModbusServer node, TimeSpan value)
            {
                // The timeout is stored as given, so a zero or negative TimeSpan is not rejected
                // here.
                node.ReadWriteTimeout = value;
            }
        }

        #endregion
    }
}

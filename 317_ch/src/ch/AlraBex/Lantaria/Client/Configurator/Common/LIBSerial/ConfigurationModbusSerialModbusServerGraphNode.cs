using System;
using System.IO.Ports;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.LIBSerial
{
    /// <summary>
    /// LIB Serial Serial Modbus server graph node implementation.
    /// </summary>
    internal class ConfigurationModbusSerialModbusServerGraphNode : ConfigurationModbusModbusServerGraphNode<SerialModbusServer>
    {
        #region Constants

        /// <summary>
        /// Binding name of the baud rate.
        /// </summary>
        public const string BAUD_RATE = "BaudRate";

        /// <summary>
        /// Binding name of the number of data bits.
        /// </summary>
        public const string DATA_BITS = "DataBits";

        /// <summary>
        /// Binding name of the number of stop bits.
        /// </summary>
        public const string STOP_BITS = "StopBits";

        /// <summary>
        /// Binding name of the encoding.
        /// </summary>
        public const string ENCODING = "Endoding";

        /// <summary>
        /// Binding name of the hand shake.
        /// </summary>
        public const string HAND_SHAKE = "HandShake";

        /// <summary>
        /// Binding name of the parity.
        /// </summary>
        public const string PARITY = "Parity";

        /// <summary>
        /// Binding name of the port name.
        /// </summary>
        public const string PORT_NAME = "PortName";

        #endregion

        #region Construction

        /// <summary>
        /// Creates a new instance of LIB Serial Serial Modbus server graph node.
        /// </summary>
        /// <param name="configurationObject">The configuration object attached to this instance.</param>
        /// <exception cref="ArgumentNullException">Thrown when the configuration object is null.</exception>
        public ConfigurationModbusSerialModbusServerGraphNode(SerialModbusServer configurationObject) : base(configurationObject)
        {
        }

        #endregion

        #region Overrides of ConfiguratorGraphNodeNew<SerialModbusServer>

        /// <summary>
        /// <see cref="ConfiguratorGraphNodeNew{T}.RegisterProperties"/>
        /// </summary>
        protected override void RegisterProperties()
        {
            // The base call comes first so the inherited disabled-state and unit id properties are
            // registered before the serial line settings are added.
            base.RegisterProperties();

            // Each property is registered under its own binding name constant, and an editor
            // binding to that name reaches the matching setting on the serial server
            // configuration.
            RegisterProperty(new BaudRateBindableProperty(this));
            RegisterProperty(new DataBitsBindableProperty(this));
            // The encoding is registered under the ENCODING constant, whose string value is
            // "Endoding". A binding has to use that exact text, so changing the constant would
            // break any binding that refers to the current spelling.
            RegisterProperty(new EncodingBindableProperty(this));
            RegisterProperty(new HandShakeBindableProperty(this));
            RegisterProperty(new ParityBindableProperty(this));
            RegisterProperty(new PortNameBindableProperty(this));
            RegisterProperty(new StopBitsBindableProperty(this));
        }
        #endregion

        #region BindableProperty implementations

        /// <summary>
        /// BaudRate property implementation.
        /// </summary>
        private class BaudRateBindableProperty : ConfiguratorGraphNodeBindableProperty<SerialModbusServer, int>
        {
            /// <summary>
            /// The name passed to the base constructor is the key the editor uses to find this
            /// property, so it has to match BAU_RATE as bindings refer to it.
            /// </summary>
            public BaudRateBindableProperty(BaseConfiguratorGraphNode<SerialModbusServer> graphNode) : base(graphNode, BAUD_RATE)
            {
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.GetValue"/>
            /// </summary>
            protected override int GetValue(SerialModbusServer node)
            {
                // The value goes to the editor unchanged, with no range check for baud rates.
                return node.BaudRate;
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.SetValue"/>
            /// </summary>
            protected override void SetValue(SerialModbusServer node, int value)
            {
                // The edited value is written straight into the configuration object. Any
                // validation of supported speeds has to happen in the configuration type or in the
                // editor.
                node.BaudRate = value;
            }
        }

        /// <summary>
        /// DataBits property implementation.
        /// </summary>
        private class DataBitsBindableProperty : ConfiguratorGraphNodeBindableProperty<SerialModbusServer, int>
        {
            public DataBitsBindableProperty(BaseConfiguratorGraphNode<SerialModbusServer> graphNode) : base(graphNode, DATA_BITS)
            {
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.GetValue"/>
            /// </summary>
            protected override int GetValue(SerialModbusServer node)
            {
                return node.DataBits;
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.SetValue"/>
            /// </summary>
            protected override void SetValue(SerialModbusServer node, int value)
            {
                // The value is stored as given, so this node does not enforce the usual serial
                // range of data bits.
                node.DataBits = value;
            }
        }

        /// <summary>
        /// StopBits property implementation.
        /// </summary>
        private class StopBitsBindableProperty : ConfiguratorGraphNodeBindableProperty<SerialModbusServer, StopBits>
        {
            public StopBitsBindableProperty(BaseConfiguratorGraphNode<SerialModbusServer> graphNode) : base(graphNode, STOP_BITS)
            {
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.GetValue"/>
            /// </summary>
            protected override StopBits GetValue(SerialModbusServer node)
            {
                return node.StopBits;
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.SetValue"/>
            /// </summary>
            protected override void SetValue(SerialModbusServer node, StopBits value)
            {
                // The value is a System.IO.Ports StopBits enum value, and any value the editor
                // supplies is passed through unchanged.
                node.StopBits = value;
            }
        }

        /// <summary>
        /// Encoding property implementation.
        /// </summary>
        private class EncodingBindableProperty : ConfiguratorGraphNodeBindableProperty<SerialModbusServer, SerialModbusEncoding>
        {
            public EncodingBindableProperty(BaseConfiguratorGraphNode<SerialModbusServer> graphNode) : base(graphNode, ENCODING)
            {
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.GetValue"/>
            /// </summary>
            protected override SerialModbusEncoding GetValue(SerialModbusServer node)
            {
                return node.Encoding;
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.SetValue"/>
            /// </summary>
            protected override void SetValue(SerialModbusServer node, SerialModbusEncoding value)
            {
                // The value is the configuration's own SerialModbusEncoding type, not a text
                // encoding, and it is passed through unchanged.
                node.Encoding = value;
            }
        }

        /// <summary>
        /// HandShake property implementation.
        /// </summary>
        private class HandShakeBindableProperty : ConfiguratorGraphNodeBindableProperty<SerialModbusServer, Handshake>
        {
            public HandShakeBindableProperty(BaseConfiguratorGraphNode<SerialModbusServer> graphNode) : base(graphNode, HAND_SHAKE)
            {
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.GetValue"/>
            /// </summary>
            protected override Handshake GetValue(SerialModbusServer node)
            {
                return node.HandShake;
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.SetValue"/>
            /// </summary>
            protected override void SetValue(SerialModbusServer node, Handshake value)
            {
                // This uses the Handshake enum from System.IO.Ports, while the binding name spells
                // it as "HandShake".
                node.HandShake = value;
            }
        }

        /// <summary>
        /// Parity property implementation.
        /// </summary>
        private class ParityBindableProperty : ConfiguratorGraphNodeBindableProperty<SerialModbusServer, Parity>
        {
            public ParityBindableProperty(BaseConfiguratorGraphNode<SerialModbusServer> graphNode) : base(graphNode, PARITY)
            {
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.GetValue"/>
            /// </summary>
            protected override Parity GetValue(SerialModbusServer node)
            {
                return node.Parity;
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.SetValue"/>
            /// </summary>
            protected override void SetValue(SerialModbusServer node, Parity value)
            {
                // This uses the Parity enum from System.IO.Ports, and the value is stored without
                // any check.
                node.Parity = value;
            }
        }

        /// <summary>
        /// PortName property implementation.
        /// </summary>
        private class PortNameBindableProperty : ConfiguratorGraphNodeBindableProperty<SerialModbusServer, string>
        {
            public PortNameBindableProperty(BaseConfiguratorGraphNode<SerialModbusServer> graphNode) : base(graphNode, PORT_NAME)
            {
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.GetValue"/>
            /// </summary>
            protected override string GetValue(SerialModbusServer node)
            {
                return node.PortName;
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.SetValue"/>
            /// </summary>
            protected override void SetValue(SerialModbusServer node, string value)
            {
                // A null or empty port name is stored as given, because this node does not check
                // it.
                node.PortName = value;
            }
        }
        #endregion
    }
}

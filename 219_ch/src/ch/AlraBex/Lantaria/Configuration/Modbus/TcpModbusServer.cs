namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using System;

    using ProtoBuf;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

    /// <summary>
    ///   Defines a Modbus/Tcp server module.
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public class TcpModbusServer : ModbusDevice, ITcpModbusServer
    {
        #region Public and internal properties

        /// <summary>
        /// Defines the default port number.
        /// </summary>
        private const int DEFAULT_PORT_NUMBER = 502;

        /// <summary>
        /// The minimum accepted read/write timeout
        /// </summary>
        private static readonly TimeSpan _minimumReadWriteTimeout = TimeSpan.FromSeconds(1);

        /// <summary>
        /// The maximum accepted read/write timeout
        /// </summary>
        private static readonly TimeSpan _maximumReadWriteTimeout = TimeSpan.FromSeconds(120);

        /// <summary>
        ///   Gets the persistance definition of the <see cref="TcpModbusServer" /> class.
        /// </summary>
        public static readonly PersistedElementDefinition<TcpModbusServer> PersistanceDefinition;

        /// <summary>
        /// Gets the type of the node.
        /// </summary>
        /// <value>
        /// The type of the node.
        /// </value>
        protected override ConfigurationNodeType NodeType => ModbusConfigurationNodeTypeProvider.TcpModbusServer;

        /// <summary>
        ///   Gets the element definition.
        /// </summary>
        /// <value>
        ///   The element definition.
        /// </value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        ///   Gets or sets the host name or address.
        /// </summary>
        /// <value>
        ///   The host name or address.
        /// </value>
        [ProtoMember(1)]
        public string HostNameOrAddress { get; set; }

        /// <summary>
        ///   Gets or sets the port.
        /// </summary>
        /// <value> The port. </value>
        [ProtoMember(2)]
        public int Port { get; set; }

        /// <summary>
        /// Gets or sets the read write timeout.
        /// </summary>
        /// <value>
        /// The read write timeout.
        /// </value>
        [ProtoMember(3)]
        public TimeSpan ReadWriteTimeout { get; set; }

        #endregion

        /// <summary>
        ///   Private constructor required for the serialization.
        /// </summary>
        private TcpModbusServer()
        {
            // Serialization uses this constructor too, so the defaults are set before any stored
            // values are applied.
            this.Initialize();
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="TcpModbusServer" /> class.
        /// </summary>
        /// <param name="idProvider">The id provider.</param>
        public TcpModbusServer(IIdProvider idProvider)
            : base(idProvider.GetNewId())
        {
            this.Initialize();
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="TcpModbusServer" /> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public TcpModbusServer(Guid id)
            : base(id)
        {
            this.Initialize();
        }

        /// <summary>
        ///   Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        ///   A <see cref="System.String" /> that represents this instance.
        ///   </returns>
        public override string ToString()
        {
            return string.Format("{0} ({1}:{2}, Id = {3})", this.Name, this.HostNameOrAddress, this.Port, this.UnitId);
        }

        #region Public and internal methods

        /// <summary>
        ///   Copies the data from the node passed as argument into this instance.
        /// </summary>
        /// <param name="sourceNode"> The node to copy from. </param>
        /// <param name="cloneManager">The clone manager.</param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var tcpModbusServerToCopyFrom = sourceNode as TcpModbusServer;

            if (tcpModbusServerToCopyFrom != null)
            {
                // The host, port and timeout are copied only when the source is a TcpModbusServer;
                // otherwise only the base fields change.
                this.HostNameOrAddress = tcpModbusServerToCopyFrom.HostNameOrAddress;
                this.Port = tcpModbusServerToCopyFrom.Port;
                this.ReadWriteTimeout = tcpModbusServerToCopyFrom.ReadWriteTimeout;
            }
        }

        /// <summary>
        /// Validates all properties of the element.
        /// </summary>
        /// <param name="results">The collection of validation results.</param>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            // Basic validations
            base.ValidateNode(results);

            // Generic validations
            this.ValidateProperty(s => s.HostNameOrAddress, ValidationResultLevel.ActivationError, ModbusValidationResultMessageProvider.HostNameEmpty, nameof(HostNameOrAddress),
                new ComparisonValidator<TcpModbusServer, string>(ComparisonOperator.NotEqual, string.Empty), results);

            // Both bounds are excluded, so 1 to 65534 pass and 0 and 65535 fail.
            this.ValidateProperty(s => s.Port, ValidationResultLevel.ActivationError, ModbusValidationResultMessageProvider.PortOutOfRange, nameof(Port),
                new RangeValidator<TcpModbusServer, int>(0, false, 65535, false), results);

            // Both bounds are included: 1 s and 120 s pass, and the 15 s default lies inside the
            // range.
            this.ValidateProperty(s => s.ReadWriteTimeout, ValidationResultLevel.ActivationError, ModbusValidationResultMessageProvider.ReadWriteTimeoutRateOutOfRange, nameof(ReadWriteTimeout),
                new RangeValidator<TcpModbusServer, TimeSpan>(_minimumReadWriteTimeout, true, _maximumReadWriteTimeout, true), results);
        }

        /// <summary>
        /// Shared by all constructors so each one starts from the same defaults.
        /// </summary>
        private void Initialize()
        {
            // An empty host stays invalid until it is set, because validation rejects the empty
            // string.
            this.HostNameOrAddress = string.Empty;
            // 502 is the standard Modbus/TCP port.
            this.Port = DEFAULT_PORT_NUMBER;
            this.ReadWriteTimeout = TimeSpan.FromSeconds(15);
        }

        #endregion
        #region Persistence definition

        static TcpModbusServer()
        {
            // This is the name stored in files for this definition, so renaming it would stop
            // older files from loading.
            const string definitionName = "ModbusTcpDevice";

            var hostName = new ObjectDefinition<TcpModbusServer, string>(nameof(HostNameOrAddress), tcpModbusServer => tcpModbusServer.HostNameOrAddress, (tcpModbusServer, hostNameOrAddress) => tcpModbusServer.HostNameOrAddress = hostNameOrAddress, true);
            var port = new ObjectDefinition<TcpModbusServer, int>(nameof(Port), tcpModbusServer => tcpModbusServer.Port, (tcpModbusServer, portValue) => tcpModbusServer.Port = portValue, true);
            var readWriteTimeout = new ObjectDefinition<TcpModbusServer, TimeSpan>(nameof(ReadWriteTimeout), tcpModbusServer => tcpModbusServer.ReadWriteTimeout, (tcpModbusServer, timeout) => tcpModbusServer.ReadWriteTimeout = timeout, true);

            // Stored files hold these three properties in addition to those of
            // ModbusDevice.PersistanceDefinition, and the definition creates instances through the
            // Guid constructor so the defaults are applied first.
            PersistanceDefinition = new PersistedElementDefinition<TcpModbusServer>(definitionName, new IPropertyDefinition<TcpModbusServer>[] { hostName, port, readWriteTimeout }, id => new TcpModbusServer(id),
                                                                                    ModbusDevice.PersistanceDefinition, null);
        }

        #endregion
    }
}

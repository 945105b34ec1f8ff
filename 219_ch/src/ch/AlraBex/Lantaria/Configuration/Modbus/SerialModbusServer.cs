namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation;
    using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
    using ch.AlraBex.Lantaria.Configuration;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Linq;

    /// <summary>
    /// Defines a Modbus/Serial server module.
    /// </summary>
    [ProtoContract(AsReferenceDefault = true)]
    public class SerialModbusServer : ModbusDevice, ISerialModbusServer, IDevice
    {
        #region Public and internal properties

        /// <summary>
        /// Gets the list of possible baudrates for this module.
        /// </summary>
        public static readonly int[] PossibleBaudRates = { 9600, 38400, 57600 };

        /// <summary>
        /// Gets the list of possible data bits for this module.
        /// </summary>
        public static readonly int[] PossibleDataBits = { 7, 8 };

        /// <summary>
        /// Gets the persisted element definition of the <see cref="SerialModbusServer"/> class.
        /// </summary>
        public static readonly PersistedElementDefinition<SerialModbusServer> PersistanceDefinition;

        /// <summary>
        /// Gets the element definition.
        /// </summary>
        /// <value>The element definition.</value>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets the type of the node.
        /// </summary>
        /// <value>
        ///     The type of the node.
        /// </value>
        protected override ConfigurationNodeType NodeType => ModbusConfigurationNodeTypeProvider.SerialModbusServer;

        /// <summary>
        /// Gets or sets the name of the port.
        /// </summary>
        /// <value>
        /// The name of the port.
        /// </value>
        [ProtoMember(1)]
        public string PortName { get; set; }

        /// <summary>
        /// Gets or sets the baud rate.
        /// </summary>
        /// <value>
        /// The baud rate.
        /// </value>
        [ProtoMember(2)]
        public int BaudRate { get; set; }

        /// <summary>
        /// Gets or sets the data bits.
        /// </summary>
        /// <value>
        /// The data bits.
        /// </value>
        [ProtoMember(3)]
        public int DataBits { get; set; }

        /// <summary>
        /// Gets or sets the parity.
        /// </summary>
        /// <value>
        /// The parity.
        /// </value>
        [ProtoMember(4)]
        public Parity Parity { get; set; }

        /// <summary>
        /// Gets or sets the stop bits.
        /// </summary>
        /// <value>
        /// The stop bits.
        /// </value>
        [ProtoMember(5)]
        public StopBits StopBits { get; set; }

        /// <summary>
        /// Gets or sets the hand shake.
        /// </summary>
        /// <value>
        /// The hand shake.
        /// </value>
        [ProtoMember(6)]
        public Handshake HandShake { get; set; }

        /// <summary>
        /// Gets or sets the encoding.
        /// </summary>
        /// <value>
        /// The encoding.
        /// </value>
        [ProtoMember(7)]
        public SerialModbusEncoding Encoding { get; set; }

        #endregion

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString() => string.Format("{0} ({1}, Id = {2})", Name, PortName, UnitId);

        #region Constructor
        /// <summary>
        ///   Initializes a new instance of the <see cref="SerialModbusServer" /> class.
        /// </summary>
        private SerialModbusServer()
        {
            // Data bits default to 8, a value in PossibleDataBits; the other settings keep their
            // type defaults.
            this.DataBits = 8;
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="SerialModbusServer" /> class.
        /// </summary>
        /// <param name="idProvider">The id provider.</param>
        public SerialModbusServer(IIdProvider idProvider) : base(idProvider.GetNewId())
        {
            // Same default as the private constructor, so a new server starts with 8 data bits.
            this.DataBits = 8;
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="SerialModbusServer" /> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public SerialModbusServer(Guid id) : base(id)
        {
            // Same default as the other constructors.
            this.DataBits = 8;
        }

        #endregion

        #region Public and internal methods

        /// <summary>
        /// Validates all properties of the element.
        /// </summary>
        /// <param name="results">The collection of validation results.</param>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            // Basic validations
            base.ValidateNode(results);

            // Generic validations
            this.ValidateProperty(s => s.PortName, ValidationResultLevel.ActivationError, ModbusValidationResultMessageProvider.PortNameEmpty, nameof(PortName),
                new ComparisonValidator<SerialModbusServer, string>(ComparisonOperator.NotEqual, string.Empty), results);

            // The port name is checked for being empty and for being null, and both failures
            // report the same PortNameEmpty message.
            this.ValidateProperty(s => s.PortName, ValidationResultLevel.ActivationError, ModbusValidationResultMessageProvider.PortNameEmpty, nameof(PortName),
                new NotNullValidator<SerialModbusServer, string>(), results);

            // The port must not be used by any other serial Modbus server among the
            // configuration's hardware devices; the server itself is excluded by reference, not by
            // value.
            this.ValidateProperty(s => s.PortName, ValidationResultLevel.ActivationError, ModbusValidationResultMessageProvider.PortNameUnique, nameof(PortName),
                new UniqueValidator<SerialModbusServer, string>(s => s.Configuration.HardwareDevices.AsEnumerable().OfType<SerialModbusServer>(), s => !ReferenceEquals(s, this) && s.PortName == this.PortName), results);

            // Only the baud rates in PossibleBaudRates are accepted, so 19200 fails validation
            // even though it is a common serial rate.
            this.ValidateProperty(s => s.BaudRate, ValidationResultLevel.ActivationError, nameof(BaudRate),
                new EnumerationValidator<SerialModbusServer, int>(PossibleBaudRates), results);
        }

        /// <summary>
        /// Copies the data from the node passed as argument into this instance.
        /// </summary>
        /// <param name="sourceNode">The node to copy from.</param>
        /// <param name="cloneManager">The clone manager.</param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // The base class copies the shared server fields first; only the serial settings are
            // copied here.
            base.CopyFrom(sourceNode, cloneManager);

            var serialModbusServerToCopyFrom = sourceNode as SerialModbusServer;

            // When the source is not a SerialModbusServer, only the base fields are copied and the
            // serial settings keep their current values.
            if (serialModbusServerToCopyFrom != null)
            {
                this.BaudRate = serialModbusServerToCopyFrom.BaudRate;
                this.DataBits = serialModbusServerToCopyFrom.DataBits;
                this.Encoding = serialModbusServerToCopyFrom.Encoding;
                this.HandShake = serialModbusServerToCopyFrom.HandShake;
                this.Parity = serialModbusServerToCopyFrom.Parity;
                this.PortName = serialModbusServerToCopyFrom.PortName;
                this.StopBits = serialModbusServerToCopyFrom.StopBits;
            }
        }

        #endregion

        #region IDevice Explicit implementations

        /// <summary>
        ///   Gets every processing blocks of the specified <see cref="Type" /> the <see cref="IDevice" />
        ///   instance has.
        /// </summary>
        /// <typeparam name="TProcessingBlock"> The type of processing blocks to get. </typeparam>
        /// <returns> Returns the processing blocks as a <see cref="IEnumerable{T}" />. </returns>
        IEnumerable<TProcessingBlock> IDevice.GetProcessingBlocks<TProcessingBlock>()
        {
            // Explicit interface members forward to the class's own methods so IDevice callers get
            // the same results.
            return this.GetProcessingBlocks<TProcessingBlock>();
        }

        /// <summary>
        /// Gets the filtered processing blocks of the specified <see cref="Type" /> the <see cref="IDevice" />
        /// instance has.
        /// </summary>
        /// <typeparam name="TProcessingBlock">The type of the processing blocks.</typeparam>
        /// <param name="filter">The filter.</param>
        /// <returns>
        /// Returns the processing blocks as a <see cref="IEnumerable{T}" />.
        /// </returns>
        IEnumerable<TProcessingBlock> IDevice.GetProcessingBlocks<TProcessingBlock>(Func<TProcessingBlock, bool> filter)
        {
            return this.GetProcessingBlocks(filter);
        }

        /// <summary>
        /// Exposes the entities through IDevice by forwarding to the class's own GetEntities.
        /// </summary>
        Dictionary<Guid, TEntity> IDevice.GetEntities<TEntity>()
        {
            return GetEntities<TEntity>();
        }
        #endregion
    }
}

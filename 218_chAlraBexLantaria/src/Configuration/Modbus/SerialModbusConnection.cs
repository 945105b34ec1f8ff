/*
 * Holds the settings of a serial Modbus connection as a configuration node: port name, baud rate,
 * parity, data bits, stop bits, handshake and transmission mode. Each property reads and writes
 * the base node's value store through GetValue and SetValue, keyed by its own name. Both
 * constructors run Initialize, so a new node starts at COM1, 9600 baud, even parity, 8 data bits,
 * one stop bit, no handshake and RTU. When the source is also a serial connection, CopyFrom
 * carries these settings over after the base copy. ValidateNode adds activation errors for a null
 * or empty port name and for data bits, stop bits or baud rates outside their allowed sets.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
	public class SerialModbusConnection : ModbusConnection
	{
		#region Static Fields

		/// <summary>
		/// Allowed baud rates for the check in ValidateNode, which SerialModbusInterface also uses;
		/// for example 9600 passes and 1200 is reported as an activation error.
		/// </summary>
		public static readonly int[] PossibleBaudRates = { 2400, 4800, 9600, 14400, 19200, 38400, 57600, 115200, 128000 };            
		/// <summary>
		/// Allowed data bit counts for validation, also shared with SerialModbusInterface; a value
		/// of 5 or 6 is reported.
		/// </summary>
		public static readonly int[] PossibleDataBits = { 7, 8 };

		public static readonly PersistedElementDefinition<SerialModbusConnection> PersistanceDefinition;


		#endregion

		#region Properties

		protected override ConfigurationNodeType NodeType
		{
			[DebuggerStepThrough]
			get { return ModbusConfigurationNodeTypeProvider.SerialModbusConnection; }
		}

		public override IElementDefinition ElementDefinition => PersistanceDefinition;
        

		/// <summary>
		/// Serial port name, example "COM1".
		/// </summary>
		public String PortName
		{
			// The key comes from nameof, so the getter and setter share one slot, and renaming the
			// property renames the key with it.
			get { return GetValue<String>(nameof(PortName)); }
			set { SetValue(value, nameof(PortName)); }
		}

		/// <summary>
		/// Serial port baud rate. Typical values: 9600; 19200; 38400; 115200.
		/// </summary>
		public int BaudRate
		{
			get { return GetValue<int>(nameof(BaudRate)); }
			set { SetValue(value, nameof(BaudRate)); }
		}

		/// <summary>
		/// The way the parity is calculated.
		/// </summary>
		public Parity Parity
		{
			get { return GetValue<Parity>(nameof(Parity)); }
			set { SetValue(value, nameof(Parity)); }
		}

		/// <summary>
		/// Numbers of data bits. Typical values 7,8.
		/// </summary>
		public int DataBits
		{
			get { return GetValue<int>(nameof(DataBits)); }
			set { SetValue(value, nameof(DataBits)); }
		}

		/// <summary>
		/// Number of stop bits. Possible values: One, OnePointFive, Two.
		/// </summary>
		public StopBits StopBits
		{
			get { return GetValue<StopBits>(nameof(StopBits)); }
			set { SetValue(value, nameof(StopBits)); }
		}

        /// <summary>
        /// No check in ValidateNode covers this property, so any Handshake value passes.
        /// </summary>
        public Handshake HandShake
        {
            get { return GetValue<Handshake>(nameof(HandShake)); }
            set { SetValue(value, nameof(HandShake)); }
        }

        /// <summary>
        /// Select the encoding used for serial transmission.
        /// </summary>
        public SerialTransmissionMode SerialTransmissionMode
        {
	        get => GetValue<SerialTransmissionMode>(nameof(SerialTransmissionMode));
	        set => SetValue(value, nameof(SerialTransmissionMode));
        }

        #endregion

        #region Constructor

        public SerialModbusConnection()
		{
			// Defaults are set through the property setters, so they land in the same value store
			// as values a user sets later.
			Initialize();
		}

		public SerialModbusConnection(Guid id) : base(id)
		{
			Initialize();
		}

		#endregion
                        
		#region Methods

		/// <summary>
		/// The base part is copied first. Serial settings are copied only when the source is a
		/// SerialModbusConnection; for any other source type, this node keeps its current serial
		/// values.
		/// </summary>
		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);

			var sourceConnection = sourceNode as SerialModbusConnection;
			if (sourceConnection != null)
			{
				// IsDisabled is also copied here, after the base copy.
				IsDisabled = sourceConnection.IsDisabled;
				this.PortName = sourceConnection.PortName;
				this.BaudRate = sourceConnection.BaudRate;
				this.Parity = sourceConnection.Parity;
				this.DataBits = sourceConnection.DataBits;
				this.StopBits = sourceConnection.StopBits;
				this.HandShake = sourceConnection.HandShake;
				this.SerialTransmissionMode = sourceConnection.SerialTransmissionMode;
			}
		}

		protected override void ValidateNode(ValidationResultCollection results)
		{
			// Base checks add their results first, and each check below adds to the same
			// collection.
			base.ValidateNode(results);

			this.ValidateProperty(connection => connection.PortName, ValidationResultLevel.ActivationError, nameof(PortName), new NotNullValidator<SerialModbusConnection, String>(), results);
			// Compares against String.Empty, so "" is reported with the PortNameEmpty message,
			// while the null check above reports a missing name.
			this.ValidateProperty(connection => connection.PortName, ValidationResultLevel.ActivationError, ModbusValidationResultMessageProvider.PortNameEmpty, nameof(PortName), new ComparisonValidator<SerialModbusConnection, String>(ComparisonOperator.NotEqual, String.Empty), results);
			this.ValidateProperty(connection => connection.PortName, ValidationResultLevel.ActivationError, ModbusValidationResultMessageProvider.PortNameEmpty, nameof(PortName), new NotNullValidator<SerialModbusConnection, String>(), results);
			this.ValidateProperty(connection => connection.DataBits, ValidationResultLevel.ActivationError, nameof(DataBits), new EnumerationValidator<SerialModbusConnection, int>(PossibleDataBits), results);
			// OnePointFive is accepted; StopBits.None is not in the list and is reported as an
			// activation error.
			this.ValidateProperty(connection => connection.StopBits, ValidationResultLevel.ActivationError, nameof(StopBits), new EnumerationValidator<SerialModbusConnection, StopBits>(new List<StopBits> { StopBits.One, StopBits.OnePointFive, StopBits.Two }), results);
			this.ValidateProperty(connection => connection.BaudRate, ValidationResultLevel.ActivationError, nameof(BaudRate), new EnumerationValidator<SerialModbusConnection, int>(PossibleBaudRates), results);
		}

		private void Initialize()
		{
			PortName = "COM1";
			BaudRate = 9600;
			Parity = Parity.Even;
			DataBits = 8;
			StopBits = StopBits.One;
			HandShake = Handshake.None;
            SerialTransmissionMode = SerialTransmissionMode.Rtu;
		}

		#endregion
	}
}

/*
 * Describes a serial Modbus interface as a configuration node with the same serial settings as
 * SerialModbusConnection. The values live in the base node's value store, but here GetValue and
 * SetValue are called without an explicit key. Both constructors call Initialize, so a new
 * interface starts at COM1, 9600 baud, even parity, 8 data bits, one stop bit, RTU and no
 * handshake. CopyFrom clones the settings, and ValidateNode checks them against the allowed arrays
 * from SerialModbusConnection. The static constructor builds PersistanceDefinition from one
 * getter/setter definition per setting, a factory that creates an interface from a Guid, and
 * ModbusInterface's definition as its parent. ElementDefinition returns that definition.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
	public class SerialModbusInterface : ModbusInterface
	{
		#region Static Fields

		/// <summary>
		/// Assigned only in the static constructor, which runs before any instance exists or any
		/// static member is read, so ElementDefinition never sees it unset.
		/// </summary>
		public static readonly PersistedElementDefinition<SerialModbusInterface> PersistanceDefinition;


        #endregion

		#region Properties

		protected override ConfigurationNodeType NodeType => ModbusConfigurationNodeTypeProvider.SerialModbusInterface;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Serial port name, example "COM1".
		/// </summary>
		public String PortName
		{
			// Unlike SerialModbusConnection, no key argument is passed; the getter and setter rely
			// on GetValue and SetValue resolving the key themselves.
			get { return GetValue<String>(); }
			set { SetValue(value); }
		}


		/// <summary>
		/// Serial port baud rate. Typical values: 9600; 19200; 38400; 115200.
		/// </summary>
		public int BaudRate
		{
			get { return GetValue<int>(); }
			set { SetValue(value); }
		}

		/// <summary>
		/// The way the parity is calculated. Possible values: none/odd/even/mark/space.
		/// </summary>
		public Parity Parity
		{
			get { return GetValue<Parity>(); }
			set { SetValue(value); }
		}

		/// <summary>
		/// Numbers of data bits. Typical values 7,8.
		/// </summary>
		public int DataBits
		{
			get { return GetValue<int>(); }
			set { SetValue(value); }
		}

		/// <summary>
		/// Number of stop bits. Possible values: One, OnePointFive, Two.
		/// </summary>
		public StopBits StopBits
		{
			get { return GetValue<StopBits>(); }
			set { SetValue(value); }
		}

        /// <summary>
        /// Select the encoding used for serial transmission.
        /// </summary>
        public SerialTransmissionMode SerialTransmissionMode
        {
	        get => GetValue<SerialTransmissionMode>(); 
	        set => SetValue(value); 
        }

        /// <summary>
        /// No check in ValidateNode covers this setting, so any Handshake value is accepted.
        /// </summary>
        public Handshake HandShake
        {
            get { return GetValue<Handshake>(); }
            set { SetValue(value); }
        }

        #endregion

        #region ctors

        public SerialModbusInterface()
		{
			// The defaults go through the setters, so the base value store holds them just like
			// values assigned later.
			Initialize();
		}

		public SerialModbusInterface(Guid id) : base(id)
		{
			Initialize();
		}

		#endregion

		#region Methods
		/// <summary>
		/// The base copy runs first. The serial fields are copied only when the source is a
		/// SerialModbusInterface; for other node types this instance keeps its own values.
		/// </summary>
		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);

			var serialInterface = sourceNode as SerialModbusInterface;
			if (serialInterface != null)
			{
				IsDisabled = serialInterface.IsDisabled;
				PortName = serialInterface.PortName;
				BaudRate = serialInterface.BaudRate;
				Parity = serialInterface.Parity;
				DataBits = serialInterface.DataBits;
				StopBits = serialInterface.StopBits;
				SerialTransmissionMode = serialInterface.SerialTransmissionMode;
				HandShake = serialInterface.HandShake;
			}

		}

		protected override void ValidateNode(ValidationResultCollection results)
		{
			// Base validation runs first, and each ValidateProperty call below adds its result to
			// the same collection.
			base.ValidateNode(results);

			this.ValidateProperty(serialInterface => serialInterface.PortName, ValidationResultLevel.ActivationError, nameof(PortName), new NotNullValidator<SerialModbusInterface, string>(), results);
			// An empty string passes the null check, so this comparison with string.Empty reports
			// it under the PortNameEmpty message.
			this.ValidateProperty(serialInterface => serialInterface.PortName, ValidationResultLevel.ActivationError, ModbusValidationResultMessageProvider.PortNameEmpty, nameof(PortName), new ComparisonValidator<SerialModbusInterface, string>(ComparisonOperator.NotEqual, string.Empty), results);
			this.ValidateProperty(serialInterface => serialInterface.PortName, ValidationResultLevel.ActivationError, ModbusValidationResultMessageProvider.PortNameEmpty, nameof(PortName), new NotNullValidator<SerialModbusInterface, string>(), results);
			// This reuses the arrays held by SerialModbusConnection, so a change to
			// PossibleDataBits or PossibleBaudRates changes validation for both node types.
			this.ValidateProperty(serialInterface => serialInterface.DataBits, ValidationResultLevel.ActivationError, nameof(DataBits), new EnumerationValidator<SerialModbusInterface, int>(SerialModbusConnection.PossibleDataBits), results);
			// One, OnePointFive and Two pass; StopBits.None is reported as an activation error.
			this.ValidateProperty(serialInterface => serialInterface.StopBits, ValidationResultLevel.ActivationError, nameof(StopBits), new EnumerationValidator<SerialModbusInterface, StopBits>(new List<StopBits> { StopBits.One, StopBits.OnePointFive, StopBits.Two }), results);
			this.ValidateProperty(serialInterface => serialInterface.BaudRate, ValidationResultLevel.ActivationError, nameof(BaudRate), new EnumerationValidator<SerialModbusInterface, int>(SerialModbusConnection.PossibleBaudRates), results);
		}

		private void Initialize()
		{
			PortName = "COM1";
			BaudRate = 9600;
			Parity = Parity.Even;
			DataBits = 8;
			StopBits = StopBits.One;
			SerialTransmissionMode = SerialTransmissionMode.Rtu;
			HandShake = Handshake.None;
		}

        #endregion


        static SerialModbusInterface()
        {
            // Each entry pairs a property name, taken with nameof so it follows renames, with
            // lambdas that read and write that property on a given instance; there are seven
            // entries, one per setting.
            IPropertyDefinition<SerialModbusInterface>[] propertyDefinitions =
            {
				new ObjectDefinition<SerialModbusInterface, String>(nameof(PortName), sI => sI.PortName, (sI, portName) => sI.PortName = portName, true),
				new ObjectDefinition<SerialModbusInterface, int>(nameof(BaudRate), sI => sI.BaudRate, (sI, baudRate) => sI.BaudRate = baudRate, true),
				new ObjectDefinition<SerialModbusInterface, Parity>(nameof(Parity), sI => sI.Parity, (sI, parity) => sI.Parity = parity, true),
				new ObjectDefinition<SerialModbusInterface, int>(nameof(DataBits), sI => sI.DataBits, (sI, dataBits) => sI.DataBits = dataBits, true),
				new ObjectDefinition<SerialModbusInterface, StopBits>(nameof(StopBits), sI => sI.StopBits, (sI, stopBits) => sI.StopBits = stopBits, true),
                new ObjectDefinition<SerialModbusInterface, Handshake>(nameof(HandShake), sI => sI.HandShake, (sI, handshake) => sI.HandShake = handshake, true),
                new ObjectDefinition<SerialModbusInterface, SerialTransmissionMode>(nameof(SerialTransmissionMode), sI => sI.SerialTransmissionMode, (sI, serialTransmissionMode) => sI.SerialTransmissionMode = serialTransmissionMode, true)
            };


            var id = nameof(SerialModbusInterface);

            // The factory passes its Guid argument to the Guid constructor, which still runs
            // Initialize, so every setting has a default until it is overwritten through the
            // setters above.
            PersistanceDefinition = new PersistedElementDefinition<SerialModbusInterface>(id, propertyDefinitions, sI => new SerialModbusInterface(sI), ModbusInterface.PersistanceDefinition, null);
        }
    }
}

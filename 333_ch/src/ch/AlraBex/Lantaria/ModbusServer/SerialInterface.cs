/*
 * Configuration node for a serial Modbus interface. It adds port name, baud rate, parity, data
 * bits, stop bits and transmission mode to the state inherited from ModbusInterface. Both
 * constructors apply the same defaults through Initialize, and Clone copies the base state and
 * then each serial setting into a fresh instance. Validation attributes on the properties report
 * activation errors: BaudRateValidator and StopBitsValidator check against fixed lists of allowed
 * values, alongside the length, range and not-null checks. A static constructor builds the
 * persistence definition, which maps each property to a getter and setter pair, recreates
 * instances by Guid and chains to the base ModbusInterface definition.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.ModbusServer
{
    /// <summary>
    /// This class is used to configure a serial port where is connected a Modbus device
    /// </summary>
    /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.ConfigurationNodeGenerator</generatorType>
    /// <impersonate>False</impersonate>
    public class SerialInterface : ModbusInterface
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.ConfigurationNodeGenerator.SimpleWithInitializeConstructor</generatorType>
        public SerialInterface() {
            Initialize();
        }

        /// <summary>
        /// Constructor to restore a persisted node with a user id
        /// </summary>
        /// <param name="id">User Id</param>
        /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.ConfigurationNodeGenerator.SimpleWithInitializeConstructor</generatorType>
        public SerialInterface(Guid id) : base(id) {
            // The persistence factory calls this Guid constructor, so restored nodes also start
            // from the Initialize defaults.
            Initialize();
        }
        #endregion
        #region Overrides of ModbusInterface

        /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.ConfigurationNodeGenerator.RootCopyToWithPrivateSetter</generatorType>
        public override object Clone(ConfigCloneManager cloneManager) {
            // The clone is a new node from the parameterless constructor. CopyTo transfers the
            // inherited ModbusInterface state, and the six serial settings are then copied one by
            // one. A serial property added to this class must also be added to this list, or
            // clones will silently keep its default.
            var clone = new SerialInterface();
            CopyTo(clone);
            clone.PortName = PortName;
            clone.BaudRate = BaudRate;
            clone.Parity = Parity;
            clone.DataBits = DataBits;
            clone.StopBits = StopBits;
            clone.TransmissionMode = TransmissionMode;
            return clone;
        }

        #endregion


        #region Constructor helpers
        /// <summary>
        /// The defaults are 9600 baud, even parity, 8 data bits, one stop bit and RTU mode. 9600 is
        /// in BaudRateValidator's list, 8 lies in the inclusive 7 to 8 DataBits range, and One is
        /// an accepted stop-bits value. The empty port name falls below the 1 to 1000 length range,
        /// so a new node reports an activation error until a port name is set.
        /// </summary>
        private void Initialize() {
            PortName = "";
            BaudRate = 9600;
            Parity = System.IO.Ports.Parity.Even;
            DataBits = 8;
            StopBits = System.IO.Ports.StopBits.One;
            TransmissionMode = SerialTransmissionMode.Rtu;
        }

        #endregion
        /// <summary>
        /// Definition of the persistance
        /// </summary>
        /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.PersistenceDefinitionGenerator</generatorType>
        public static readonly PersistedElementDefinition<SerialInterface> PersistanceDefinition;
        /// <impersonate>False</impersonate>
        /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.ConfigurationNodeGenerator.AppearanceDefinition.Type</generatorType>
        public override ConfigurationNodeType Type {
            // Identifies every instance as the serial-interface node type supplied by
            // ConfigurationNodeTypeProvider.
            get { return ConfigurationNodeTypeProvider.SerialInterface; }
        }

        /// <impersonate>False</impersonate>
        /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.PersistenceDefinitionGenerator.Property</generatorType>
        public override IElementDefinition ElementDefinition {
            // Returns the single static definition built in the static constructor, so all
            // instances share one persistence definition.
            get { return PersistanceDefinition; }
        }

        /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.ConfigurationNodeGenerator.AppearanceDefinition.StringType</generatorType>
        [StringLengthValidation(1, 1000, "6E471421-9A19-4AD7-86DA-D3DF0AC956B0", Level = ValidationResultLevel.ActivationError)]
        public string PortName { get; set; }

        /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.ConfigurationNodeGenerator.AppearanceDefinition.IntType</generatorType>
        [BaudRateValidatorAttribute("4E7FD77B-67A3-4912-ACAE-E58CC0601299", Level = ValidationResultLevel.ActivationError)]
        public int BaudRate { get; set; }

        /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.ConfigurationNodeGenerator.AppearanceDefinition.EnumType;NotNullValidationAttribute</generatorType>
        [NotNullValidation("5C666AA5-A2D4-4D02-8C86-FE056097A949", ValidationResultLevel.ActivationError)]
        public System.IO.Ports.Parity Parity { get; set; }

        /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.ConfigurationNodeGenerator.AppearanceDefinition.IntType</generatorType>
        [RangeValidation(7, true, 8, true, "E4C2470A-23AD-4422-B7D6-E72EA1A8C684", Level = ValidationResultLevel.ActivationError)]
        public int DataBits { get; set; }

        /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.ConfigurationNodeGenerator.AppearanceDefinition.EnumType;StopBitsValidatorAttribute</generatorType>
        [NotNullValidation("3B9F9532-1823-4A2E-B05F-D9AA6D97F648", ValidationResultLevel.ActivationError)]
        [StopBitsValidatorAttribute("BA354F1F-70EB-4F65-B7C6-D628DB0E7B5A", Level = ValidationResultLevel.ActivationError)]
        public System.IO.Ports.StopBits StopBits { get; set; }

        /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.ConfigurationNodeGenerator.AppearanceDefinition.EnumType;NotNullValidationAttribute</generatorType>
        [NotNullValidation("652C0922-094B-4B69-A55A-67F9BC7C6A9B", ValidationResultLevel.ActivationError)]
        public SerialTransmissionMode TransmissionMode { get; set; }

        /// <summary>
        /// Local constructor
        /// </summary>
        /// <generatorType>ch.AlraBex.CodeGeneratorManager.Generators.PersistenceDefinitionGenerator</generatorType>
        static SerialInterface() {
            // Element id handed to PersistedElementDefinition for this node type.
            const String elementId = "12E50FE8-A264-40EF-9997-FF1332EC1E53";
            // Holds one entry for each persisted property, pairing a getter lambda with a setter
            // lambda. A property left out of this list has no accessors in the persistence
            // definition.
            var properties = new List<IPropertyDefinition<SerialInterface>> {
				new ObjectDefinition<SerialInterface, String> ("0B80F46F-DE17-40AB-8C8F-06AA8C90F5FF",
                    obj => obj.PortName,
                    (obj, value) => obj.PortName = value ,
                    true),
				new ObjectDefinition<SerialInterface, Int32> ("0B80F46F-DE17-40AB-8C8F-06AA8C90F5FF",
                    obj => obj.BaudRate,
                    (obj, value) => obj.BaudRate = value ,
                    true),
				new ObjectDefinition<SerialInterface, System.IO.Ports.Parity> ("0B80F46F-DE17-40AB-8C8F-06AA8C90F5FF",
                    obj => obj.Parity,
                    (obj, value) => obj.Parity = value ,
                    true),
				new ObjectDefinition<SerialInterface, Int32> ("0B80F46F-DE17-40AB-8C8F-06AA8C90F5FF",
                    obj => obj.DataBits,
                    (obj, value) => obj.DataBits = value ,
                    true),
				new ObjectDefinition<SerialInterface, System.IO.Ports.StopBits> ("0B80F46F-DE17-40AB-8C8F-06AA8C90F5FF",
                    obj => obj.StopBits,
                    (obj, value) => obj.StopBits = value ,
                    true),
				new ObjectDefinition<SerialInterface, SerialTransmissionMode> ("0B80F46F-DE17-40AB-8C8F-06AA8C90F5FF",
                    obj => obj.TransmissionMode,
                    (obj, value) => obj.TransmissionMode = value ,
                    true)
            };
            // The factory lambda goes through the Guid constructor, so each recreated node carries
            // the id it is given along with the Initialize defaults.
            // ModbusInterface.PersistanceDefinition is passed as the base definition for the
            // inherited state.
            PersistanceDefinition = new PersistedElementDefinition<SerialInterface>(elementId, properties, id => new SerialInterface(id), ModbusInterface.PersistanceDefinition);
        }
    }
}

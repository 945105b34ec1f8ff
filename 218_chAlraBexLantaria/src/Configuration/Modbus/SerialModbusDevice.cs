/*
 * Serial (RTU) Modbus device that owns two child nodes: a slave serial interface and a master
 * serial connection. Both constructors run Initialize, which sets Master mode and creates both
 * children. Both children are persisted as owned objects under the "SerialModbusDevice" element,
 * which chains to the ModbusDevice definition. Copying clones both children through the clone
 * manager. Validation requires the master port name to be unique among serial devices in the
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;


namespace ch.AlraBex.Lantaria.Configuration.Modbus
{

    public class SerialModbusDevice : ModbusDevice, ISerialModbusDevice
    {
        public static readonly PersistedElementDefinition<SerialModbusDevice> PersistanceDefinition;

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        protected override Common.Configuration.ConfigurationNodeType NodeType
        {
            get
            {
                return ModbusConfigurationNodeTypeProvider.SerialModbusDevice;
            }
        }
        
        public override Uri Image => new Uri("Resources/serialModbus_small.png", UriKind.Relative);

        public SerialModbusInterface SlaveSerialInterface
        {

            get
            {
                // The value key "SerialInterface" matches the persisted property name in the
                // static constructor.
                return GetValue<SerialModbusInterface>("SerialInterface");
            }

            set
            {
                SetValue<SerialModbusInterface>(value, "SerialInterface");
            }
        }
        public SerialModbusConnection MasterSerialConnection
        {
            get
            {
                // The key here is "MasterSerialConnection", while the persisted name is
                // "SerialConnection". The definition reads and writes through this property, so
                // the two names are independent.
                return GetValue<SerialModbusConnection>("MasterSerialConnection");
            }

            set
            {
                SetValue(value, "MasterSerialConnection");
            }
        }

        public override string ToString()
        {
            // The mode decides which child supplies the port. For example, Name "Pump", Master
            // mode, port "COM3" and UnitId 5 give "Pump {RTU: COM3, Unit ID: 5}", because the
            // doubled braces emit literal braces.
            var portName = Mode == ModbusDeviceMode.Master ? MasterSerialConnection.PortName : SlaveSerialInterface.PortName;
            return $"{Name} {{RTU: {portName}, Unit ID: {UnitId}}}";
        }
        
        public SerialModbusDevice()
        {
            Initialize();
        }

        public SerialModbusDevice(Guid id) : base(id)
        {
            Initialize();
        }
        
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // This check raises an ActivationError. Candidates are the configuration's hardware
            // devices filtered to SerialModbusDevice, or null when HardwareDevices is null. The
            // predicate matches any other device whose master port name equals this one's, so two
            // devices both set to "COM1" each match the other.
            this.ValidateProperty(s => s.MasterSerialConnection.PortName,
                ValidationResultLevel.ActivationError,
                ModbusValidationResultMessageProvider.PortNameUnique,
                "PortName",
                new UniqueValidator<SerialModbusDevice, string>(
                    processDevice =>
                    processDevice.Configuration.HardwareDevices?.AsEnumerable().OfType<SerialModbusDevice>(),
                    s => s != this && s.MasterSerialConnection.PortName == MasterSerialConnection.PortName),
                results);
        }

        protected override void GetChildren(List<Common.Configuration.IConfigurationNode> children)
        {
            // Children are listed in order: the base children first, then the slave interface,
            // then the master connection. A child that is null, for example one cleared through
            // its setter, is skipped.
            base.GetChildren(children);

            if (SlaveSerialInterface != null)
            {
                children.Add(SlaveSerialInterface);
            }

            if (MasterSerialConnection != null)
            {
                children.Add(MasterSerialConnection);
            }
        }

        protected override void CopyFrom(Common.Configuration.ConfigurationNode sourceNode,
            Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // Children are copied only from a source of the same type. They are obtained from
            // cloneManager rather than assigned directly from the source.
            if (sourceNode is SerialModbusDevice source)
            {
                MasterSerialConnection = cloneManager.GetClone(source.MasterSerialConnection);
                SlaveSerialInterface = cloneManager.GetClone(source.SlaveSerialInterface);
            }
        }

        private void Initialize()
        {
            // Master is the default mode, matching the mode in which ModbusConnection.IsActive can
            // be true.
            Mode = ModbusDeviceMode.Master;
            SlaveSerialInterface = new SerialModbusInterface();
            MasterSerialConnection = new SerialModbusConnection();
        }
        
        static SerialModbusDevice()
        {
            string elementName = "SerialModbusDevice";
            // Both children are declared isOwned, and each is read and written through its public
            // property.
            var properties = new IPropertyDefinition<SerialModbusDevice>[]
            {
                new ObjectDefinition<SerialModbusDevice,
                    SerialModbusInterface>("SerialInterface",
                    modbusDevice => modbusDevice.SlaveSerialInterface,
                    (modbusDevice, serialInterface) =>
                        modbusDevice.SlaveSerialInterface = serialInterface, isOwned:true),
                 
                new ObjectDefinition<SerialModbusDevice, SerialModbusConnection>("SerialConnection", 
                    modbusDevice => modbusDevice.MasterSerialConnection, 
                    (modbusDevice, serialConnection) => modbusDevice.MasterSerialConnection = serialConnection, isOwned:true),
            };

            PersistanceDefinition = new PersistedElementDefinition<SerialModbusDevice>(elementName,
                properties,
                id => new SerialModbusDevice(id), 
                ModbusDevice.PersistanceDefinition);

        }
        
    }
}

/*
 * Exposes the serial line settings and the Mode of a serial Modbus device as bindable properties
 * of a configurator graph node. The device keeps two copies of each line setting, one on its slave
 * serial interface and one on its master serial connection. Every line-setting property writes the
 * new value to both copies. Each getter reads the slave copy when Mode is Slave and the master
 * copy for any other mode. Because both copies are written together, values set through these
 * properties stay the same when Mode changes. RegisterDependencies links seven property keys to
 * one shared key after the base registrations.
 */
namespace LantariaConfigurator.Modbus.Configurator;

using System.IO.Ports;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using SerialTransmissionMode = ch.AlraBex.Lantaria.SerialTransmissionMode;

internal class SerialModbusDeviceConfigurator(SerialModbusDevice configurationObject) : ModbusDeviceConfigurator<SerialModbusDevice>(configurationObject)
{
    /// <summary>
    /// Public name strings for the eight settings registered below. The property classes take their
    /// keys from StringTable instead.
    /// </summary>
    public const string BAUD_RATE = "BaudRate";
    public const string DATA_BITS = "DataBits";
    public const string STOP_BITS = "StopBits";
    public const string SERIAL_TRANSMISSION_MODE = "SerialTransmissionMode";
    public const string HAND_SHAKE = "HandShake";
    public const string PARITY = "Parity";
    public const string PORT_NAME = "PortName";
    public const string MODE = "Mode";

    /// <summary>
    /// Registers the seven line-setting properties and Mode, each bound to this node. The base
    /// registrations run first.
    /// </summary>
    protected override void RegisterProperties()
    {
        base.RegisterProperties();
        this.RegisterProperty(new BaudRateProperty(this));
        this.RegisterProperty(new DataBitsProperty(this));
        this.RegisterProperty(new SerialTransmissionModeProperty(this));
        this.RegisterProperty(new HandShakeProperty(this));
        this.RegisterProperty(new ParityProperty(this));
        this.RegisterProperty(new PortNameProperty(this));
        this.RegisterProperty(new StopBitsProperty(this));
        this.RegisterProperty(new ModeProperty(this));
    }

    /// <summary>
    /// Every one of the seven calls passes the same second key, so each first key is tied to that
    /// one key. All keys come from StringTable by index.
    /// </summary>
    protected override void RegisterDependencies()
    {
        base.RegisterDependencies();
        this.RegisterDependency(StringTable.Get(17595), StringTable.Get(17602));
        this.RegisterDependency(StringTable.Get(17613), StringTable.Get(17602));
        this.RegisterDependency(StringTable.Get(17620), StringTable.Get(17602));
        this.RegisterDependency(StringTable.Get(17645), StringTable.Get(17602));
        this.RegisterDependency(StringTable.Get(17651), StringTable.Get(17602));
        this.RegisterDependency(StringTable.Get(17245), StringTable.Get(17602));
        this.RegisterDependency(StringTable.Get(17263), StringTable.Get(17602));
    }

    /// <summary>
    /// Baud rate, kept on both the slave and master sides.
    /// </summary>
    private class BaudRateProperty(BaseConfiguratorGraphNode<SerialModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<SerialModbusDevice, int>(graphNode, StringTable.Get(17660))
    {
        protected override int GetValue(SerialModbusDevice node)
        {
            // Any Mode other than Slave reads the master connection, so only Slave reads the slave
            // interface.
            if(node.Mode != ModbusDeviceMode.Slave) return node.MasterSerialConnection.BaudRate;
            return node.SlaveSerialInterface.BaudRate;
        }

        protected override void SetValue(SerialModbusDevice node, int value)
        {
            // Writing both sides keeps them equal. For example, setting 19200 while in Slave mode
            // and then switching Mode to Master still reads 19200. A value written to only one
            // side would appear to change when Mode changes.
            node.SlaveSerialInterface.BaudRate = value;
            node.MasterSerialConnection.BaudRate = value;
        }
    }

    /// <summary>
    /// Data bits, with the same two-sided read and write as the baud rate.
    /// </summary>
    private class DataBitsProperty(BaseConfiguratorGraphNode<SerialModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<SerialModbusDevice, int>(graphNode, StringTable.Get(18179))
    {
        protected override int GetValue(SerialModbusDevice node)
        {
            if(node.Mode != ModbusDeviceMode.Slave) return node.MasterSerialConnection.DataBits;
            return node.SlaveSerialInterface.DataBits;
        }

        /// <summary>
        /// Both sides receive the same int, with no range check in this class.
        /// </summary>
        protected override void SetValue(SerialModbusDevice node, int value)
        {
            node.SlaveSerialInterface.DataBits = value;
            node.MasterSerialConnection.DataBits = value;
        }
    }

    /// <summary>
    /// Stop bits, as a System.IO.Ports StopBits value, kept on both sides.
    /// </summary>
    private class StopBitsProperty(BaseConfiguratorGraphNode<SerialModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<SerialModbusDevice, StopBits>(graphNode, StringTable.Get(18186))
    {
        protected override StopBits GetValue(SerialModbusDevice node)
        {
            if(node.Mode != ModbusDeviceMode.Slave) return node.MasterSerialConnection.StopBits;
            return node.SlaveSerialInterface.StopBits;
        }

        protected override void SetValue(SerialModbusDevice node, StopBits value)
        {
            node.SlaveSerialInterface.StopBits = value;
            node.MasterSerialConnection.StopBits = value;
        }
    }

    /// <summary>
    /// Transmission mode on the serial line, a setting separate from the device's Mode. It is kept
    /// on both sides.
    /// </summary>
    private class SerialTransmissionModeProperty(BaseConfiguratorGraphNode<SerialModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<SerialModbusDevice, SerialTransmissionMode>(graphNode, StringTable.Get(18193))
    {
        protected override SerialTransmissionMode GetValue(SerialModbusDevice node)
        {
            if(node.Mode != ModbusDeviceMode.Slave) return node.MasterSerialConnection.SerialTransmissionMode;
            return node.SlaveSerialInterface.SerialTransmissionMode;
        }

        protected override void SetValue(SerialModbusDevice node, SerialTransmissionMode value)
        {
            node.SlaveSerialInterface.SerialTransmissionMode = value;
            node.MasterSerialConnection.SerialTransmissionMode = value;
        }
    }

    /// <summary>
    /// Handshake setting from System.IO.Ports, kept on both sides.
    /// </summary>
    private class HandShakeProperty(BaseConfiguratorGraphNode<SerialModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<SerialModbusDevice, Handshake>(graphNode, StringTable.Get(18218))
    {
        protected override Handshake GetValue(SerialModbusDevice node)
        {
            if(node.Mode != ModbusDeviceMode.Slave) return node.MasterSerialConnection.HandShake;
            return node.SlaveSerialInterface.HandShake;
        }

        protected override void SetValue(SerialModbusDevice node, Handshake value)
        {
            node.SlaveSerialInterface.HandShake = value;
            node.MasterSerialConnection.HandShake = value;
        }
    }

    /// <summary>
    /// Changing Mode only decides which side the other getters in this class read from. It writes
    /// nothing to the slave interface or to the master connection.
    /// </summary>
    private class ModeProperty(BaseConfiguratorGraphNode<SerialModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<SerialModbusDevice, ModbusDeviceMode>(graphNode, StringTable.Get(18224))
    {
        protected override ModbusDeviceMode GetValue(SerialModbusDevice node)
        {
            return node.Mode;
        }

        protected override void SetValue(SerialModbusDevice node, ModbusDeviceMode value)
        {
            node.Mode = value;
        }
    }

    /// <summary>
    /// Parity from System.IO.Ports, kept on both sides.
    /// </summary>
    private class ParityProperty(BaseConfiguratorGraphNode<SerialModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<SerialModbusDevice, Parity>(graphNode, StringTable.Get(18265))
    {
        protected override Parity GetValue(SerialModbusDevice node)
        {
            if(node.Mode != ModbusDeviceMode.Slave) return node.MasterSerialConnection.Parity;
            return node.SlaveSerialInterface.Parity;
        }

        protected override void SetValue(SerialModbusDevice node, Parity value)
        {
            node.SlaveSerialInterface.Parity = value;
            node.MasterSerialConnection.Parity = value;
        }
    }

    /// <summary>
    /// Serial port name, kept on both sides. The string is passed as given, so null or empty
    /// reaches both copies unchanged.
    /// </summary>
    private class PortNameProperty(BaseConfiguratorGraphNode<SerialModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<SerialModbusDevice, string>(graphNode, StringTable.Get(18274))
    {
        protected override string GetValue(SerialModbusDevice node)
        {
            if(node.Mode != ModbusDeviceMode.Slave) return node.MasterSerialConnection.PortName;
            return node.SlaveSerialInterface.PortName;
        }

        /// <summary>
        /// Both sides get the same name, so the value read back does not change when Mode changes.
        /// </summary>
        protected override void SetValue(SerialModbusDevice node, string value)
        {
            node.SlaveSerialInterface.PortName = value;
            node.MasterSerialConnection.PortName = value;
        }
    }
}

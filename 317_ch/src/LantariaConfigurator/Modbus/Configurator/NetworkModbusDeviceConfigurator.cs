/*
 * Exposes the editable settings of a network Modbus device as bindable properties of a
 * configurator graph node. RegisterProperties creates one nested property object per setting. Each
 * of these reads and writes one field on the NetworkModbusDevice it is handed: the slave interface
 * port, the host or port of the master connection's primary or fallback endpoint, the master
 * read/write timeout, or the device's own Mode. RegisterDependencies then links seven property
 * keys to one shared key. Both overrides call the base class first, so the inherited registrations
 * are made before these ones.
 */
namespace LantariaConfigurator.Modbus.Configurator;

using System;

using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Modbus;

internal class NetworkModbusDeviceConfigurator(NetworkModbusDevice configurationObject) : ModbusDeviceConfigurator<NetworkModbusDevice>(configurationObject)
{
    /// <summary>
    /// Public name strings for the eight settings registered below. The property classes take their
    /// own keys from StringTable, not from these constants.
    /// </summary>
    public const string SLAVE_CONNECTION_PORT = "SlavePort";
    public const string MASTER_PRIMARY_CONNECTION_HOST_NAME_OR_ADDRESS = "MasterPrimaryHostNameOrAddress";
    public const string MASTER_PRIMARY_CONNECTION_PORT = "MasterPrimaryPort";
    public const string MASTER_FALLBACK_CONNECTION_IS_DISABLED = "MasterFallbackIsDisabled";
    public const string MASTER_FALLBACK_CONNECTION_HOST_NAME_OR_ADDRESS = "MasterFallbackHostNameOrAddress";
    public const string MASTER_FALLBACK_CONNECTION_PORT = "MasterFallbackPort";
    public const string READ_WRITE_TIMEOUT = "ReadWriteTimeout";
    public const string MODE = "Mode";

    /// <summary>
    /// Registers eight property objects, each constructed with this node. The base property class
    /// calls their GetValue and SetValue with a NetworkModbusDevice.
    /// </summary>
    protected override void RegisterProperties()
    {
        // Runs first so that the inherited Modbus device properties are registered before the
        // network-specific ones.
        base.RegisterProperties();
        this.RegisterProperty(new ReadWriteTimeoutProperty(this));
        this.RegisterProperty(new ModeProperty(this));
        this.RegisterProperty(new MasterFallbackIsDisabledProperty(this));
        this.RegisterProperty(new SlavePortProperty(this));
        this.RegisterProperty(new MasterPrimaryHostNameOrAddressProperty(this));
        this.RegisterProperty(new MasterPrimaryPortProperty(this));
        this.RegisterProperty(new MasterFallbackHostNameOrAddressProperty(this));
        this.RegisterProperty(new MasterFallbackPortProperty(this));
    }

    /// <summary>
    /// Makes seven RegisterDependency calls, and every call passes the same second key. Each of the
    /// seven first keys is therefore tied to that single key. All keys are looked up in StringTable
    /// by index.
    /// </summary>
    protected override void RegisterDependencies()
    {
        // Keeps the inherited dependencies in place before the network-specific ones are added.
        base.RegisterDependencies();
        this.RegisterDependency(StringTable.Get(17903), StringTable.Get(18173));
        this.RegisterDependency(StringTable.Get(16706), StringTable.Get(18173));
        this.RegisterDependency(StringTable.Get(16759), StringTable.Get(18173));
        this.RegisterDependency(StringTable.Get(16773), StringTable.Get(18173));
        this.RegisterDependency(StringTable.Get(16786), StringTable.Get(18173));
        this.RegisterDependency(StringTable.Get(17295), StringTable.Get(18173));
        this.RegisterDependency(StringTable.Get(17312), StringTable.Get(18173));
    }

    /// <summary>
    /// Maps to the port of the slave-side network interface. No range check is done in this class,
    /// so whatever int arrives, including zero or a negative number, is passed straight to the
    /// model.
    /// </summary>
    private class SlavePortProperty(BaseConfiguratorGraphNode<NetworkModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<NetworkModbusDevice, int>(graphNode, StringTable.Get(17427))
    {
        protected override int GetValue(NetworkModbusDevice node)
        {
            return node.SlaveNetworkInterface.Port;
        }

        protected override void SetValue(NetworkModbusDevice node, int value)
        {
            node.SlaveNetworkInterface.Port = value;
        }
    }

    /// <summary>
    /// Host name or address of the master's primary endpoint. The string is stored as given, with
    /// no trimming or null handling here.
    /// </summary>
    private class MasterPrimaryHostNameOrAddressProperty(BaseConfiguratorGraphNode<NetworkModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<NetworkModbusDevice, string>(graphNode, StringTable.Get(17454))
    {
        protected override string GetValue(NetworkModbusDevice node)
        {
            return node.MasterNetworkConnection.PrimaryConnectionInfo.HostNameOrAddress;
        }

        protected override void SetValue(NetworkModbusDevice node, string value)
        {
            node.MasterNetworkConnection.PrimaryConnectionInfo.HostNameOrAddress = value;
        }
    }

    /// <summary>
    /// Port of the master's primary endpoint, passed through unchanged in both directions.
    /// </summary>
    private class MasterPrimaryPortProperty(BaseConfiguratorGraphNode<NetworkModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<NetworkModbusDevice, int>(graphNode, StringTable.Get(17487))
    {
        protected override int GetValue(NetworkModbusDevice node)
        {
            return node.MasterNetworkConnection.PrimaryConnectionInfo.Port;
        }

        protected override void SetValue(NetworkModbusDevice node, int value)
        {
            node.MasterNetworkConnection.PrimaryConnectionInfo.Port = value;
        }
    }

    /// <summary>
    /// Only this flag on the fallback endpoint is read or written. Setting it leaves the fallback
    /// host and port untouched, so they keep their values while the flag is set.
    /// </summary>
    private class MasterFallbackIsDisabledProperty(BaseConfiguratorGraphNode<NetworkModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<NetworkModbusDevice, bool>(graphNode, StringTable.Get(17501))
    {
        protected override bool GetValue(NetworkModbusDevice node)
        {
            return node.MasterNetworkConnection.FallbackConnectionInfo.IsDisabled;
        }

        protected override void SetValue(NetworkModbusDevice node, bool value)
        {
            node.MasterNetworkConnection.FallbackConnectionInfo.IsDisabled = value;
        }
    }

    /// <summary>
    /// Host name or address of the master's fallback endpoint. It is stored as given, whatever the
    /// state of the disabled flag.
    /// </summary>
    private class MasterFallbackHostNameOrAddressProperty(BaseConfiguratorGraphNode<NetworkModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<NetworkModbusDevice, string>(graphNode, StringTable.Get(17524))
    {
        protected override string GetValue(NetworkModbusDevice node)
        {
            return node.MasterNetworkConnection.FallbackConnectionInfo.HostNameOrAddress;
        }

        protected override void SetValue(NetworkModbusDevice node, string value)
        {
            node.MasterNetworkConnection.FallbackConnectionInfo.HostNameOrAddress = value;
        }
    }

    /// <summary>
    /// Port of the master's fallback endpoint. Like the fallback host, it is written even when the
    /// fallback is flagged as disabled.
    /// </summary>
    private class MasterFallbackPortProperty(BaseConfiguratorGraphNode<NetworkModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<NetworkModbusDevice, int>(graphNode, StringTable.Get(17556))
    {
        protected override int GetValue(NetworkModbusDevice node)
        {
            return node.MasterNetworkConnection.FallbackConnectionInfo.Port;
        }

        protected override void SetValue(NetworkModbusDevice node, int value)
        {
            node.MasterNetworkConnection.FallbackConnectionInfo.Port = value;
        }
    }

    /// <summary>
    /// The read/write timeout lives on the master connection, not on the slave interface, so it is
    /// read and written there whatever the Mode is.
    /// </summary>
    private class ReadWriteTimeoutProperty(BaseConfiguratorGraphNode<NetworkModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<NetworkModbusDevice, TimeSpan>(graphNode, StringTable.Get(17569))
    {
        protected override TimeSpan GetValue(NetworkModbusDevice node)
        {
            return node.MasterNetworkConnection.ReadWriteTimeout;
        }

        protected override void SetValue(NetworkModbusDevice node, TimeSpan value)
        {
            node.MasterNetworkConnection.ReadWriteTimeout = value;
        }
    }

    /// <summary>
    /// Reads and writes the device's Mode directly. No other field in this class depends on it.
    /// </summary>
    private class ModeProperty(BaseConfiguratorGraphNode<NetworkModbusDevice> graphNode) : ConfiguratorGraphNodeBindableProperty<NetworkModbusDevice, ModbusDeviceMode>(graphNode, StringTable.Get(17584))
    {
        protected override ModbusDeviceMode GetValue(NetworkModbusDevice node)
        {
            return node.Mode;
        }

        protected override void SetValue(NetworkModbusDevice node, ModbusDeviceMode value)
        {
            node.Mode = value;
        }
    }
}

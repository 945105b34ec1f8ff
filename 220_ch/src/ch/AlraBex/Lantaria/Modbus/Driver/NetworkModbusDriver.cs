/*
 * Driver for a Modbus device reached over the network. When the base class asks for an interface
 * with its DataStore, it builds a TCP or UDP slave interface from the device's slave network
 * interface and unit ID, and it reports zero for both update rates.
 */
using System;
using System.Net.Sockets;
using Modbus.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;

namespace ch.AlraBex.Lantaria.Modbus.Driver;

internal class NetworkModbusDriver : ModbusDeviceDriverBase
{
    private readonly NetworkModbusDevice _networkModbusDevice;

    /// <summary>
    /// The null-conditional keeps Name usable when the configuration is not a NetworkModbusDevice.
    /// </summary>
    public override string Name => "Modbus network driver for unit " + _networkModbusDevice?.Name;

    public override TimeSpan DefaultMinimumUpdateRate { get; } = TimeSpan.Zero;

    public override TimeSpan MinimumUpdateRate { get; protected set; } = TimeSpan.Zero;

    public NetworkModbusDriver(IDevice configuration, string serverInstanceName, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
        : base(configuration, serverInstanceName, alarmEvaluatorFactoryService)
    {
        // The as-cast yields null for any other device type, and CreateModbusInterface would then
        // throw NullReferenceException.
        _networkModbusDevice = configuration as NetworkModbusDevice;
    }

    protected override IModbusDriverInterface CreateModbusInterface(DataStore dataStore)
    {
        if (_networkModbusDevice.SlaveNetworkInterface.UsedProtocol == ProtocolType.Tcp)
        {
            return new TcpModbusDriverInterface(_networkModbusDevice.SlaveNetworkInterface, _networkModbusDevice.UnitId, dataStore);
        }

        if (_networkModbusDevice.SlaveNetworkInterface.UsedProtocol == ProtocolType.Udp)
        {
            return new UdpModbusDriverInterface(_networkModbusDevice.SlaveNetworkInterface, _networkModbusDevice.UnitId, dataStore);
        }

        // Reached for any protocol other than TCP or UDP.
        throw new NotSupportedException();
    }
}

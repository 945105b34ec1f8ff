/*
 * Driver for a Modbus device on a serial line. When the base class asks for an interface, it
 * builds a SerialModbusDriverInterface from the device's slave serial interface, unit ID and the
 * given DataStore, and it reports zero for both update rates.
 */
using System;
using Modbus.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;

namespace ch.AlraBex.Lantaria.Modbus.Driver;

internal class SerialModbusDriver : ModbusDeviceDriverBase
{
    private readonly SerialModbusDevice _serialModbusDevice;

    public override string Name => "Modbus serial driver for unit " + _serialModbusDevice?.Name;

    public override TimeSpan DefaultMinimumUpdateRate { get; } = TimeSpan.Zero;

    public override TimeSpan MinimumUpdateRate { get; protected set; } = TimeSpan.Zero;

    public SerialModbusDriver(IDevice configuration, string serverInstanceName, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
        : base(configuration, serverInstanceName, alarmEvaluatorFactoryService)
    {
        // The as-cast yields null unless the configuration is a SerialModbusDevice, and Name still
        // works through its null-conditional.
        _serialModbusDevice = configuration as SerialModbusDevice;
    }

    protected override IModbusDriverInterface CreateModbusInterface(DataStore dataStore)
    {
        return new SerialModbusDriverInterface(_serialModbusDevice.SlaveSerialInterface, _serialModbusDevice.UnitId, dataStore);
    }
}

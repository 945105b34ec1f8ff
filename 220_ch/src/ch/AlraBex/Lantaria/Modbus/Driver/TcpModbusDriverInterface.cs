/*
 * Serves Modbus TCP requests from a shared DataStore. The TcpListener and the slave are built once
 * in the constructor for the configured address, port and unit ID. Start starts the listener and
 * the slave's Listen, Stop stops only the listener, and Dispose releases the slave. One lock and
 * the _isStarted flag make repeated Start or Stop calls do nothing.
 */
using System;
using System.Net.Sockets;
using Modbus.Data;
using Modbus.Device;
using ch.AlraBex.Lantaria.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Modbus.Driver;

public class TcpModbusDriverInterface : IModbusDriverInterface
{
    public NetworkModbusInterface InterfaceConfiguration { get; }

    private readonly TcpListener _slaveTcpListener;
    private ModbusTcpSlave _modbusSlave;
    private readonly object _sync = new();
    private bool _isStarted;
    private readonly Logger _logger = LoggerProvider.GetLogger(nameof(TcpModbusDriverInterface));
    private readonly string _description;

    public TcpModbusDriverInterface(NetworkModbusInterface interfaceConfiguration, byte modbusUnitId, DataStore dataStore)
    {
        InterfaceConfiguration = interfaceConfiguration ?? throw new ArgumentNullException(nameof(interfaceConfiguration));
        _slaveTcpListener = new TcpListener(InterfaceConfiguration.Address, InterfaceConfiguration.Port);
        // The slave is bound to this listener and unit ID, and both are reused across every Start
        // and Stop.
        _modbusSlave = ModbusTcpSlave.CreateTcp(modbusUnitId, _slaveTcpListener);
        // The null check runs before the assignment, so a null store throws ArgumentNullException.
        _modbusSlave.DataStore = dataStore ?? throw new ArgumentNullException(nameof(dataStore));
        _description = $"Modbus interface '{interfaceConfiguration.Name}' for unit ID {modbusUnitId} on port {interfaceConfiguration.Port}";
    }

    public void Start()
    {
        lock (_sync)
        {
            if (!_isStarted)
            {
                _slaveTcpListener.Start();
                _modbusSlave.Listen();
                _isStarted = true;
            }
        }
    }

    public void Stop()
    {
        lock (_sync)
        {
            if (_isStarted)
            {
                try
                {
                    // Only the listener is stopped, and the slave is kept for a later Start.
                    _slaveTcpListener.Stop();
                }
                catch (Exception exception)
                {
                    _logger.Debug(exception, "Error while stopping for {description}", _description);
                }

                _isStarted = false;
            }
        }
    }

    public void Dispose()
    {
        try
        {
            lock (_sync)
            {
                // The slave is disposed and cleared first, so a later Dispose skips it through the
                // null-conditional.
                _modbusSlave?.Dispose();
                _modbusSlave = null;
                // Stop takes _sync again on the same thread, and because Monitor locks are
                // reentrant this does not block.
                Stop();
            }
        }
        catch (Exception)
        {
            _logger.Debug("Error while disposing Modbus interface for {description}", _description);
        }
    }
}

/*
 * Serves Modbus UDP requests from a shared DataStore. Each Start binds a new UdpClient to the
 * configured local port, wraps it in a new slave, and runs the slave's Listen with a cancellation
 * token on a MonitoredThread. Stop cancels that token and closes the client. One lock and the
 * _isStarted flag make repeated calls do nothing and allow Start and Stop to be cycled.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using Modbus.Data;
using Modbus.Device;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Modbus.Driver;

public class UdpModbusDriverInterface : IModbusDriverInterface
{
    public NetworkModbusInterface InterfaceConfiguration { get; }

    /// <summary>
    /// Kept so that each new slave created by Start is given the same store.
    /// </summary>
    private readonly DataStore _dataStore;
    private ModbusUdpSlave _modbusSlave;
    private UdpClient _udpClient;
    private readonly object _sync = new();
    private bool _isStarted;

    private MonitoredThread _listenerThread;
    private CancellationTokenSource _cancellationTokenSource;
    private readonly Logger _logger = LoggerProvider.GetLogger(nameof(UdpModbusDriverInterface));
    private readonly string _description;

    public UdpModbusDriverInterface(NetworkModbusInterface interfaceConfiguration, byte modbusUnitId, DataStore dataStore)
    {
        _dataStore = dataStore;
        InterfaceConfiguration = interfaceConfiguration ?? throw new ArgumentNullException(nameof(interfaceConfiguration));
        _description = $"Modbus interface '{interfaceConfiguration.Name}' for unit ID {modbusUnitId} on port {interfaceConfiguration.Port}";
    }

    public void Start()
    {
        lock (_sync)
        {
            if (!_isStarted)
            {
                // If the port cannot be bound, this throws SocketException and _isStarted stays
                // false.
                _udpClient = new UdpClient(InterfaceConfiguration.Port);
                _modbusSlave = ModbusUdpSlave.CreateUdp(_udpClient);
                _modbusSlave.DataStore = _dataStore;

                // A fresh token source is needed for each run, because the previous one has
                // already been cancelled by Stop.
                _cancellationTokenSource = new CancellationTokenSource();
                _listenerThread = new MonitoredThread(Listen, $"{_description} listener thread", isCritical: false);
                _listenerThread.Thread.Start();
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
                // The token is cancelled first, and closing the client then releases the port so a
                // later Start can bind it again.
                _cancellationTokenSource.Cancel();

                try
                {
                    _udpClient?.Close();
                    _udpClient?.Dispose();
                }
                catch (Exception exception)
                {
                    _logger.Debug(exception, "Error while closing for {description}", _description);
                }

                _isStarted = false;
            }
        }
    }

    public void Dispose()
    {
        // Dispose only performs Stop, so calling it after Stop has no further effect.
        Stop();
    }

    /// <summary>
    /// Runs on the listener thread until the slave's Listen returns, and an interruption of that
    /// thread is logged at debug.
    /// </summary>
    private void Listen()
    {
        try
        {
            _modbusSlave.Listen(_cancellationTokenSource.Token);
        }
        catch (ThreadInterruptedException)
        {
            _logger.Debug("Thread interrupted while listening for requests for {description}", _description);
        }
    }
}

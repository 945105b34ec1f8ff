/*
 * Runs a Modbus serial slave that answers requests on a serial port from a shared DataStore. Start
 * opens the port with the configured settings, creates an ASCII or RTU slave on it, and runs the
 * slave's Listen on a MonitoredThread. Stop cancels that listen, disposes the slave and closes the
 * port. One lock and the _isStarted flag guard both, so repeated calls do nothing and the pair can
 * be cycled, with each Start building a new port and slave.
 */
using System;
using System.IO.Ports;
using System.Threading;
using Modbus.Data;
using Modbus.Device;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Modbus.Driver;

public class SerialModbusDriverInterface : IModbusDriverInterface
{
    private readonly byte _modbusUnitId;
    private readonly DataStore _dataStore;

    public SerialModbusInterface InterfaceConfiguration { get; }

    /// <summary>
    /// Null until the first Start, and replaced on each Start.
    /// </summary>
    private ModbusSerialSlave _modbusSlave;
    private readonly object _sync = new();
    private bool _isStarted;

    private MonitoredThread _listenerThread;
    private CancellationTokenSource _cancellationTokenSource;
    private SerialPort _port;
    private readonly Logger _logger = LoggerProvider.GetLogger(nameof(SerialModbusDriverInterface));
    private readonly string _description;

    public SerialModbusDriverInterface(SerialModbusInterface interfaceConfiguration, byte modbusUnitId, DataStore dataStore)
    {
        _modbusUnitId = modbusUnitId;
        _dataStore = dataStore ?? throw new ArgumentNullException(nameof(dataStore));
        InterfaceConfiguration = interfaceConfiguration ?? throw new ArgumentNullException(nameof(interfaceConfiguration));
        _description = $"Modbus interface '{interfaceConfiguration.Name}' for unit ID {modbusUnitId} on {interfaceConfiguration.PortName}";
    }

    public void Start()
    {
        lock (_sync)
        {
            // A Start call while already running does nothing.
            if (!_isStarted)
            {
                _port = new SerialPort(InterfaceConfiguration.PortName, InterfaceConfiguration.BaudRate, InterfaceConfiguration.Parity, InterfaceConfiguration.DataBits,
                                       InterfaceConfiguration.StopBits)
                {
                    Handshake = InterfaceConfiguration.HandShake,
                };

                switch (InterfaceConfiguration.SerialTransmissionMode)
                {
                    case SerialTransmissionMode.Ascii:
                        _modbusSlave = ModbusSerialSlave.CreateAscii(_modbusUnitId, _port);
                        break;
                    case SerialTransmissionMode.Rtu:
                        _modbusSlave = ModbusSerialSlave.CreateRtu(_modbusUnitId, _port);
                        break;
                    default:
                        // Any mode other than ASCII or RTU.
                        throw new NotImplementedException();
                }

                // The store is assigned before the listener thread starts, so the first request is
                // served from it.
                _modbusSlave.DataStore = _dataStore;

                // If Open throws, _isStarted stays false, and a later Start builds the port again.
                _port.Open();

                _cancellationTokenSource = new CancellationTokenSource();
                _listenerThread = new MonitoredThread(Listen, $"{_description} listener thread", isCritical: false);
                _listenerThread.Thread.Start();
                // Set last, so the flag reports started only after every earlier step has
                // succeeded.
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
                // Cancelling the token ends the slave's Listen on the listener thread, and the
                // slave and port are released afterwards.
                _cancellationTokenSource.Cancel();
                _modbusSlave?.Dispose();
                try
                {
                    _port.Close();
                    _port.Dispose();
                }
                catch (Exception exception)
                {
                    // A failure while closing is logged at debug, and the interface is still
                    // marked stopped.
                    _logger.Debug(exception, "Error while closing port for {description}", _description);
                }

                _isStarted = false;
            }
        }
    }

    public void Dispose()
    {
        try
        {
            Stop();
        }
        catch (Exception)
        {
            // Dispose never throws, and a failure in Stop is logged at debug without the exception
            // object.
            _logger.Debug("Error while disposing Modbus interface for {description}", _description);
        }
    }

    /// <summary>
    /// Runs on the listener thread and ends when the slave's Listen returns or throws. Exceptions
    /// are logged here and not rethrown.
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
        catch (Exception)
        {
            _logger.Error("Exception while listening for requests for {description}", _description);
        }
    }
}

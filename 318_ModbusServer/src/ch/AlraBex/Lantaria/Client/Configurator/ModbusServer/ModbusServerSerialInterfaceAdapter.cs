/*
 * Exposes the serial port settings of a Modbus server serial interface through the shared serial
 * adapter base. Every property reads and writes a wrapped SerialInterface configuration object
 * directly, so the adapter holds no values of its own. The parameterless constructor creates a
 * fresh configuration, which ModbusServerAdapter attaches to the server configuration; the other
 * constructor wraps a stored one.
 */
using System.IO.Ports;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.ModbusServer;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
  public
    class
    ModbusServerSerialInterfaceAdapter : SerialInterfaceAdapter, IModbusServerInterfaceAdapter
  {
    #region Fields

    private readonly
      ch.AlraBex.Lantaria.ModbusServer.SerialInterface
       _configuration =
        default;

    #endregion


    #region Properties


    public
      ModbusInterface
       Configuration
       {
      // Returned as the ModbusInterface base type, so it can be stored as the server's selected
      // interface.
      get => _configuration;
    }

    public
      override
      string
       PortName
       {
      get => _configuration.PortName;
      set => _configuration.PortName =
               value;
    }

    public
      override
      int
       BaudRate
       {
      get => _configuration.BaudRate;
      set => _configuration.BaudRate =
               value;
    }

    public
      override
      Parity
       Parity
       {
      get => _configuration.Parity;
      set => _configuration.Parity =
               value;
    }

    public
      override
      int
       DataBits
       {
      get => _configuration.DataBits;
      set => _configuration.DataBits =
               value;
    }

    public
      override
      StopBits
       StopBits
       {
      get => _configuration.StopBits;
      set => _configuration.StopBits =
               value;
    }

    public
      override
      SerialTransmissionMode
       TransmissionMode
       {
      get => _configuration.TransmissionMode;
      set => _configuration.TransmissionMode =
               value;
    }

    public
      override
      int
       SlaveId
       {
      // Unlike the other settings, the slave id is kept on the interface's nested Configuration
      // object, which must be non-null for this getter and setter to work.
      get => _configuration.Configuration.SlaveId;
      set => _configuration.Configuration.SlaveId =
               value;
    }

    #endregion


    #region Constructors

    public ModbusServerSerialInterfaceAdapter()
    {
      _configuration = new ch.AlraBex.Lantaria.ModbusServer.SerialInterface();
    }

    public ModbusServerSerialInterfaceAdapter(ch.AlraBex.Lantaria.ModbusServer.SerialInterface configuration)
    {
      _configuration = configuration;
    }

    #endregion
  }
}

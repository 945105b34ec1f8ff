/*
 * Exposes the port, address and protocol of a Modbus server network interface through the shared
 * network adapter base, reading and writing each value directly on a wrapped NetworkInterface
 * configuration object. The parameterless constructor creates a fresh configuration, which
 * ModbusServerAdapter then attaches to its server configuration; the other constructor wraps one
 * already stored.
 */
using System.Net;
using System.Net.Sockets;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.ModbusServer;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
  public
    class
    ModbusServerNetworkInterfaceAdapter : ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.NetworkInterfaceAdapter, IModbusServerInterfaceAdapter
  {
    #region Fields

    private readonly
      ch.AlraBex.Lantaria.ModbusServer.NetworkInterface
       _configuration =
        default;

    #endregion


    #region Properties


    public
      ModbusInterface
       Configuration
       {
      // Returned as the ModbusInterface base type, so the server adapter can store it as the
      // selected interface.
      get => _configuration;
    }

    public
      override
      int
       Port
       {
      get => _configuration.Port;
      set => _configuration.Port =
               value;
    }

    public
      override
      IPAddress
       Address
       {
      get => _configuration.Address;
      set => _configuration.Address =
               value;
    }

    public
      override
      ProtocolType
       UsedProtocol
       {
      get => _configuration.UsedProtocol;
      set => _configuration.UsedProtocol =
               value;
    }

    #endregion


    #region Constructors

    public ModbusServerNetworkInterfaceAdapter()
    {
      _configuration = new ch.AlraBex.Lantaria.ModbusServer.NetworkInterface();
    }
    
    public ModbusServerNetworkInterfaceAdapter(ch.AlraBex.Lantaria.ModbusServer.NetworkInterface configuration)
    {
      _configuration = configuration;
    }

    #endregion
  }
}

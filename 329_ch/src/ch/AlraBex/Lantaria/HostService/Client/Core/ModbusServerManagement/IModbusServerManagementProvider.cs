/*
 * Manages Modbus servers identified by name: listing their descriptions, querying state, creating,
 * starting, stopping and deleting them, and loading or checking configuration files. A typed event
 * reports state changes.
 */
using ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService;
using ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.ModbusServerManagement
{
  public interface IModbusServerManagementProvider:
    IHostServiceProvider
  {
    event EventHandler<IModbusServerManagementProvider, ModbusServerStateChangedEventArgs> ServerStateChanged;
    IEnumerable<ModbusServerDescription> GetServersDescriptions();
    ModbusServerState GetServerState(String serverName);
    void StartServer(String serverName);
    void StopServer(String serverName);
    void CreateServer(ModbusServerDescription opcServerDescription);

    void LoadConfiguration(String serverName, String configurationFilepath);
    void DeleteServer(String serverName);
    /// <summary>
    /// Validity is reported only as a Boolean, with no explanatory message.
    /// </summary>
    Boolean IsValidConfiguration(String configurationFilepath);
  }
}

/*
 * Manages servers identified by name. A server is either registered from a file or created from a
 * project location and instance name; both calls take a Windows service start mode and return a
 * description. Servers can then be started, stopped, queried or unregistered.
 */
using ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService;
using ch.AlraBex.Lantaria.HostService.Services.ServerManagement;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.ServerManagement
{
  public interface IServerManagementProvider:
    IHostServiceProvider
  {
    /// <summary>
    /// Plain EventHandler, so subscribers receive no server-specific state arguments.
    /// </summary>
    event EventHandler ServerStateChanged;
    IEnumerable<ServerDescription> GetServersDescriptions();
    void StartServer(String serverName);
    void StopServer(String serverName);
    ServerState GetServerState(String serverName);
    ServerDescription RegisterServer(String filePath, System.ServiceProcess.ServiceStartMode autoStartup);
    void UnregisterServer(String serverName);
    ServerDescription CreateServer(String projectLocation, String instanceName, System.ServiceProcess.ServiceStartMode startMode);
    Boolean IsValidConfiguration(String configurationFilepath);
  }
}

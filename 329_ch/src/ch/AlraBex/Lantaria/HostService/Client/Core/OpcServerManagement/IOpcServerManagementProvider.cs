/*
 * Manages OPC servers. Publishing, unpublishing and deleting a server take a pair of Guids, one
 * for the live data access application and one for the historical one, while state is queried with
 * a single application Guid. Configurations are loaded against a server description.
 */
using ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService;
using ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.OpcServerManagement
{
  public interface IOpcServerManagementProvider:
    IHostServiceProvider
  {
    event EventHandler<IOpcServerManagementProvider, OpcServerStateChangedEventArgs> ServerStateChanged;
    IEnumerable<OpcServerDescription> GetServersDescriptions();
    OpcServerState GetServerState(Guid applicationId);
    void PublishServer(Guid liveDataAccessApplicationId, Guid historicalDataAccessApplicationId);
    void UnpublishServer(Guid liveDataAccessApplicationId, Guid historicalDataAccessApplicationId);

    void LoadConfiguration(OpcServerDescription opcServerDescription, String configurationFilepath);
    void DeleteServer(Guid liveDataAccessApplicationId, Guid historicalDataAccessApplicationId);
    /// <summary>
    /// Besides the Boolean result, returns a localized invalidity message through the out
    /// parameter.
    /// </summary>
    Boolean IsValidConfiguration(String configurationFilePath, out String localizedInvalidityMessage);
  }
}

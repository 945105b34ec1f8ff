/*
 * Defines host-service discovery: callers start and stop browsing, look services up by identifier,
 * and receive events when services are added or removed.
 */
using System;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService
{
  public interface IHostServiceBrowser:
    IDisposable
  {
    event LanneNoBrowserEventHandler HostServiceAdded;
    event LanneNoBrowserEventHandler HostServiceRemoved;
    Int32 Count { get; }
    HostServiceClient this[String identifier] { get; }
    Boolean Contains(String identifier);
    void StartBrowsing();
    void StopBrowsing();
  }
}

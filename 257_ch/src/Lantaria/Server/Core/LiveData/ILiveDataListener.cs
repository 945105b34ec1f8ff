/*
 * Defines a disposable set of callbacks for live data: entity added, removed or cleared, group
 * started or stopped, and timestamped item updates.
 */
namespace ch.AlraBex.Lantaria.Server.Core.LiveData
{
  using System;
  using System.Collections.Generic;
  using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

  internal interface ILiveDataListener : IDisposable
  {
    void OnEntityAdded(ILantariaDataEntityIdentifier identifier);
    void OnEntityRemoved(ILantariaDataEntityIdentifier identifier);
    void OnEntitiesCleared();
    void OnGroupStarted();
    void OnGroupStopped();
    /// <summary>
    /// One call passes a batch of items under a single timestamp.
    /// </summary>
    void OnUpdated(DateTime timeStamp, IEnumerable<ILantariaDataItem> items);
  }
}

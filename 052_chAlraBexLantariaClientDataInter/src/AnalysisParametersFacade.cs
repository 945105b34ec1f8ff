/*
 * Combines any number of analysis-parameter providers, each keyed by a data interface identifier,
 * into one point for reading, saving and deleting parameter items. Every public operation takes
 * the shared reader-writer lock, picks the providers that report support, and fans the call out to
 * them. Providers are added, removed or re-keyed through the internal methods under the write
 * lock. Item-change events from registered providers are re-raised as this object's own event, and
 * adding or removing a provider raises a support-changed event after the lock is released.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AnalysisParameters;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;

#endregion

namespace ch.AlraBex.Lantaria.Client.DataInterfaces;

public class AnalysisParametersFacade : IDisposable
{
  #region Static Fields

  private static readonly Logger _logger = LoggerProvider.GetLogger("ConfigurationFacade");

  #endregion

  #region Fields

  /// <summary>
  /// Recursive locking lets a thread that already holds the lock enter it again.
  /// </summary>
  private readonly ReaderWriterLockSlim _lock = new(LockRecursionPolicy.SupportsRecursion);
  /// <summary>
  /// Holds at most one provider per identifier, because the add method ignores identifiers that are
  /// already present.
  /// </summary>
  private readonly Dictionary<IDataInterfaceIdentifier, IAnalysisParametersProvider> _analysisParametersProviders = new();

  #endregion

  #region Public Methods

  public IEnumerable<IAnalysisParameterItem> GetAnalysisParameters(IEnumerable<AnalysisParameterEntityIdentifier> identifiers)
  {
    // The Where query is lazy, so both Any and the loop below evaluate it again while this read
    // lock is held.
    _lock.EnterReadLock();
    try
    {
      var supportingProviders = _analysisParametersProviders.Where(p => p.Value.AnalysisParametersSupported);
      // Throws when no provider reports support, including when no provider is registered at all.
      if (!supportingProviders.Any())
        throw new NotSupportedException();

      // The set drops items that compare equal, so an item returned by two providers appears once.
      var items = new HashSet<IAnalysisParameterItem>();
      foreach (var provider in supportingProviders)
      {
        if (provider.Value.IsConnected)
        {
          // The identifiers are copied to a new array for each connected provider.
          var providerItems = provider.Value.GetAnalysisParameters(identifiers.ToArray());
          providerItems?.ForEach(i => items.Add(i));
        }
        else
        {
          _logger.Warning("Provider " + provider.Key.UniqueName + " is not connected, items not retrieved");
        }
      }

      // The set is fully filled before the lock is released.
      return items;
    }
    finally
    {
      _lock.ExitReadLock();
    }
  }


  public void SaveAnalysisParameter(IAnalysisParameterItem item)
  {
    _lock.EnterReadLock();
    try
    {
      var supportingProviders = _analysisParametersProviders.Where(p => p.Value.AnalysisParametersSupported);
      if (!supportingProviders.Any())
        throw new NotSupportedException();

      // Unlike reading, saving does not check IsConnected and goes to every supporting provider.
      foreach (var provider in supportingProviders)
      {
        var analysisParametersProvider = provider.Value;
        try
        {
          analysisParametersProvider.SaveAnalysisParameter(item);
        }
        catch (Exception e)
        {
          // The failure is only logged, so the remaining providers are still tried and the caller
          // is not told that this one failed.
          _logger.Error(e, "SaveAnalysisParameter did not succeed");
        }
      }
    }
    finally
    {
      _lock.ExitReadLock();
    }
  }


  public void DeleteAnalysisParameter(IAnalysisParameterItem item)
  {
    _lock.EnterReadLock();
    try
    {
      var supportingProviders = _analysisParametersProviders.Where(p => p.Value.AnalysisParametersSupported);
      if (!supportingProviders.Any())
        throw new NotSupportedException();

      foreach (var provider in supportingProviders)
      {
        var analysisParametersProvider = provider.Value;
        try
        {
          analysisParametersProvider.DeleteAnalysisParameter(item);
        }
        catch (Exception e)
        {
          // The failure is only logged, so the remaining providers still receive the delete.
          _logger.Error(e, "DeleteAnalysisParameter did not succeed");
        }
      }
    }
    finally
    {
      _lock.ExitReadLock();
    }
  }


  public bool AnalysisParametersSupported
  {
    get
    {
      _lock.EnterReadLock();
      try
      {
        // Starts as false, so the result is false when no provider is registered.
        var result = false;
        foreach (var analysisParametersProvider in _analysisParametersProviders.Values)
        {
          try
          {
            // ORs the flags together: true as soon as any provider reports support.
            result |= analysisParametersProvider.AnalysisParametersSupported;
          }
          catch (Exception e)
          {
            // A provider that throws is treated as not supporting and does not stop the loop.
            _logger.Error(e, "Provider could not be queried for analysis parameter support");
          }
        }

        return result;
      }
      finally
      {
        _lock.ExitReadLock();
      }
    }
  }

  public event EventHandler<AnalysisParametersFacade, EventArgs<AnalysisParameterItemChangedNotification>>? AnalysisParameterItemChanged;
  public event EventHandler<AnalysisParametersFacade, EventArgs>? AnalysisParameterSupportChanged;

  #endregion

  #region IDisposable

  public void Dispose()
  {
    _lock.EnterReadLock();
    try
    {
      // Detaches this facade from each provider's change event before the map is emptied.
      _analysisParametersProviders.Values.ForEach(UnregisterConfigurationProviderEvents);
      _analysisParametersProviders.Clear();
    }
    finally
    {
      _lock.ExitReadLock();
    }
  }

  #endregion

  #region Internal Methods

  internal void HandleDataInterfaceIdentifierChanged(IDataInterfaceIdentifier oldIdentifier, IDataInterfaceIdentifier newIdentifier)
  {
    _lock.EnterWriteLock();
    try
    {
      // Runs under the write lock so that no reader sees the map while the entry is being moved to
      // the new key.
      _analysisParametersProviders.MoveItemsSafely(oldIdentifier, newIdentifier);
    }
    finally
    {
      _lock.ExitWriteLock();
    }
  }


  internal void AddAnalysisParametersProvider(IDataInterfaceIdentifier dataInterfaceIdentifier, IAnalysisParametersProvider analysisParametersProvider)
  {
    _lock.EnterUpgradeableReadLock();
    try
    {
      // An already registered identifier keeps its existing provider, and no support-changed event
      // is raised.
      if (_analysisParametersProviders.ContainsKey(dataInterfaceIdentifier))
        return;

      // Entering the write lock from the upgradeable read lock means no other writer can change
      // the map between the check above and the add.
      _lock.EnterWriteLock();
      try
      {
        _analysisParametersProviders.Add(dataInterfaceIdentifier, analysisParametersProvider);
        RegisterConfigurationProviderEvents(analysisParametersProvider);
      }
      finally
      {
        _lock.ExitWriteLock();
      }
    }
    finally
    {
      _lock.ExitUpgradeableReadLock();
    }

    // Raised after every lock is released, so handlers do not run while the lock is held.
    AnalysisParameterSupportChanged?.Invoke(this, EventArgs.Empty);
  }


  internal bool RemoveAnalysisParametersProvider(IDataInterfaceIdentifier dataInterfaceIdentifier)
  {
    var removed = false;
    _lock.EnterUpgradeableReadLock();
    try
    {
      // An unknown identifier returns false without taking the write lock or raising the event.
      if (!_analysisParametersProviders.TryGetValue(dataInterfaceIdentifier, out var provider))
        return false;

      _lock.EnterWriteLock();
      try
      {
        // Unsubscribes before removal so that this facade no longer forwards events from that
        // provider.
        UnregisterConfigurationProviderEvents(provider);

        removed = _analysisParametersProviders.Remove(dataInterfaceIdentifier);
      }
      finally
      {
        _lock.ExitWriteLock();
      }
    }
    finally
    {
      _lock.ExitUpgradeableReadLock();
    }

    // The support-changed event is raised only when an entry was actually removed.
    if (removed)
      AnalysisParameterSupportChanged?.Invoke(this, EventArgs.Empty);
    return removed;
  }

  #endregion

  #region Private Methods

  private void RegisterConfigurationProviderEvents(IAnalysisParametersProvider analysisParametersProvider)
  {
    analysisParametersProvider.AnalysisParameterItemChanged += OnAnalysisParameterProviderAnalysisParameterItemChanged;
  }


  private void UnregisterConfigurationProviderEvents(IAnalysisParametersProvider analysisParametersProvider)
  {
    analysisParametersProvider.AnalysisParameterItemChanged -= OnAnalysisParameterProviderAnalysisParameterItemChanged;
  }


  private void NotifyAnalysisParameterItemChanged(AnalysisParameterItemChangedNotification notification)
  {
    AnalysisParameterItemChanged?.Invoke(this, new EventArgs<AnalysisParameterItemChangedNotification>(notification));
  }

  /// <summary>
  /// Forwards the provider's notification data and makes this facade the sender, so subscribers do
  /// not see which provider raised it.
  /// </summary>
  private void OnAnalysisParameterProviderAnalysisParameterItemChanged(IAnalysisParametersProvider analysisParametersProvider,
                                                                       EventArgs<AnalysisParameterItemChangedNotification> args)
  {
    NotifyAnalysisParameterItemChanged(args.Data);
  }

  #endregion
}

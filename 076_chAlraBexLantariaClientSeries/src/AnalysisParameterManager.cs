/*
 * Caches the baseline, slow-roll compensation and DC gap reference analysis parameter items of
 * configuration nodes, keyed by node Id. Each kind has its own dictionary and its own recursive
 * reader-writer lock. A Get*Item call looks up the node's entity for the matching definition,
 * loads the item from the data-handling provider on a cache miss and stores it. The constructor
 * subscribes to the provider's events: an item change replaces an already cached entry and is
 * re-raised as a typed event, and a support change empties all three caches before it is
 * forwarded. Dispose removes those subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Series;

public partial class AnalysisParameterManager : IAnalysisParameterManager, IDisposable
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(Text.AnalysisParameterMananger_PDB);

    /// <summary>
    /// Supplies items, saves and change events. It must be non-null, and the same instance is used
    /// both to subscribe and to unsubscribe.
    /// </summary>
    private readonly IDataHandlingAnalysisParametersProvider _analysisParametersProvider;
    /// <summary>
    /// Raised after a cached entry has been replaced by an Addition or Update notification, and
    /// only after the dictionary lock is released.
    /// </summary>
    public event EventHandler<IAnalysisParameterManager, BaselineChangedEventArgs> BaselineItemChanged;
    public event EventHandler<IAnalysisParameterManager, SlowRollChangedEventArgs> SlowRollItemChanged;
    public event EventHandler<IAnalysisParameterManager, DcGapReferenceChangedEventArgs> DcGapReferenceItemChanged;
    public event EventHandler<IAnalysisParameterManager, EventArgs> AnalysisParameterSupportChanged;

    /// <summary>
    /// Maps node Id to item. An entry can hold null when the node has the entity but support was
    /// off or the provider returned nothing.
    /// </summary>
    private readonly Dictionary<Guid, IAnalysisParameterItem> _baselineItems = new Dictionary<Guid, IAnalysisParameterItem>();
    private readonly Dictionary<Guid, IAnalysisParameterItem> _slowRollItems = new Dictionary<Guid, IAnalysisParameterItem>();
    private readonly Dictionary<Guid, IAnalysisParameterItem> _dcGapReferenceItems = new Dictionary<Guid, IAnalysisParameterItem>();

    /// <summary>
    /// One lock per dictionary, so work on one kind of parameter never blocks the other two.
    /// </summary>
    private readonly ReaderWriterLockSlim _baselineItemsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
    private readonly ReaderWriterLockSlim _slowRollItemsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
    private readonly ReaderWriterLockSlim _dcGapReferenceItemsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

    public AnalysisParameterManager(IDataHandlingAnalysisParametersProvider analysisParametersProvider)
    {
        _analysisParametersProvider = analysisParametersProvider ?? throw new ArgumentNullException(nameof(analysisParametersProvider));
        RegisterConfigurationProviderEvents();
    }

    public IAnalysisParameterItem GetBaselineItem(IConfigurationNode configurationNode)
    {
        // Only one thread at a time can hold the upgradeable read lock. This serializes the miss
        // check and the Add below, so two concurrent misses for the same node cannot both reach
        // Add, which would throw on the duplicate key.
        _baselineItemsLock.EnterUpgradeableReadLock();

        try
        {
            if (!_baselineItems.TryGetValue(configurationNode.Id, out var analysisParameterItem))
            {
                // On a miss, the node's own entity table decides whether it has a baseline. If it
                // has none, nothing is cached and the null left by TryGetValue is returned, so the
                // next call looks again.
                var baselineEntity = GetBaselineEntity(configurationNode);
                if (baselineEntity != null)
                {
                    // The lock is upgraded to write only for the insert, and that write lock is
                    // released before the outer finally leaves the upgradeable read lock.
                    _baselineItemsLock.EnterWriteLock();
                    try
                    {
                        analysisParameterItem = GetAnalysisParameterItem(baselineEntity);
                        _baselineItems.Add(configurationNode.Id, analysisParameterItem);
                    }
                    finally
                    {
                        _baselineItemsLock.ExitWriteLock();
                    }
                }
            }
            
            return analysisParameterItem;
        }
        catch (Exception e)
        {
            // Any failure, whether a null node, a provider error or a duplicate Add, is logged and
            // becomes a null result.
            _logger.Error(e, Text.UnableToProvideBaseline_SPDW);
            return null;
        }
        finally
        {
            _baselineItemsLock.ExitUpgradeableReadLock();
        }
    }

    public IAnalysisParameterItem GetSlowRollItem(IConfigurationNode configurationNode)
    {
        _slowRollItemsLock.EnterUpgradeableReadLock();

        try
        {
            if (!_slowRollItems.TryGetValue(configurationNode.Id, out var analysisParameterItem))
            {
                var slowRollEntity = GetSlowRollEntity(configurationNode);
                
                // Same flow as GetBaselineItem, except that a node without the entity returns
                // early; the outer finally still releases the lock.
                if (slowRollEntity == null)
                {
                    return null;
                }
                
                _slowRollItemsLock.EnterWriteLock();
                try
                {
                    analysisParameterItem = GetAnalysisParameterItem(slowRollEntity);
                    _slowRollItems.Add(configurationNode.Id, analysisParameterItem);
                }
                finally
                {
                    _slowRollItemsLock.ExitWriteLock();
                }
            }
            
            return analysisParameterItem;
        }
        catch (Exception e)
        {
            _logger.Error(e, Text.UnableToProvideSlowRoll_IJHO);
            return null;
        }
        finally
        {
            _slowRollItemsLock.ExitUpgradeableReadLock();
        }
    }

    /// <summary>
    /// Works the same way as GetSlowRollItem, using the DC gap reference dictionary and lock.
    /// </summary>
    public IAnalysisParameterItem GetDcGapReferenceItem(IConfigurationNode configurationNode)
    {
        _dcGapReferenceItemsLock.EnterUpgradeableReadLock();

        try
        {
            if (!_dcGapReferenceItems.TryGetValue(configurationNode.Id, out var analysisParameterItem))
            {
                var dcGapReferenceEntity = GetDcGapReferenceEntity(configurationNode);

                if (dcGapReferenceEntity == null)
                {
                    return null;
                }
                
                _dcGapReferenceItemsLock.EnterWriteLock();
                try
                {
                    analysisParameterItem = GetAnalysisParameterItem(dcGapReferenceEntity);
                    _dcGapReferenceItems.Add(configurationNode.Id, analysisParameterItem);
                }
                finally
                {
                    _dcGapReferenceItemsLock.ExitWriteLock();
                }
            }
            
            return analysisParameterItem;
        }
        catch (Exception e)
        {
            _logger.Error(e, Text.UnableToProvideDcGapReference_RWEF);
            return null;
        }
        finally
        {
            _dcGapReferenceItemsLock.ExitUpgradeableReadLock();
        }
    }

    /// <summary>
    /// Reads the node's entity table by definition key, with no lock and no cache. A node lacking
    /// the key gives null; for example, a node with only a slow-roll entity returns null here.
    /// </summary>
    public IAnalysisParameterEntity GetBaselineEntity(IConfigurationNode configurationNode)
    {
        return configurationNode.AnalysisParameterEntities.TryGetValue(AnalysisParameterDefinitionProvider.BaseLine, out var analysisParameterEntity) ? analysisParameterEntity : null;
    }

    public IAnalysisParameterEntity GetSlowRollEntity(IConfigurationNode configurationNode)
    {
        return configurationNode.AnalysisParameterEntities.TryGetValue(AnalysisParameterDefinitionProvider.SlowRollCompensation, out var analysisParameterEntity) ? analysisParameterEntity : null;
    }

    public IAnalysisParameterEntity GetDcGapReferenceEntity(IConfigurationNode configurationNode)
    {
        return configurationNode.AnalysisParameterEntities.TryGetValue(AnalysisParameterDefinitionProvider.DcGapReference, out var analysisParameterEntity) ? analysisParameterEntity : null;
    }
    
    /// <summary>
    /// Saves only while the provider reports support; otherwise the call does nothing. Failures are
    /// logged, not thrown. The caches are not touched here.
    /// </summary>
    public void SetAnalysisParameterItem(IAnalysisParameterItem item)
    {
        try
        {
            if (_analysisParametersProvider.AnalysisParametersSupported)
            {
                _analysisParametersProvider.SaveAnalysisParameter(item);
            }
        }
        catch (Exception e)
        {
            _logger.Error(e, Text.CouldNotSetAnalysisParameter_VMPI);
        }
    }

    /// <summary>
    /// Requests a single identifier and takes the first result. An empty result and disabled
    /// support both give null, and the callers then cache that null.
    /// </summary>
    private IAnalysisParameterItem GetAnalysisParameterItem(IAnalysisParameterEntity analysisParameterEntity)
    {
        if (!_analysisParametersProvider.AnalysisParametersSupported)
        {
            return null;
        }

        return _analysisParametersProvider.GetAnalysisParameters(new[] { analysisParameterEntity.Identifier }).FirstOrDefault();
    }

    public void Dispose()
    {
        UnregisterConfigurationProviderEvents();
    }

    private void RegisterConfigurationProviderEvents()
    {
        _analysisParametersProvider.AnalysisParameterItemChanged += OnAnalysisParameterItemChanged;  
        _analysisParametersProvider.AnalysisParameterSupportChanged += OnAnalysisParameterSupportChanged;
    }

    private void UnregisterConfigurationProviderEvents()
    {
        _analysisParametersProvider.AnalysisParameterItemChanged -= OnAnalysisParameterItemChanged;
        _analysisParametersProvider.AnalysisParameterSupportChanged -= OnAnalysisParameterSupportChanged;
    }

    /// <summary>
    /// Called while the write lock of itemsDic is held. It returns true only when the node is
    /// already cached and the notification is an Addition or Update; in that case the entry is
    /// replaced. Deletion returns false, leaving the entry unchanged and raising no event. Any
    /// other type throws after the caller's finally has released the lock.
    /// </summary>
    private bool HandleItemChanged(IDictionary<Guid, IAnalysisParameterItem> itemsDic, AnalysisParameterItemChangedNotification notification)
    {
        if (!itemsDic.TryGetValue(notification.ConfigurationNodeId, out _))
        {
            // We do not have this item in our list
            return false;
        }
        
        var item = notification.Item;
        
        switch (notification.ModificationType)
        {
            case LantariaItemNotificationType.Addition:
            case LantariaItemNotificationType.Update:
                itemsDic[notification.ConfigurationNodeId] = item;
                return true;
            case LantariaItemNotificationType.Deletion:
                return false;
            default:
                throw new NotSupportedException($"Handling of {notification.ModificationType} is not supported");
        }
    }

    private void NotifyBaselineItemChanged(IAnalysisParameterItem baselineItem)
    {
        BaselineItemChanged?.Invoke(this, new BaselineChangedEventArgs(baselineItem));
    }
    
    private void NotifySlowRollItemChanged(IAnalysisParameterItem slowRollItem)
    {
        SlowRollItemChanged?.Invoke(this, new SlowRollChangedEventArgs(slowRollItem));
    }
    
    private void NotifyDcGapReferenceItemChanged(IAnalysisParameterItem dcGapReferenceItem)
    {
        DcGapReferenceItemChanged?.Invoke(this, new DcGapReferenceChangedEventArgs(dcGapReferenceItem));
    }
    
    private void OnAnalysisParameterItemChanged(object sender, EventArgs<AnalysisParameterItemChangedNotification> args)
    {
        // The item's DefinitionId chooses the cache and the event, while the dictionary key comes
        // from the notification's ConfigurationNodeId.
        var item = args.Data.Item;

        if (item.DefinitionId.Equals(AnalysisParameterDefinitionProvider.BaseLine.Id))
        {
            // The write lock covers only the dictionary update, so subscribers run without it
            // held. A return inside the try still releases the lock through finally.
            _baselineItemsLock.EnterWriteLock();
            try
            {
                if (!HandleItemChanged(_baselineItems, args.Data))
                {
                    return;
                }
            }
            finally
            {
                _baselineItemsLock.ExitWriteLock();
            }

            NotifyBaselineItemChanged(item);
        }
        else if (item.DefinitionId.Equals(AnalysisParameterDefinitionProvider.SlowRollCompensation.Id))
        {
            _slowRollItemsLock.EnterWriteLock();
            try
            {
                if (!HandleItemChanged(_slowRollItems, args.Data))
                {
                    return;
                }
            }
            finally
            {
                _slowRollItemsLock.ExitWriteLock();
            }

            NotifySlowRollItemChanged(item);
        }
        else if (item.DefinitionId.Equals(AnalysisParameterDefinitionProvider.DcGapReference.Id))
        {
            _dcGapReferenceItemsLock.EnterWriteLock();
            try
            {
                if (!HandleItemChanged(_dcGapReferenceItems, args.Data))
                {
                    return;
                }
            }
            finally
            {
                _dcGapReferenceItemsLock.ExitWriteLock();
            }

            NotifyDcGapReferenceItemChanged(item);
        }
        else
        {
            // An item of any other definition makes this handler throw back into the provider's
            // event raise.
            throw new NotSupportedException($"{item.DefinitionId} is not supported");
        }
    }

    private void OnAnalysisParameterSupportChanged(object sender, EventArgs args)
    {
        // The caches are cleared one lock at a time, never holding two locks at once. This drops
        // the entries, including nulls stored while support was off, so the next Get call reloads
        // from the provider.
        _baselineItemsLock.EnterWriteLock();
        try
        {
            _baselineItems.Clear();
        }
        finally
        {
            _baselineItemsLock.ExitWriteLock();
        }

        _slowRollItemsLock.EnterWriteLock();
        try
        {
            _slowRollItems.Clear();
        }
        finally
        {
            _slowRollItemsLock.ExitWriteLock();
        }

        _dcGapReferenceItemsLock.EnterWriteLock();
        try
        {
            _dcGapReferenceItems.Clear();
        }
        finally
        {
            _dcGapReferenceItemsLock.ExitWriteLock();
        }
        
        // Subscribers are told only after all three caches are empty, so a Get call made from a
        // handler already reloads.
        AnalysisParameterSupportChanged?.Invoke(this, args);
    }
}

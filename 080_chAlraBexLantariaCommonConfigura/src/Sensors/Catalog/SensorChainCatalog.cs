/*
 * Keeps a collection of sensor chains with unique ids and exposes it only as a read-only view.
 * Adding, removing and importing run under one lock. A collection-changed handler hooks every
 * trackable chain as it enters: it enables tracking when the catalog is tracked and forwards the
 * chain's property changes as SensorChainChanged. Removal undoes both. Loading and saving go
 * through ConfigurationPersistanceManager, and TryLoad rewrites the file when the loader reports a
 * hard fix.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors.Chains;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.UndoRedo;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors.Catalog;

public class SensorChainCatalog : UndoableBase, IDefinedObject
{
    #region Private Fields

    /// <summary>
    /// Name passed to the persistence manager when the catalog is saved.
    /// </summary>
    private const string CATALOG_NAME = "CymeDorSensorCatalog";

    /// <summary>
    /// Backing flag for MustBeTracked. HandleSensorChainAdded also reads it, so chains added after
    /// EnableTracking are tracked too.
    /// </summary>
    private bool _mustBeTracked;

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SensorChainCatalog));

    #endregion Private Fields

    #region Public Events

    public event EventHandler SensorChainChanged;

    #endregion Public Events

    #region Public Properties

    /// <summary>
    /// The only mutable storage, kept in the property store. SensorChains wraps this instance, so
    /// it must not be replaced after Initialize.
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Common.SensorChains),
        nameof(Localization.Packages.Common.SensorChains.SensorChainsName))]
    private LantariaObservableCollection<ISensorChain> InternalSensorChains
    {
        get => GetValue<LantariaObservableCollection<ISensorChain>>(nameof(InternalSensorChains));
        set => SetValue(value, nameof(InternalSensorChains));
    }

    #endregion Public Properties

    #region Public Properties

    public ReadOnlyObservableCollection<ISensorChain> SensorChains { get; private set; }

    public override bool MustBeTracked => _mustBeTracked;

    #endregion Public Properties

    /// <summary>
    /// The collection is persisted under the name SensorChains. Reads, adds and removes go straight
    /// to InternalSensorChains, so loaded items skip the id check in TryAdd. The factory creates an
    /// empty catalog through the default constructor.
    /// </summary>
    public static readonly PersistedElementDefinition<SensorChainCatalog> PersistanceDefinition =
        new(nameof(SensorChainCatalog),
            new IPropertyDefinition<SensorChainCatalog>[]
            {
                new CollectionDefinition<SensorChainCatalog, ISensorChain>(nameof(SensorChains),
                    c => c.InternalSensorChains,
                    (c, s) => c.InternalSensorChains.Add(s),
                    (c, s) => c.InternalSensorChains.Remove(s),
                    true)
            },
            () => new SensorChainCatalog(), null, null);

    /// <summary>
    /// The lock is static, so it serializes add, remove and import across every catalog instance,
    /// not just one.
    /// </summary>
    private static readonly object _internalSensorChainsLock = new();

    #region Public Constructors

    public SensorChainCatalog()
    {
        Initialize();
    }

    /// <summary>
    /// Initialize must run first so the handler sees the added chains. AddRange adds every given
    /// chain as is, without the id uniqueness check.
    /// </summary>
    public SensorChainCatalog(IEnumerable<ISensorChain> sensorChains)
    {
        Initialize();

        lock (_internalSensorChainsLock)
        {
            InternalSensorChains.AddRange(sensorChains);
        }
    }

    #endregion Public Constructors
    #region Public Properties

    public IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Same as TryAdd, but an id already present is an error rather than a false result.
    /// </summary>
    public void Add(ISensorChain sensorChain)
    {
        if (!TryAdd(sensorChain))
        {
            throw new InvalidOperationException(
                $"One sensor chain with the same id as {nameof(sensorChain)} already exists in the catalog");
        }
    }

    /// <summary>
    /// A linear scan by Id. When the id is already present, it returns false and leaves the
    /// collection unchanged.
    /// </summary>
    public bool TryAdd(ISensorChain sensorChain)
    {
        lock (_internalSensorChainsLock)
        {
            if (InternalSensorChains.Any(s => s.Id.Equals(sensorChain.Id)))
            {
                return false;
            }

            InternalSensorChains.Add(sensorChain);

            return true;
        }
    }

    /// <summary>
    /// Matching is by Id, not by reference, so another instance with the same id removes the stored
    /// one. SingleOrDefault throws if two stored chains share the id.
    /// </summary>
    public void Remove(ISensorChain sensorChain)
    {
        lock (_internalSensorChainsLock)
        {
            var sensorChainToRemove = InternalSensorChains.SingleOrDefault(s => s.Id.Equals(sensorChain.Id));

            if (sensorChainToRemove is null)
            {
                throw new InvalidOperationException(
                    $"No sensor chains with the id of {nameof(sensorChain)} exists in the catalog");
            }

            InternalSensorChains.Remove(sensorChainToRemove);
        }
    }

    /// <summary>
    /// Returns false when the file is missing or loading throws; the error is logged as a warning.
    /// If loading succeeds but the rewrite fails, catalog is already set even though the result is
    /// false.
    /// </summary>
    public static bool TryLoad(string path, out SensorChainCatalog catalog)
    {
        catalog = null;

        if (!File.Exists(path))
        {
            return false;
        }

        try
        {
            bool hardFixed;
            // The read stream is disposed before Save runs, which matters because Save reopens the
            // same path with FileMode.Create.
            using (var stream = new SafeFinalizerFileStream(path, FileMode.Open, FileAccess.Read))
            {
                catalog = ConfigurationPersistanceManager.Instance.Load<SensorChainCatalog>(stream, out hardFixed, true,
                    true);
            }
            // A hard fix means the loaded content differs from the file, so the loaded catalog is
            // written back over it.
            if (hardFixed)
            {
                Save(path, catalog);
            }
            return true;
        }
        catch (Exception e)
        {
            _logger.Warning(e, "unable to load Sensor Chain Catalog at location: " + path);
            return false;
        }
    }

    public void Save(string path)
    {
        Save(path, this);
    }

    /// <summary>
    /// Sets the flag, then enables tracking on the trackable chains present now. Chains added later
    /// get it in HandleSensorChainAdded.
    /// </summary>
    public void EnableTracking()
    {
        _mustBeTracked = true;
        SensorChains.OfType<ITrackableSensorChain>().ForEach(c => c.EnableTracking());
    }

    public void DisableTracking()
    {
        _mustBeTracked = false;
        SensorChains.OfType<ITrackableSensorChain>().ForEach(c => c.DisableTracking());
    }

    /// <summary>
    /// For each imported chain, an unseen id is added. The same id with equal content is skipped.
    /// The same id with different content is logged as an error, and the existing chain is kept.
    /// </summary>
    public void ImportSensorChains(IEnumerable<ISensorChain> importedSensorChains)
    {
        lock (_internalSensorChainsLock)
        {
            foreach (var importedSensorChain in importedSensorChains)
            {
                var existingSensorChain =
                    InternalSensorChains.SingleOrDefault(sc => Equals(sc.Id, importedSensorChain.Id));
                if (existingSensorChain is null)
                {
                    InternalSensorChains.Add(importedSensorChain);
                }
                else if (!existingSensorChain.Equals(importedSensorChain))
                {
                    _logger.Error(
                        $"The imported sensorchain (id={existingSensorChain.Id}) has the same Id but different content as an existing sensorchains");
                }
            }
        }
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// The handler is attached before any chain is added, so chains from the constructor are
    /// hooked. The read-only view wraps this same instance.
    /// </summary>
    private void Initialize()
    {
        InternalSensorChains = [];
        InternalSensorChains.CollectionChanged += OnSensorChainsCollectionChanged;
        SensorChains = new ReadOnlyObservableCollection<ISensorChain>(InternalSensorChains);
    }

    /// <summary>
    /// FileMode.Create truncates an existing file before writing.
    /// </summary>
    private static void Save(string path, SensorChainCatalog sensorChainCatalog)
    {
        using var stream = new SafeFinalizerFileStream(path, FileMode.Create, FileAccess.Write);
        ConfigurationPersistanceManager.Instance.Save(stream, sensorChainCatalog, true, CATALOG_NAME);
    }

    /// <summary>
    /// The PropertyChanged subscription is made whatever the flag is; only EnableTracking depends
    /// on _mustBeTracked.
    /// </summary>
    private void HandleSensorChainAdded(ISensorChain sensorChain)
    {
        if (sensorChain is ITrackableSensorChain trackableSensorChain)
        {
            if (_mustBeTracked)
            {
                trackableSensorChain.EnableTracking();
            }

            trackableSensorChain.PropertyChanged += OnSensorChainPropertyChanged;
        }
    }

    /// <summary>
    /// Unsubscribes so the removed chain no longer raises SensorChainChanged, and disables its
    /// tracking.
    /// </summary>
    private void HandleSensorChainRemoved(ISensorChain sensorChain)
    {
        if (sensorChain is ITrackableSensorChain trackableSensorChain)
        {
            trackableSensorChain.PropertyChanged -= OnSensorChainPropertyChanged;
            trackableSensorChain.DisableTracking();
        }
    }

    /// <summary>
    /// Only the Add and Remove actions are handled. Other actions, such as Replace or Reset, leave
    /// subscriptions as they were.
    /// </summary>
    private void OnSensorChainsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        switch (e.Action)
        {
            case NotifyCollectionChangedAction.Add:
                e.NewItems.OfType<ISensorChain>().ForEach(HandleSensorChainAdded);
                break;

            case NotifyCollectionChangedAction.Remove:
                e.OldItems.OfType<ISensorChain>().ForEach(HandleSensorChainRemoved);
                break;
        }
    }

    /// <summary>
    /// Any property change on any hooked chain becomes one catalog-level event with the catalog as
    /// sender and empty args.
    /// </summary>
    private void OnSensorChainPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        SensorChainChanged?.Invoke(this, EventArgs.Empty);
    }

    #endregion Private Methods
}

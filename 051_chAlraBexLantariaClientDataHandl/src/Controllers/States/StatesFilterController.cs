/*
 * Picks a sub-controller for state items from the filter's validated time range mode and the data
 * provider's historical and live capabilities, then forwards loading, counting, cancelling and
 * item queries to it under SyncLock. A sub-controller must first be created by
 * UpdateAccordingToNewFilter; until then, most operations throw through CheckFilterSet. Every
 * sub-controller writes into the same StateItemCollection, so the collection survives mode
 * changes. ActiveConfiguration changes pause any active loading, push the configuration to the
 * sub-controller and filter, clear the collection and restart loading.
 */
namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.States;

using System;
using Filters;
using Filters.States;
using Lantaria.Common.Configuration;
using Lantaria.Common.Configuration.Items.States;
using DataSet;
using Lantaria.Threading;

/// <summary>   A states filter controller. </summary>
public class StatesFilterController : FilterController<StatesFilter, ILantariaStateItem>, IDisposable
{
    #region Fields

    /// <summary>
    /// Static, so one logger is shared by all instances.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger("StatesFilterController");

    /// <summary>
    /// Created once in the constructor and handed to each new sub-controller, so replacing the
    /// sub-controller does not replace the collection that consumers hold through ItemCollection.
    /// </summary>
    private readonly StateItemCollection m_itemCollection;
    private readonly IDataHandlingDataProvider m_dataProvider;
    /// <summary>
    /// Null until a valid filter and a supported mode produce one, and set back to null on dispose
    /// or when the filter becomes invalid or unsupported.
    /// </summary>
    private ISubStatesFilterController m_subController;
    private LantariaConfiguration m_activeConfiguration;
    /// <summary>
    /// Set and cleared only by ActivateItemsLoading and DeactivateItemsLoading; the
    /// ActiveConfiguration setter reads it to decide whether to restart loading.
    /// </summary>
    private bool m_itemsLoadingActivated;

    #endregion Fields

    #region Properties

    /// <summary>   Gets the item collection. </summary>
    public StateItemCollection ItemCollection => m_itemCollection;

    /// <summary>   Gets a value indicating whether counting is supported by the current filter. </summary>
    ///
    /// <value> True if this object is counting supported, false if not. </value>
    public override bool IsCountingSupported
    {
        get
        {
            lock (SyncLock)
            {
                // Throws InvalidOperationException when no sub-controller exists, so the answer
                // always comes from the current sub-controller.
                CheckFilterSet();
                return m_subController.IsCountingSupported;
            }
        }
    }

    /// <summary>   Gets or sets the active configuration. </summary>
    ///
    /// <value> The active configuration. </value>
    public LantariaConfiguration ActiveConfiguration
    {
        get => m_activeConfiguration;
        set
        {
            lock (SyncLock)
            {
                m_activeConfiguration = value;
                // The flag is read but not changed here, so loading that was active stays marked
                // active across the configuration change.
                var itemsLoadingWasActivated = m_itemsLoadingActivated;
                if (itemsLoadingWasActivated)
                {
                    m_subController?.StopLoadItemsAsync();
                }

                m_subController?.SetConfiguration(m_activeConfiguration);
                Filter.SetConfiguration(m_activeConfiguration);
                // Cleared between stopping and restarting so that items loaded under the previous
                // configuration are not mixed with items loaded under the new one.
                m_itemCollection.Clear();
                if (itemsLoadingWasActivated)
                {
                    m_subController?.StartLoadItemsAsync();
                }
            }
        }
    }

    #endregion Properties

    #region Constructors

    /// <summary>   Default constructor. </summary>
    ///
    /// <exception cref="ArgumentNullException">    Thrown when one or more required arguments are
    ///                                             null. </exception>
    ///
    /// <param name="dataProvider"> Information describing the provider. </param>
    public StatesFilterController(IDataHandlingDataProvider dataProvider)
    {
        _ = dataProvider ?? throw new ArgumentNullException(nameof(dataProvider));

        m_dataProvider = dataProvider;
        // Unlimited, so the collection itself never trims state items by size or time.
        m_itemCollection = new StateItemCollection
        {
            LimitationMode =
                BufferLimitationMode.Unlimited
        };
    }

    #endregion Constructors

    #region Methods

    #region Public

    /// <summary>   Query if this object has items. </summary>
    ///
    /// <returns>   True if items, false if not. </returns>
    public bool HasItems()
    {
        lock (SyncLock)
        {
            CheckFilterSet();
            // Delegated entirely; the answer depends on the sub-controller type chosen for the
            // current mode.
            return m_subController.HasItems();
        }
    }

    /// <summary>   Cancel running filter. </summary>
    public override void CancelRunningFilter()
    {
        lock (SyncLock)
        {
            CheckFilterSet();
            // Unlike the event controller, this throws when no filter has been set instead of
            // doing nothing.
            m_subController.CancelItemsLoading();
        }
    }

    #endregion Public

    #region IDisposable

    public void Dispose()
    {
        lock (SyncLock)
        {
            // The null check and reset make a second Dispose a no-op, and any later operation
            // fails in CheckFilterSet.
            if (m_subController != null)
            {
                m_subController.Dispose();
                m_subController = null;
            }
        }
    }
    #endregion IDisposable

    #region Protected

    /// <summary>   Updates the filter need refresh.  </summary>
    ///
    /// <returns>   True if it succeeds, false if it fails. </returns>
    protected override bool UpdateAccordingToNewFilter()
    {
        if (Filter != null)
        {
            var isHistoricalAvailable = m_dataProvider.CanLoadHistoricalStates;
            var isLiveReadingAvailable = m_dataProvider.CanLoadLiveStates;

            // Requires a valid filter, a non-null mode and at least one provider capability;
            // otherwise control falls through to dropping the sub-controller below.
            if (Filter.ValidateFilter(out TimeRangeSelectionMode? mode) && mode != null && (isHistoricalAvailable || isLiveReadingAvailable))
            {
                // Example: the filter asks for Live, CanLoadLiveStates is false and
                // CanLoadHistoricalStates is true, so currentMode becomes Historical. If
                // historical is unavailable, Live is chosen regardless of the request.
                var currentMode = mode.Value;
                // select automatically the current supported mode if the selected is not available
                if (!isHistoricalAvailable)
                {
                    currentMode = TimeRangeSelectionMode.Live;
                }
                else if (!isLiveReadingAvailable)
                {
                    currentMode = TimeRangeSelectionMode.Historical;
                }

                switch (currentMode)
                {
                    case TimeRangeSelectionMode.Historical:
                        {
                            if (!m_dataProvider.CanLoadHistoricalStates)
                            {
                                if (m_subController != null)
                                {
                                    m_subController.Dispose();
                                    m_subController = null;
                                }

                                return false;
                            }

                            // An existing sub-controller of the right type is kept, so a filter
                            // change within the same mode does not interrupt it; only a type
                            // change replaces it.
                            if (!(m_subController is StatesSubFilterControllerLiveHistorical))
                            {
                                // Replacing the sub-controller while the base reports loading as
                                // active would drop the running loader, so the mode change is
                                // refused with an exception instead.
                                if (ItemsLoadingActive)
                                {
                                    _logger.Error("Changing filter mode: There are still some items being loaded.");
                                    throw new InvalidOperationException("Changing filter mode: There are still some items being loaded.");
                                }

                                m_subController?.Dispose();
                                m_subController = new StatesSubFilterControllerLiveHistorical(
                                        m_dataProvider.HistoricalStatesProvider,
                                        m_itemCollection,
                                        NotifyItemLoadingFinished,
                                        NotifyItemLoadingError,
                                        NotifyItemCountingFinished,
                                        NotifyItemCountingError);
                                // A freshly built sub-controller has not seen earlier
                                // ActiveConfiguration assignments, so it receives the current
                                // configuration here.
                                m_subController.SetConfiguration(m_activeConfiguration);
                            }

                            break;
                        }

                    case TimeRangeSelectionMode.Live:
                        {
                            if (!m_dataProvider.CanLoadLiveStates)
                            {
                                if (m_subController != null)
                                {
                                    m_subController.Dispose();
                                    m_subController = null;
                                }

                                return false;
                            }

                            if (!(m_subController is StatesSubFilterControllerLive))
                            {
                                if (ItemsLoadingActive)
                                {
                                    _logger.Error("Changing filter mode: There are still some items being loaded.");
                                    throw new InvalidOperationException("Changing filter mode: There are still some items being loaded.");
                                }

                                m_subController?.Dispose();
                                // The live sub-controller receives no notification callbacks,
                                // unlike the historical one.
                                m_subController = new StatesSubFilterControllerLive(m_dataProvider.LiveStatesProvider, m_itemCollection);
                                m_subController.SetConfiguration(m_activeConfiguration);
                            }

                            break;
                        }

                    default:
                        // Reached only if ValidateFilter returns a mode other than Historical or
                        // Live, such as LiveandHistorical, which the states controller does not
                        // handle.
                        throw new NotSupportedException();
                }

                // The filter is not passed to the sub-controller here; ApplyAccordingToNewFilter
                // does that through SetFilter. Each path in this method returns false.
                return false;
            }

            // Reached when validation fails or neither capability is available; later operations
            // then throw in CheckFilterSet until a usable filter is set.
            if (m_subController != null)
            {
                m_subController.Dispose();
                m_subController = null;
            }
        }
        else
        {
            if (m_subController != null)
            {
                m_subController.Dispose();
                m_subController = null;
            }
        }

        return false;
    }

    /// <summary>   Applies and filter need refresh. </summary>
    ///
    /// <param name="forceFullRefresh"> True to force full refresh. </param>
    ///
    /// <returns>   True if it succeeds, false if it fails. </returns>
    protected override bool ApplyAccordingToNewFilter(bool forceFullRefresh)
    {
        lock (SyncLock)
        {
            // Returns true only when both a sub-controller and a filter exist, meaning the filter
            // was actually handed on.
            if (m_subController != null && Filter != null)
            {
                m_subController.SetFilter(Filter);
                return true;
            }

            return false;
        }
    }

    /// <summary>   Loads the items synchronous. </summary>
    ///
    /// <returns>   The items synchronous. </returns>
    protected override ILantariaStateItem[] LoadItemsSync()
    {
        lock (SyncLock)
        {
            CheckFilterSet();

            return m_subController.LoadItemsSync();
        }
    }

    /// <summary>   Count items sync. </summary>
    ///
    /// <returns>   A long. </returns>
    protected override long CountItemsSync()
    {
        lock (SyncLock)
        {
            CheckFilterSet();
            return m_subController.CountItemsSync();
        }
    }

    /// <summary>   Activates the items loading. </summary>
    protected override void ActivateItemsLoading()
    {
        lock (SyncLock)
        {
            // The flag is set before the sub-controller check, so it records the request to load,
            // not whether loading started.
            m_itemsLoadingActivated = true;
            CheckFilterSet();
            m_subController.StartLoadItemsAsync();
        }
    }

    /// <summary>   Deactivates the items loading. </summary>
    protected override void DeactivateItemsLoading()
    {
        lock (SyncLock)
        {
            m_itemsLoadingActivated = false;
            CheckFilterSet();
            m_subController.StopLoadItemsAsync();
        }
    }

    /// <summary>   Activates the items counting. </summary>
    protected override void ActivateItemsCounting()
    {
        lock (SyncLock)
        {
            CheckFilterSet();
            m_subController.StartCountItemsAsync();
        }
    }

    /// <summary>   Deactivates the items counting. </summary>
    protected override void DeactivateItemsCounting()
    {
        lock (SyncLock)
        {
            CheckFilterSet();
            m_subController.StopCountItemsAsync();
        }
    }

    /// <summary>   Check filter set. </summary>
    private void CheckFilterSet()
    {
        if (m_subController == null)
        {
            // This message is the one callers see for any operation attempted before a valid
            // filter has created a sub-controller.
            throw new InvalidOperationException("Invalid operation, no filter has been set.");
        }
    }
    #endregion Protected

    #endregion Methods
}

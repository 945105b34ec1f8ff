namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Events;

using System;
using System.Collections.Concurrent;
using Lantaria.Common.Configuration;
using Lantaria.Common.Configuration.Filters.Events;
using Lantaria.Common.Configuration.Items.Events;
using Lantaria.Threading;
using DataInterfaces;
using DataSet;
using Filters;

/// <summary>   An event filter controller. </summary>
public class EventFilterController : FilterController<Filters.Events.EventFilter, ILantariaEventItem>
{
    #region Fields

    /// <summary>   The logger. </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger("EventFilterController");

    /// <summary>   The data provider. </summary>
    private readonly IDataHandlingDataProvider m_dataProvider;

    /// <summary>   The sub controller. </summary>
    private ISubEventFilterController m_subController;


    /// <summary>   True if items loading activated. </summary>
    private bool m_itemsLoadingActivated;

    /// <summary>   Configuration for the active. </summary>
    private LantariaConfiguration m_activeConfiguration;

    #endregion Fields

    #region Properties

    /// <summary>   Gets the event collection. </summary>
    ///
    /// <value> The event collection. </value>
    public EventItemCollection ItemCollection { get; }

    /// <summary>   Gets a value indicating whether counting is supported by the current filter. </summary>
    ///
    /// <value> True if this object is counting supported, false if not. </value>
    public override bool IsCountingSupported
    {
        // Unlike the states controller, this getter takes no lock, so it may read a sub controller
        // that is being swapped.
        get
        {
            CheckFilterSet();
            return m_subController.IsCountingSupported;
        }
    }

    /// <summary>   Gets or sets the active configuration. </summary>
    ///
    /// <value> The active configuration. </value>
    public LantariaConfiguration ActiveConfiguration
    {
        get => m_activeConfiguration;
        // Stops loading, applies the configuration, then restarts, so the sub controller never
        // loads under a half-applied configuration. The collection is not cleared here, unlike the
        // states controller.
        set
        {
            lock (SyncLock)
            {
                m_activeConfiguration = value;

                var itemsLoadingWasActivated = m_itemsLoadingActivated;
                if (itemsLoadingWasActivated)
                {
                    m_subController?.StopLoadItemsAsync();
                }

                m_subController?.SetConfiguration(m_activeConfiguration);
                // Null checked, so a configuration may be set before any filter exists.
                Filter?.SetConfiguration(m_activeConfiguration);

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
    public EventFilterController(IDataHandlingDataProvider dataProvider)
    {
        _ = dataProvider ?? throw new ArgumentNullException(nameof(dataProvider));

        m_dataProvider = dataProvider;
        ItemCollection = new EventItemCollection();
    }

    #endregion Constructors

    #region Methods

    #region Public

    /// <summary>   Cancel running filter. </summary>
    public override void CancelRunningFilter()
    {
        lock (SyncLock)
        {
            // Does nothing when no sub controller exists instead of throwing.
            m_subController?.CancelItemsLoading();
        }
    }

    /// <summary>   Releases the unmanaged resources used by this object and optionally releases the
    /// managed resources. </summary>
    public void Dispose()
    {
        lock (SyncLock)
        {
            if (m_subController != null)
            {
                m_subController.Dispose();
                m_subController = null;
            }
        }
    }
    #endregion Public

    #region Private

    /// <summary>   Updates the filter need refresh. </summary>
    ///
    /// <returns>   True if it succeeds, false if it fails. </returns>
    protected override bool UpdateAccordingToNewFilter()
    {
        lock (SyncLock)
        {
            if (Filter != null)
            {
                var isHistoricalAvailable = m_dataProvider.CanLoadHistoricalEvents;
                var isLiveReadingAvailable = m_dataProvider.CanLoadLiveEvents;

                // The mode comes out of validation; a null mode counts as invalid even when
                // validation succeeds.
                if (Filter.ValidateFilter(out TimeRangeSelectionMode? mode) && mode != null && (isHistoricalAvailable || isLiveReadingAvailable))
                {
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
                            if (!isHistoricalAvailable)
                            {
                                if (m_subController != null)
                                {
                                    m_subController.Dispose();
                                    m_subController = null;
                                }

                                return false;
                            }

                            // SetSubController keeps an existing historical controller and only
                            // builds one when the type differs.
                            this.SetSubController(() => new HistoricalEventFilterController(
                                    m_dataProvider.HistoricalEventsProvider,
                                    this.ItemCollection,
                                    this.NotifyItemLoadingFinished,
                                    this.NotifyItemLoadingError,
                                    this.NotifyItemCountingFinished,
                                    this.NotifyItemCountingError
                                ));
                            m_subController.SetConfiguration(m_activeConfiguration);
                            // Matches HistoricalEventFilterController.MAX_BUFFER_SIZE, the
                            // most-recent limit added to historical loads. Only the historical
                            // branch sets it.
                            this.ItemCollection.BufferSize = 2000;
                            break;

                        case TimeRangeSelectionMode.Live:
                            if (!isLiveReadingAvailable)
                            {
                                if (m_subController != null)
                                {
                                    m_subController.Dispose();
                                    m_subController = null;
                                }

                                return false;
                            }

                            this.SetSubController(() => new LiveEventFilterController(m_dataProvider.LiveEventsProvider, this.ItemCollection));
                            m_subController.SetConfiguration(m_activeConfiguration);
                            break;

                        case TimeRangeSelectionMode.LiveandHistorical:
                            // The combined controller gets local handlers instead of the Notify
                            // callbacks, so completion and errors of its historical part are not
                            // reported to the base class.
                            this.SetSubController(() => new HistoricalAndLiveEventFilterController(
                                    m_dataProvider.HistoricalEventsProvider,
                                    m_dataProvider.LiveEventsProvider,
                                    this.ItemCollection,
                                    this.OnLiveandHistoricalModeItemsItemLoadingFinished,
                                    this.OnLiveandHistoricalModeItemsItemLoadingError,
                                    this.OnLiveandHistoricalModeItemsCountFinished,
                                    this.OnLiveandHistoricalModeItemsItemCountingError)
                            );
                            m_subController.SetConfiguration(m_activeConfiguration);
                            break;

                        default:
                            throw new NotSupportedException();
                    }

                    // Applied for every mode, on top of the later ApplyAccordingToNewFilter call,
                    // so the sub controller has a filter as soon as it exists.
                    m_subController.SetFilter(Filter);

                    return false;
                }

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
    }

    /// <summary>   Applies and filter need refresh. </summary>
    ///
    /// <param name="forceFullRefresh"> True to force full refresh. </param>
    ///
    /// <returns>   True if it succeeds, false if it fails. </returns>
    protected override bool ApplyAccordingToNewFilter(
        bool forceFullRefresh)
    {
        lock (SyncLock)
        {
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
    protected override ILantariaEventItem[] LoadItemsSync()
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
            // Set before starting; the catch below resets it so a server failure does not leave
            // loading marked active.
            m_itemsLoadingActivated = true;
            CheckFilterSet();
            try
            {
                this.m_subController.StartLoadItemsAsync();
            }

            catch (LantariaServerException)
            {
                m_itemsLoadingActivated = false;
                throw;
            }
        }
    }

    /// <summary>   Deactivates the items loading. </summary>
    protected override void DeactivateItemsLoading()
    {
        lock (SyncLock)
        {
            // Cleared before the check, so loading counts as deactivated even when the check
            // throws.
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

    /// <summary>   Sets a sub controller. </summary>
    ///
    /// <typeparam name="TController">  Type of the controller. </typeparam>
    /// <param name="builder">  Creates the controller when the current one is of another type. </param>
    private void SetSubController<TController>(Func<TController> builder)
            where TController : class, ISubEventFilterController
    {
        if (m_subController as TController == null)
        {
            // The previous controller is disposed before the new one is built, so its provider
            // subscriptions end first.
            m_subController?.Dispose();
            m_subController = builder();
        }
    }

    /// <summary>   Check filter set. </summary>
    private void CheckFilterSet()
    {
        if (m_subController == null)
        {
            throw new InvalidOperationException("Invalid operation, no filter has been set.");
        }
    }

    /// <summary>   Called when the historical part of the combined mode finished loading. </summary>
    private void OnLiveandHistoricalModeItemsItemLoadingFinished()
    {
    }

    /// <summary>   Called when the historical part of the combined mode failed loading. </summary>
    private void OnLiveandHistoricalModeItemsItemLoadingError()
    {
        _logger.Error("Error while loading historical and live events.");
    }

    /// <summary>   Counting is not supported in the combined mode. </summary>
    ///
    /// <param name="count">    Number of items. </param>
    private void OnLiveandHistoricalModeItemsCountFinished(long count)
    {
        throw new NotSupportedException();
    }

    /// <summary>   Counting is not supported in the combined mode. </summary>
    private void OnLiveandHistoricalModeItemsItemCountingError()
    {
        throw new NotSupportedException();
    }

    #endregion Private

    #endregion Methods
}

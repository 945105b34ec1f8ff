#region Namespace declarations

using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Events;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Documents.EventList.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

#endregion

namespace ch.AlraBex.Lantaria.Client.Documents.EventList
{
    /// <summary>
    /// Controller for the event list.
    /// </summary>
    public class EventListController : IDisposable
    {
        #region Enumerators

        /// <summary>
        /// Enumerator for the status of the controller.
        /// </summary>
        public enum ControllerLoadingStatus
        {
            /// <summary>
            /// Event loading is stopped.
            /// </summary>
            Stopped,
            /// <summary>
            /// Events are being loaded.
            /// </summary>
            EventsLoading,
            /// <summary>
            /// Event count is being loaded.
            /// </summary>
            EventCountLoading
        }

        #endregion

        #region Fields

        /// <summary>
        /// Supplies connection state, capability flags, the active configuration and the historical
        /// provider that handles all writes.
        /// </summary>
        private readonly IDataHandlingDataProvider m_dataProvider;

        /// <summary>
        /// Owned by the caller; the controller subscribes to its events and unsubscribes them in
        /// Dispose.
        /// </summary>
        private readonly EventListDefinition m_definition;

        /// <summary>
        /// Does the actual loading and counting; its item collection is what the Collection
        /// property exposes.
        /// </summary>
        private readonly EventFilterController m_filterController;

        /// <summary>
        /// Instanciate a loager.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("EventListController");

        /// <summary>
        /// Only one of loading or counting may run at a time; both start methods throw unless this
        /// is Stopped.
        /// </summary>
        private ControllerLoadingStatus m_loadingStatus = ControllerLoadingStatus.Stopped;

        /// <summary>
        /// Stores the name of the user which performs acknowledgments.
        /// </summary>
        private string m_currentAcknowledgmentUserName;

        /// <summary>
        /// Stores all registered usernames.
        /// </summary>
        private IEnumerable<string> m_acknowledgmentUserNames;

        /// <summary>
        /// Monitor to synchronize between different threads.
        /// </summary>
        private readonly object m_sync = new object();

        #endregion

        #region Events

        /// <summary>
        /// Occurs when events loading status changed.
        /// </summary>
        public event EventHandler<EventListController, EventArgs> LoadingStatusChanged;

        /// <summary>
        /// Event that is raised when the event count changed.
        /// </summary>
        public event EventHandler<EventListController, EventArgs<long>> EventCountUpdated;

        /// <summary>
        /// Occurs when an unexpected error appeared during event loading.
        /// </summary>
        public event EventHandler<EventListController, EventArgs> EventsLoadingError;

        /// <summary>
        /// Occurs when an unexpected error appeared during event count loading.
        /// </summary>
        public event EventHandler<EventListController, EventArgs> EventCountLoadingError;

        /// <summary>
        /// Notifies about a change on the CurrentAcknowlegmentUserName
        /// </summary>
        public event EventHandler<EventListController, EventArgs> CurrentAcknowledgmentUserNameChanged;

        /// <summary>
        /// Notifies about a change on the AcknowlegmentUsernames.
        /// </summary>
        public event EventHandler<EventListController, EventArgs> AcknowledgmentUserNamesChanged;

        /// <summary>
        /// Will be raised when the acknowledgments to the events are saved.
        /// </summary>
        public event EventHandler<EventListController, AcknowledgmentDoneEvent> AcknowledgmentDone;

        /// <summary>
        /// Event indicating that the configuration has changed.
        /// </summary>
        public event EventHandler<EventListController, EventArgs> ConfigurationChanged;

        /// <summary>
        /// Will be fired before configuration applied
        /// </summary>
        public event EventHandler<EventListController, EventArgs> ConfigurationChanging;

        /// <summary>
        /// Event that is invoked when the display popup setting is changed.
        /// </summary>
        public event EventHandler<EventListController, EventArgs> DisplayPopupChanged;

        /// <summary>
        /// Notifies about a change of IEventSources state.
        /// </summary>
        public event EventHandler<EventListController, EventArgs> ConnectionsChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a flag that indicates whether the source is connected or not.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                // Any state other than Offline counts as connected, including partial states.
                return m_dataProvider.DataSources.ConnectionState != DataSourcesConnectionState.NotConnected;
            }
        }

        /// <summary>
        /// Gets a flag that indicates whether events can be loaded from historical platforms.
        /// </summary>
        public bool CanLoadHistoricalEvents
        {
            get
            {
                return m_dataProvider.CanLoadHistoricalEvents;
            }
        }

        /// <summary>
        /// Gets a flag that indicates whether events can be obtained from live sources.
        /// </summary>
        public bool CanLoadLiveEvents
        {
            get
            {
                return m_dataProvider.CanLoadLiveEvents;
            }
        }

        /// <summary>
        /// Gets whether database writing is supported.
        /// </summary>
        public bool IsWritingSupported
        {
            get
            {
                return m_dataProvider.HistoricalEventsProvider.IsWritingSupported;
            }
        }

        /// <summary>
        /// Obtains the status of the controller.
        /// </summary>
        public ControllerLoadingStatus LoadingStatus
        {
            get
            {
                lock (m_sync)
                {
                    // Read under the lock because the finish and error handlers of the filter
                    // controller also write it.
                    return m_loadingStatus;
                }
            }
        }

        /// <summary>
        /// Gets a collection of loaded events.
        /// </summary>
        public EventItemCollection Collection
        {
            get
            {
                return m_filterController.ItemCollection;
            }
        }

        /// <summary>
        /// Gets the active configuration.
        /// </summary>
        public LantariaConfiguration ActiveConfiguration { get; private set; }

        /// <summary>
        /// Gets the event list definition.
        /// </summary>
        public EventListDefinition Definition
        {
            get
            {
                return m_definition;
            }
        }

        /// <summary>
        /// Gets or sets whether the event list should be displayed as a popup window. It takes the new value from the definition.
        /// </summary>
        public bool DisplayPopup
        {
            get
            {
                return m_definition.DisplayPopup;
            }
            set
            {
                m_definition.DisplayPopup = value;
            }
        }

        /// <summary>
        /// Gets or sets the Username which performs an acknowledgeEvents
        /// </summary>
        public string CurrentAcknowledgmentUserName
        {
            get { return m_currentAcknowledgmentUserName; }
            set
            {
                // An unchanged value returns early, so listeners only see real changes.
                if (m_currentAcknowledgmentUserName == value)
                {
                    return;
                }

                m_currentAcknowledgmentUserName = value;
                if (CurrentAcknowledgmentUserNameChanged != null)
                {
                    CurrentAcknowledgmentUserNameChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets all registered usernames.
        /// </summary>
        public IEnumerable<string> AcknowledgmentUserNames
        {
            get { return m_acknowledgmentUserNames; }
            set
            {
                // No equality check here, so every assignment raises the change event, even with
                // the same collection.
                m_acknowledgmentUserNames = value;
                if (AcknowledgmentUserNamesChanged != null)
                {
                    AcknowledgmentUserNamesChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets whether is counting supported.
        /// </summary>
        public bool IsCountingSupported
        {
            get { return m_filterController.IsCountingSupported; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for the event list controller.
        /// </summary>
        /// <param name="dataProvider">Data provider object.</param>
        /// <param name="definition">Specifies the event list definition.</param>
        public EventListController(IDataHandlingDataProvider dataProvider, EventListDefinition definition)
        {
            if (dataProvider == null)
            {
                throw new ArgumentNullException("dataProvider");
            }
            if (definition == null)
            {
                throw new ArgumentNullException("definition");
            }

            // The definition is stored before provider events are registered, so a connection
            // change during setup can read it.
            m_definition = definition;

            // Make sure the requested configuration is loaded.
            m_dataProvider = dataProvider;
            RegisterDataProviderEvents();

            IEnumerable<ResultInfo> result;
            // The result infos are discarded; a null configuration is tolerated below and the
            // filter keeps its existing nodes.
            ActiveConfiguration = m_dataProvider.ConfigurationProvider.GetActiveConfiguration(out result);

            m_definition.ActiveConfiguration = ActiveConfiguration;

            m_definition.FilterChanged += OnFilterChanged;
            m_definition.DisplayPopupChanged += OnDefinitionDisplayPopupChanged;

            ICollection<IConfigurationNode> configurationNodes = m_definition.Filter.ConfigurationNodeCriterion.ConfigurationNodes;
            // An empty node criterion is widened to every node in the active configuration, so a
            // new list shows events from all nodes. Nodes already selected are left as they are.
            if (!configurationNodes.Any())
            {
                LantariaConfiguration activeConfiguration = ActiveConfiguration;
                if (activeConfiguration != null)
                {
                    // Distinct prevents duplicate nodes when the search returns the same node more
                    // than once.
                    activeConfiguration.FindAll(c => true, true, true).Distinct().ForEach(n => configurationNodes.Add(n));
                }
            }

            // The filter controller gets the same configuration and filter object as the
            // definition, so filter edits through the definition affect loading directly.
            m_filterController = new EventFilterController(m_dataProvider)
            {
                ActiveConfiguration = ActiveConfiguration,
                Filter = m_definition.Filter
            };
            // The handlers are attached before Autorun starts loading, so a fast finish or error
            // is not missed.
            m_filterController.ItemsLoadingFinished += OnFilterControllerItemsLoadingFinished;
            m_filterController.ItemsLoadingError += OnFilterControllerItemsLoadingError;
            m_filterController.ItemsCountingFinished += OnFilterControllerItemsCountingFinished;
            m_filterController.ItemsCountingError += OnFilterControllerItemsCountingError;



            if (Definition.Autorun)
            {
                // Throws here if the stored filter does not validate, which makes construction
                // fail.
                try
                {
                    StartEventsLoading();
                }
                catch
                {
                    Dispose();
                    throw;
                }
            }
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Notifies the eventlist-controller that the configuration was changed from outside.
        /// </summary>
        public void HandleConfigurationChanged()
        {
            // Raised before the new configuration is fetched, so listeners still see the old one.
            var configurationChanging = ConfigurationChanging;
            if (configurationChanging != null)
            {
                configurationChanging(this, EventArgs.Empty);
            }

            IEnumerable<ResultInfo> result;
            ActiveConfiguration = m_dataProvider.ConfigurationProvider.GetActiveConfiguration(out result);

            // The definition is updated before the filter controller, and the filter-changed
            // notification comes last. That way the reapplied filter uses the new configuration on
            // both sides.
            m_definition.ActiveConfiguration = ActiveConfiguration;
            m_filterController.ActiveConfiguration = ActiveConfiguration;
            // This also marks the definition as having unsaved changes, even though only the
            // configuration changed.
            m_definition.NotifyFilterChanged();

            var configurationChanged = ConfigurationChanged;
            if (configurationChanged != null)
            {
                configurationChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Starts loading of events.
        /// </summary>
        public void StartEventsLoading()
        {
            lock (m_sync)
            {
                if (m_loadingStatus != ControllerLoadingStatus.Stopped)
                {
                    // Guards against starting a second load or a load while counting; call a Stop
                    // method first.
                    throw new InvalidOperationException("Event loading or counting is already active.");
                }

                ResultInfo[] validationResultInfos;
                if (!m_definition.Filter.ValidateFilter(out validationResultInfos))
                {
                    // Only the first validation message is reported, even when several fail.
                    throw new ApplicationException(validationResultInfos[0].Message);
                }
                // Earlier results are cleared before the new load starts, so the collection holds
                // only items from this run.
                m_filterController.ItemCollection.Clear();

                try
                {
                    m_filterController.ItemsLoadingActive = true;
                    // The status is set only after the flag is accepted; if the filter controller
                    // throws, the status stays Stopped.
                    m_loadingStatus = ControllerLoadingStatus.EventsLoading;
                }
                catch (InvalidOperationException exception)
                {
                    _logger.Error(exception, "Specified filter not supported or error in filter specified.");
                    // Error occurred. Abort method execution.
                    throw;
                }
            }

            // Raised outside the lock so that handlers querying LoadingStatus cannot deadlock.
            NotifyEventsLoadingChanged();
        }

        /// <summary>
        /// Starts loading of event count.
        /// </summary>
        public void StartEventCountLoading()
        {
            lock (m_sync)
            {
                if (m_loadingStatus != ControllerLoadingStatus.Stopped)
                {
                    throw new InvalidOperationException("Event loading or counting is already active.");
                }

                TimeRangeSelectionMode? timeRangeSelectionMode;
                ResultInfo[] validationResultInfos;
                if (!m_definition.Filter.ValidateFilter(out timeRangeSelectionMode, out validationResultInfos))
                {
                    throw new ApplicationException(validationResultInfos[0].Message);
                }
                // Live mode has no fixed range to count over, so counting is rejected after
                // validation.
                if (timeRangeSelectionMode.HasValue && timeRangeSelectionMode.Value == TimeRangeSelectionMode.Live)
                {
                    throw new ApplicationException(Properties.Resources.EventListController_Error_CountLive);
                }

                m_filterController.ItemsCountingActive = true;

                m_loadingStatus = ControllerLoadingStatus.EventCountLoading;
            }

            NotifyEventsLoadingChanged();
        }

        /// <summary>
        /// Stops loading of events.
        /// </summary>
        public void StopEventsLoading()
        {
            lock (m_sync)
            {
                // Stops unconditionally; calling this while counting or already stopped still
                // raises LoadingStatusChanged.
                m_filterController.ItemsLoadingActive = false;
                m_loadingStatus = ControllerLoadingStatus.Stopped;
            }

            NotifyEventsLoadingChanged();
        }

        /// <summary>
        /// Stops loading of event count.
        /// </summary>
        public void StopEventCountLoading()
        {
            lock (m_sync)
            {
                m_filterController.ItemsCountingActive = false;
                m_loadingStatus = ControllerLoadingStatus.Stopped;
            }

            NotifyEventsLoadingChanged();
        }

        /// <summary>
        /// Deletes specified events.
        /// </summary>
        /// <param name="eventItems">Specifies the events to be deleted.</param>
        public void DeleteEvents(IEnumerable<ILantariaEventItem> eventItems)
        {
            // Items are cloned before deletion, and a null or empty input returns without
            // contacting the provider.
            var deleteEvents = eventItems?.Select(i => i.Clone()).ToArray();
            if (deleteEvents == null || deleteEvents.Length == 0)
            {
                return;
            }

            m_dataProvider.HistoricalEventsProvider.DeleteEventItems(deleteEvents);
        }

        /// <summary>
        /// Acknowledges the passed events.
        /// </summary>
        /// <param name="eventItems">A collection of events to be acknowledged. Can be null.</param>
        public void AcknowledgeEvents(IEnumerable<ILantariaEventItem> eventItems)
        {
            // One acknowledgment instance with local time is shared by all cloned items in this
            // call.
            var acknowledgment = new LantariaEventAcknowledgment(DateTime.Now, CurrentAcknowledgmentUserName, null);
            var eventsToBUpdated = eventItems?.Select(i => i.Clone(acknowledgment)).ToArray();

            // A null or empty input returns without contacting the provider and without raising
            // AcknowledgmentDone.
            if (eventsToBUpdated == null || eventsToBUpdated.Length == 0)
            {
                return;
            }

            m_dataProvider.HistoricalEventsProvider.UpdateEventItems(eventsToBUpdated);

            // The notification reports the cloned items sent to the provider, after the update
            // call has returned.
            NotifyAcknowledgmentDone(CurrentAcknowledgmentUserName, eventsToBUpdated);
        }

        /// <summary>
        /// Updates the comment of the specified event.
        /// </summary>
        /// <param name="eventItem">Specifies the observer.</param>
        /// <param name="comment">Specifies the new comment value.</param>
        public void UpdateEventComment(ILantariaEventItem eventItem, string comment)
        {
            // A null comment is ignored, but an empty string is written through.
            if (eventItem == null || comment == null)
            {
                return;
            }

            // A clone carrying the new comment is written, and the passed item is left unchanged.
            var newEventItem = eventItem.Clone(comment);

            m_dataProvider.HistoricalEventsProvider.UpdateEventItems(new[] { newEventItem });
        }

        /// <summary>
        /// Creates a new user-generated-event.
        /// </summary>
        /// <param name="userEvent">The event to create.</param>
        public void NotifyNewUserEvent(ILantariaUserGeneratedEventItem userEvent)
        {
            m_dataProvider.HistoricalEventsProvider.CreateUserEvent(userEvent);
        }

        /// <summary>
        /// Notifies controller when connections have changed.
        /// </summary>
        public void NotifyConnectionsChanged()
        {
            var connectionsChanged = ConnectionsChanged;
            connectionsChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases all resources used by the <see cref="EventListController"/>.
        /// </summary>
        public void Dispose()
        {
            // The definition and filter controller handlers are detached before the filter
            // controller is disposed.
            m_definition.FilterChanged -= OnFilterChanged;
            m_definition.DisplayPopupChanged -= OnDefinitionDisplayPopupChanged;
            m_filterController.ItemsLoadingFinished -= OnFilterControllerItemsLoadingFinished;
            m_filterController.ItemsLoadingError -= OnFilterControllerItemsLoadingError;
            m_filterController.ItemsCountingFinished -= OnFilterControllerItemsCountingFinished;
            m_filterController.ItemsCountingError -= OnFilterControllerItemsCountingError;
            m_filterController.Dispose();
            UnregisterDataProviderEvents();
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Registers event handlers to data provider events.
        /// </summary>
        private void RegisterDataProviderEvents()
        {
            m_dataProvider.ConnectionsChanged += OnDataProviderConnectionsChanged;
        }

        /// <summary>
        /// Unregisters all registered data provider event handlers.
        /// </summary>
        private void UnregisterDataProviderEvents()
        {
            m_dataProvider.ConnectionsChanged -= OnDataProviderConnectionsChanged;
        }

        /// <summary>
        /// Notifies event list controller that connections have been changed.
        /// </summary>
        /// <param name="sender">Specifies the data provider that sent the change notification.</param>
        /// <param name="args">Specifies event arguments.</param>
        private void OnDataProviderConnectionsChanged(IDataHandlingDataProvider sender, EventArgs args)
        {
            NotifyConnectionsChanged();
        }

        /// <summary>
        /// This is called when the definition was updated to reflect a change of the display popup value.
        /// </summary>
        /// <param name="sender">Object on which the event occurs.</param>
        /// <param name="args">Event arguments.</param>
        private void OnDefinitionDisplayPopupChanged(EventListDefinition sender, EventArgs args)
        {
            var displayPopupChanged = DisplayPopupChanged;
            displayPopupChanged?.Invoke(this, new EventArgs<bool>(m_definition.DisplayPopup));
        }

        /// <summary>
        /// Event handling method for the ItemsLoadingFinished event.
        /// </summary>
        /// <param name="sender">Contains a reference to the xevent source.</param>
        /// <param name="e">Contains the event data.</param>
        private void OnFilterControllerItemsLoadingFinished(object sender, EventArgs e)
        {
            // Guards against a finish that arrives after StopEventsLoading, which would otherwise
            // notify twice.
            if (m_filterController.ItemsLoadingActive)
            {
                m_filterController.ItemsLoadingActive = false;
                OnLoadingHistoricalEventsFinished();
            }
        }

        /// <summary>
        /// Event handling method for the ItemsLoadingError event.
        /// </summary>
        /// <param name="sender">Contains a reference to the xevent source.</param>
        /// <param name="e">Contains the event data.</param>
        private void OnFilterControllerItemsLoadingError(object sender, EventArgs e)
        {
            // The status is reset first, so error listeners already see Stopped.
            OnLoadingHistoricalEventsFinished();
            NotifyEventsLoadingError();
        }

        /// <summary>
        /// Event handling method for the ItemsCountingFinished event.
        /// </summary>
        /// <param name="sender">Contains a reference to the event source.</param>
        /// <param name="e">Contains the event data.</param>
        private void OnFilterControllerItemsCountingFinished(object sender, EventArgs<long> e)
        {
            m_filterController.ItemsCountingActive = false;
            OnLoadingHistoricalEventsFinished();
            // This assignment repeats the reset made by OnLoadingHistoricalEventsFinished without
            // taking the lock.
            m_loadingStatus = ControllerLoadingStatus.Stopped;
            NotifyEventCountChanged(e.Data);
        }

        /// <summary>
        /// Event handling method for the ItemsCountingError event.
        /// </summary>
        /// <param name="sender">Contains a reference to the event source.</param>
        /// <param name="e">Contains the event data.</param>
        private void OnFilterControllerItemsCountingError(object sender, EventArgs e)
        {
            OnLoadingHistoricalEventsFinished();
            NotifyEventCountLoadingError();
        }

        /// <summary>
        /// Called when loading of historical events has finished.
        /// </summary>
        private void OnLoadingHistoricalEventsFinished()
        {
            lock (m_sync)
            {
                // Every finish and error path for both loading and counting goes through here.
                m_loadingStatus = ControllerLoadingStatus.Stopped;
            }
            NotifyEventsLoadingChanged();
        }

        /// <summary>
        /// Must be called when the event count changes.
        /// </summary>
        /// <param name="count">Specifies the new count of events.</param>
        private void NotifyEventCountChanged(long count)
        {
            EventCountUpdated?.Invoke(this, new EventArgs<long>(count));
        }

        /// <summary>
        /// Must be called when the loading of events encounters an error.
        /// </summary>
        private void NotifyEventsLoadingError()
        {
            EventsLoadingError?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Must be called when an event count loading error occurs.
        /// </summary>
        private void NotifyEventCountLoadingError()
        {
            EventCountLoadingError?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Must be called when the events or event count loading status changes.
        /// </summary>
        private void NotifyEventsLoadingChanged()
        {
            LoadingStatusChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notify when acknowledgment was done.
        /// </summary>
        /// <param name="userName">Username.</param>
        /// <param name="events">Collection of all acknowledged events.</param>
        private void NotifyAcknowledgmentDone(string userName, IEnumerable<ILantariaEventItem> events)
        {
            AcknowledgmentDone?.Invoke(this, new AcknowledgmentDoneEvent(userName, events));
        }

        /// <summary>
        /// Event handler for FilterChanged events
        /// </summary>
        /// <param name="sender">Contains a reference to the event source.</param>
        /// <param name="args">Contains the event data.</param>
        private void OnFilterChanged(EventListDefinition sender, EventArgs args)
        {
            m_filterController.UpdateFilter();
            // Changing the filter reapplies it at once, including while a load is running.
            m_filterController.ApplyFilter(true);
        }

        #endregion
    }
}

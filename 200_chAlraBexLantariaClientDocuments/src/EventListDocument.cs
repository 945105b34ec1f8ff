/*
 * Hosts a list of events bound to an EventListController and mediates between it and the toolbars,
 * the list and three dialogs (filter, event detail, new user event). User actions on the bars,
 * list and dialogs become controller calls such as loading, counting, deleting, acknowledging or
 * editing comments. Controller events come back through the OnController handlers, which refresh
 * bar states, counts, user names and the detail dialog. The public constructor wires
 * subscriptions, builds the dialogs and binds the collection before syncing UI state; Dispose
 * undoes the subscriptions and disposes the dialogs. The _isManualMove flag lets the selection
 * handler tell this control's own navigation apart from items vanishing from the list.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configuration;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Documents.EventList.Forms;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Filters.Events;
using ch.AlraBex.Lantaria.Client.Filters.Toolbars;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using ch.AlraBex.Lantaria.Client.Documents.EventList.Controls;

#endregion

namespace ch.AlraBex.Lantaria.Client.Documents.EventList
{
    public partial class EventListDocument : XtraUserControl
    {
        /// <summary>
        /// Shared logger passed to every Execute call and used for the delete, acknowledge and
        /// filter-validation log entries.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(EventListDocument));

        #region Private Fields

        /// <summary>
        /// Dialog wrapping _filterDocument; built once in the constructor and reused for every
        /// filter edit.
        /// </summary>
        private OkCancelDialog _filterDialog;
        /// <summary>
        /// Filter editor that moves filter values between the view and an EventFilter model via
        /// ShowModelInView and ApplyViewToModel.
        /// </summary>
        private EventFilterDocument _filterDocument;
        /// <summary>
        /// Detail dialog for the event chosen in the list; its navigation, delete, acknowledge and
        /// comment events are routed back into this control's handlers.
        /// </summary>
        private EventDetailDialog _eventDetailDialog;
        private NewUserDefinedEventDialog _newUserEventDialog;
        /// <summary>
        /// Enabled state of the load bar saved in OnControllerConfigurationChanging and restored in
        /// OnControllerConfigurationChanged; before the first Changing call it is false.
        /// </summary>
        private bool _loadingItemsPreviousState;

        /// <summary>
        /// Set while a queued "event removed" warning is pending, so repeated selection changes
        /// post at most one warning at a time.
        /// </summary>
        private bool _isShowingEventRemovedFromListCloseWarning;

        /// <summary>
        /// True only while this control itself moves the list selection (next, previous, or moving
        /// off an item being deleted), so OnListSelectionChanged updates the detail dialog instead
        /// of warning that the event was removed.
        /// </summary>
        private bool _isManualMove;

        #endregion Private Fields

        /// <summary>
        /// Set once in the public constructor and never null afterwards, since a null argument
        /// throws there.
        /// </summary>
        public EventListController Controller { get; }

        /// <summary>
        /// Popup menu links owned by the event list, exposed so a host can show them elsewhere.
        /// </summary>
        public IEnumerable<BarItemLink> PopupMenuItems
        {
            get { return m_eventList.PopupMenuItems; }
        }

        /// <summary>
        /// Chains to the private constructor first so the designer controls and toolbar items exist
        /// before anything here touches them.
        /// </summary>
        public EventListDocument(EventListController controller)
            : this()
        {
            Controller = controller ?? throw new ArgumentNullException(nameof(controller));

            // Controller must already be assigned here, since SubscribeEvents attaches to its
            // events and its Definition and Collection.
            SubscribeEvents();

            // Dialogs are created before the status updates below because UpdateConnectionStatus
            // also pushes the connection flag into _eventDetailDialog.
            BuildFilterDialog();
            BuildEventDetailDialog();
            BuildNewUserEventDialog();

            m_eventsBar.DisplayPopup = Controller.DisplayPopup;

            m_eventList.BindItemSet(Controller.Collection);

            // Only event loading counts here; UpdateLoadingStatus below then sets the flag for any
            // non-stopped status, including count loading.
            m_loadBar.IsLoadingItems = Controller.LoadingStatus == EventListController.ControllerLoadingStatus.EventsLoading;
            m_eventsBar.NewUserEventEnabled = Controller.IsWritingSupported;
            m_eventList.AcknowledgeEventEnabled = Controller.IsWritingSupported;
            m_eventsBar.DisplayPopupEnabled = Controller.CanLoadLiveEvents;

            // Counting needs both a connection and support from the controller; later updates in
            // UpdateFilter and OnFilterDialogAction check only IsCountingSupported.
            m_countBar.Enabled = Controller.IsConnected && Controller.IsCountingSupported;

            UpdateLoadingStatus();
            UpdateConnectionStatus();
        }

        /// <summary>
        /// On minimize hides only bars that float, since docked bars are hidden along with this
        /// control; on restore shows any of the three bars that is hidden, whatever hid it.
        /// </summary>
        public void SetControlStateOnMinimize(bool isMinimized)
        {
            if (isMinimized)
            {
                if (m_loadBar.IsFloating)
                {
                    m_loadBar.Visible = false;
                }

                if (m_countBar.IsFloating)
                {
                    m_countBar.Visible = false;
                }

                if (m_eventsBar.IsFloating)
                {
                    m_eventsBar.Visible = false;
                }
            }
            else
            {
                if (!m_loadBar.Visible)
                {
                    m_loadBar.Visible = true;
                }

                if (!m_countBar.Visible)
                {
                    m_countBar.Visible = true;
                }

                if (!m_eventsBar.Visible)
                {
                    m_eventsBar.Visible = true;
                }
            }
        }

        /// <summary>
        /// Designer-only construction: bars receive the bar manager after InitializeComponent has
        /// created it, and the export items are copied in once the Tools bar exists.
        /// </summary>
        private EventListDocument()
        {
            InitializeComponent();

            m_loadBar.InitializeComponent(m_barManager);
            m_countBar.InitializeComponent(m_barManager);
            // The two flags are passed through to the events bar's own initialisation; their
            // meaning is defined there.
            m_eventsBar.InitializeComponent(m_barManager, true, false);

            BuildEventListToolbar();
        }

        #region Protected Methods

        /// <summary>
        /// Replays three handlers after the base load so the bars and dialogs start with the
        /// current selection state and acknowledgment user names rather than designer defaults.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnListSelectionChanged(m_eventList, EventArgs.Empty);
            OnControllerCurrentAcknowledgmentUserNameChanged(Controller, EventArgs.Empty);
            OnControllerAcknowledgmentUserNamesChanged(Controller, EventArgs.Empty);

            // Autorun is applied only on load; later changes in either direction are synced by
            // OnUiAutorunChanged and OnControllerAutorunChanged.
            m_loadBar.AutorunEnabled = Controller.Definition.Autorun;
        }

        /// <summary>
        /// Subscriptions are removed before the dialogs are disposed, so controller events arriving
        /// during teardown no longer reach the dialogs; this runs whatever the value of disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            UnsubscribeEvents();

            DisposeFilterDialog();
            DisposeEventDetailDialog();
            DisposeNewUserEventDialog();

            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Any status other than Stopped counts as loading, so event loading and count loading both
        /// mark both bars busy and disable the filter button, keeping the filter from changing
        /// mid-query.
        /// </summary>
        private void UpdateLoadingStatus()
        {
            var loading = Controller.LoadingStatus != EventListController.ControllerLoadingStatus.Stopped;

            m_eventsBar.ShowFilterEnabled = !loading;
            m_loadBar.IsLoadingItems = loading;
            m_countBar.IsLoadingItems = loading;
        }

        /// <summary>
        /// The detail dialog may be null after DisposeEventDetailDialog, hence the check; the bars
        /// always exist once the designer code has run.
        /// </summary>
        private void UpdateConnectionStatus()
        {
            var connected = Controller.IsConnected;
            m_eventsBar.IsConnected = connected;
            m_loadBar.IsConnected = connected;
            m_countBar.IsConnected = connected;

            if (_eventDetailDialog != null)
            {
                _eventDetailDialog.IsConnected = connected;
            }
        }
        
        /// <summary>
        /// Every handler attached here has a matching detach in UnsubscribeEvents; keep the two
        /// lists in step when adding events.
        /// </summary>
        private void SubscribeEvents()
        {
            if (Controller != null)
            {
                Controller.LoadingStatusChanged += OnControllerLoadingStatusChanged;
                Controller.EventCountUpdated += OnControllerEventCountUpdated;
                Controller.EventsLoadingError += OnControllerEventsLoadingError;
                Controller.EventCountLoadingError += OnControllerEventCountLoadingError;
                Controller.CurrentAcknowledgmentUserNameChanged += OnControllerCurrentAcknowledgmentUserNameChanged;
                Controller.AcknowledgmentUserNamesChanged += OnControllerAcknowledgmentUserNamesChanged; ;
                Controller.Definition.AutorunChanged += OnControllerAutorunChanged;
                Controller.ConfigurationChanged += OnControllerConfigurationChanged;
                Controller.ConfigurationChanging += OnControllerConfigurationChanging;
                Controller.DisplayPopupChanged += OnControllerDisplayPopupChanged;
                Controller.ConnectionsChanged += OnControllerConnectionsChanged;

                // The collection is optional; without it, ItemsUpdated is not followed and the
                // detail dialog is not refreshed from updates coming from elsewhere.
                if (Controller.Collection != null)
                {
                    Controller.Collection.ItemsUpdated += OnControllerCollectionItemsUpdated;
                }
            }

            m_loadBar.AutorunChanged += OnUiAutorunChanged;
            m_eventList.SelectedEventItemsRemoving += OnListSelectedEventItemsRemoving;
        }


        /// <summary>
        /// Keeps the events bar popup toggle in step with the controller, including after
        /// OnEventsBarPopupEventClick flips the flag.
        /// </summary>
        private void OnControllerDisplayPopupChanged(EventListController sender, System.EventArgs args)
        {
            m_eventsBar.DisplayPopup = Controller.DisplayPopup;
        }

        private void UnsubscribeEvents()
        {
            if (Controller != null)
            {
                Controller.LoadingStatusChanged -= OnControllerLoadingStatusChanged;
                Controller.EventCountUpdated -= OnControllerEventCountUpdated;
                Controller.EventsLoadingError -= OnControllerEventsLoadingError;
                Controller.EventCountLoadingError -= OnControllerEventCountLoadingError;
                Controller.CurrentAcknowledgmentUserNameChanged -= OnControllerCurrentAcknowledgmentUserNameChanged;
                Controller.AcknowledgmentUserNamesChanged -= OnControllerAcknowledgmentUserNamesChanged;
                Controller.Definition.AutorunChanged -= OnControllerAutorunChanged;
                Controller.ConfigurationChanged -= OnControllerConfigurationChanged;
                Controller.ConfigurationChanging -= OnControllerConfigurationChanging;
                Controller.DisplayPopupChanged -= OnControllerDisplayPopupChanged;
                Controller.ConnectionsChanged -= OnControllerConnectionsChanged;

                if (Controller.Collection != null)
                {
                    Controller.Collection.ItemsUpdated -= OnControllerCollectionItemsUpdated;
                }
            }

            m_loadBar.AutorunChanged -= OnUiAutorunChanged;
            m_eventList.SelectedEventItemsRemoving -= OnListSelectedEventItemsRemoving;
        }

        /// <summary>
        /// Called before items leave the list; if one of them is the event shown in the detail
        /// dialog, the selection moves to the next event, else the previous one, else the dialog is
        /// hidden.
        /// </summary>
        private void OnListSelectedEventItemsRemoving(object sender, EventArgs<ILantariaEventItem[]> e)
        {
            void Action()
            {
                if (m_eventList.CanMoveNext)
                {
                    m_eventList.MoveNext();
                }
                else if (m_eventList.CanMovePrevious)
                {
                    m_eventList.MovePrevious();
                }
                else
                {
                    _eventDetailDialog.Visible = false;
                }
            }

            // Membership is tested with List.IndexOf, so it uses the items' own equality; a null
            // CurrentItem matches only if the removed array holds a null.
            var removedEvents = new List<ILantariaEventItem>(e.Data);
            if (removedEvents.IndexOf(_eventDetailDialog.CurrentItem) >= 0)
            {
                // The move touches controls, so it is posted to the UI thread when the removal is
                // raised from another thread.
                if (InvokeRequired)
                {
                    BeginInvoke(new System.Action(Action));
                }
                else
                {
                    Action();
                }
            }
        }

        /// <summary>
        /// Returns true only when Controller.DeleteEvents returned without throwing; every handled
        /// failure shows a message and leaves the result false, which callers use to decide whether
        /// to refresh navigation.
        /// </summary>
        private bool DeleteEvents(IEnumerable<ILantariaEventItem> eventsToDelete)
        {
            var deleteSuccess = false;

            // deleteSuccess is set inside the lambda, so the result is read after Execute has run
            // it.
            this.Execute(() =>
                         {
                             try
                             {
                                 Controller.DeleteEvents(eventsToDelete);
                                 deleteSuccess = true;
                             }
                             catch(OutOfDateException) 
                             {
                                 LantariaMessageBox.ShowError(this, Properties.Resources.EventDeletetError_Title, Properties.Resources.EventOperationError_OutOfDate);
                             }
                             catch(KeyNotFoundException)
                             {
                                 LantariaMessageBox.ShowError(this, Properties.Resources.EventDeletetError_Title, Properties.Resources.EventOperationError_KeyNotFoundException);
                             }
                             catch (ConnectionException connectionException)
                             {
                                 _logger.Error(connectionException, "Unable to delete events because of a connection problem");
                                 // The error text is filled with the name of the data interface
                                 // that failed, taken from the exception.
                                 LantariaMessageBox.ShowError(this, Properties.Resources.EventDeletetError_Title, string.Format(
                                     Properties.Resources.Error_WhileTryingToConnectToTheSource_OnDelete, connectionException.DataInterfaceName));
                             }
                             catch (ApplicationException)
                             {
                                 // ApplicationException is rethrown out of the lambda rather than
                                 // shown here, so the catch-all below does not reach it; what
                                 // happens next is up to Execute.
                                 throw;
                             }
                             catch (Exception ex)
                             {
                                 _logger.Error(ex, "Unable to delete events because of unhandled exception");
                                 LantariaMessageBox.ShowUnhandledError(this, Properties.Resources.EventOperationError_Exception, ex);
                             }
                         }, _logger);

            return deleteSuccess;
        }

        /// <summary>
        /// Acknowledgment needs a current user name; with a null or empty name only an information
        /// box is shown and the controller is not called.
        /// </summary>
        private void AcknowledgedEvents(IEnumerable<ILantariaEventItem> items)
        {
            this.Execute(() =>
                         {
                             if (string.IsNullOrEmpty(Controller.CurrentAcknowledgmentUserName))
                             {
                                 LantariaMessageBox.ShowInformation(this, Properties.Resources.Blanck_User_Name);

                                 return;
                             }

                             try
                             {
                                 // Only acknowledgeable items are passed on, so a selection
                                 // holding none of them reaches the controller as an empty
                                 // sequence.
                                 Controller.AcknowledgeEvents(items.Where(i => i.IsAcknowledgeable));
                             }
                             catch (OutOfDateException)
                             {
                                 LantariaMessageBox.ShowError(this, Properties.Resources.EventAcknowledgmentError_Title, Properties.Resources.EventOperationError_OutOfDate);
                             }
                             catch (KeyNotFoundException)
                             {
                                 LantariaMessageBox.ShowError(this, Properties.Resources.EventAcknowledgmentError_Title, Properties.Resources.EventOperationError_KeyNotFoundException);
                             }
                             catch (Exception ex)
                             {
                                 _logger.Error(ex, "Unable to acknowledge events because of unhandled exception");
                                 LantariaMessageBox.ShowUnhandledError(this, Properties.Resources.EventOperationError_Exception, ex);
                             }
                         }, _logger);
        }

        /// <summary>
        /// The dialog's own action handler, OnFilterDialogAction, decides when to close, so an
        /// invalid filter can keep it open.
        /// </summary>
        private void BuildFilterDialog()
        {
            _filterDocument = new EventFilterDocument();
            _filterDialog = new OkCancelDialog(_filterDocument, Properties.Resources.FilterDialog_Title) { MinimumSize = new System.Drawing.Size(637, 474), FormBorderStyle = FormBorderStyle.Sizable };
            _filterDialog.DialogAction += OnFilterDialogAction;
        }

        /// <summary>
        /// The document is refreshed with the current configuration and live or historical support
        /// before the stored filter is loaded into the view, so the view offers only what the
        /// active configuration allows.
        /// </summary>
        private void ShowFilterDialog()
        {
            _filterDocument.Configuration = Controller.ActiveConfiguration;
            _filterDocument.SupportsLiveEvents = Controller.CanLoadLiveEvents;
            _filterDocument.SupportsHistoricalEvents = Controller.CanLoadHistoricalEvents;
            _filterDocument.ShowModelInView(Controller.Definition.Filter);
            _filterDialog.ShowDialog(this);
        }

        /// <summary>
        /// Runs after a configuration change: the view is re-adapted to the new configuration,
        /// loaded from the stored filter, then written back into it, so the stored filter matches
        /// what the view kept, and listeners are told the filter changed.
        /// </summary>
        private void UpdateFilter()
        {
            _filterDocument.Configuration = Controller.ActiveConfiguration;
            _filterDocument.SupportsLiveEvents = Controller.CanLoadLiveEvents;
            _filterDocument.SupportsHistoricalEvents = Controller.CanLoadHistoricalEvents;
            _filterDocument.ApplyViewOnConfigurationChanged();
            _filterDocument.ShowModelInView(Controller.Definition.Filter);
            _filterDocument.ApplyViewToModel(Controller.Definition.Filter);
            Controller.Definition.NotifyFilterChanged();
            // Counting support may differ under the new configuration, so the count bar is
            // re-evaluated here.
            m_countBar.Enabled = Controller.IsCountingSupported;
        }

        /// <summary>
        /// Safe to call more than once, as each field is nulled after disposal.
        /// </summary>
        private void DisposeFilterDialog()
        {
            if (_filterDocument != null)
            {
                _filterDocument.Dispose();
                _filterDocument = null;
            }

            if (_filterDialog != null)
            {
                _filterDialog.Dispose();
                _filterDialog = null;
            }
        }

        /// <summary>
        /// Handlers are shared with the bar and list, so actions in the dialog run the same code;
        /// OnDeleteEventClick checks whether the dialog is the sender to take its own path.
        /// </summary>
        private void BuildEventDetailDialog()
        {
            _eventDetailDialog = new EventDetailDialog { IsWritingSupported = Controller.IsWritingSupported };
            _eventDetailDialog.NewUserEventClick += OnGenerateNewEventClicked;
            _eventDetailDialog.DeleteClick += OnDeleteEventClick;
            _eventDetailDialog.PreviousEventClick += OnPreviousEventClick;
            _eventDetailDialog.NextEventClick += OnNextEventClick;
            _eventDetailDialog.AcknowledgedClick += OnEventAcknowledgedClick;
            _eventDetailDialog.CurrentAcknowledgmentUserNameChanged += OnCurrentAcknowledgmentUserNameChanged;
            _eventDetailDialog.CommentChanged += OnEventCommentChanged;
        }

        /// <summary>
        /// Detaches exactly the handlers attached in BuildEventDetailDialog before disposing the
        /// dialog.
        /// </summary>
        private void DisposeEventDetailDialog()
        {
            if (_eventDetailDialog != null)
            {
                _eventDetailDialog.NewUserEventClick -= OnGenerateNewEventClicked;
                _eventDetailDialog.DeleteClick -= OnDeleteEventClick;
                _eventDetailDialog.PreviousEventClick -= OnPreviousEventClick;
                _eventDetailDialog.NextEventClick -= OnNextEventClick;
                _eventDetailDialog.AcknowledgedClick -= OnEventAcknowledgedClick;
                _eventDetailDialog.CurrentAcknowledgmentUserNameChanged -= OnCurrentAcknowledgmentUserNameChanged;
                _eventDetailDialog.CommentChanged -= OnEventCommentChanged;

                _eventDetailDialog.Dispose();
                _eventDetailDialog = null;
            }
        }

        /// <summary>
        /// The "created by" name picked in this dialog feeds the same controller user name as the
        /// acknowledgment pickers.
        /// </summary>
        private void BuildNewUserEventDialog()
        {
            _newUserEventDialog = new NewUserDefinedEventDialog(Controller.ActiveConfiguration);
            _newUserEventDialog.OnCurrentCreatedByChanged += OnCurrentAcknowledgmentUserNameChanged;
        }

        private void DisposeNewUserEventDialog()
        {
            if (_newUserEventDialog != null)
            {
                _newUserEventDialog.OnCurrentCreatedByChanged -= OnCurrentAcknowledgmentUserNameChanged;

                // Dispose is attempted only when the dialog still has a live handle; if no handle
                // was ever created, the reference is dropped without calling Dispose.
                if (!_newUserEventDialog.IsDisposed && _newUserEventDialog.IsHandleCreated)
                {
                    _newUserEventDialog.InvokeIfRequired(() => _newUserEventDialog.Dispose());
                }

                _newUserEventDialog = null;
            }
        }

        /// <summary>
        /// Copies each toolbar item of the event list onto the Tools bar, keeping each link's
        /// BeginGroup flag so separators stay in place.
        /// </summary>
        private void BuildEventListToolbar()
        {
            // export menu
            foreach (var link in m_eventList.ToolbarMenuItems)
            {
                m_exportEventsToolbar.ItemLinks.Add(link.Item, link.BeginGroup);
            }
        }
        #endregion Private Methods

        #region Private UI Callbacks

        /// <summary>
        /// Second half of the configuration-change pair: refreshes the filter for the new
        /// configuration and restores the load bar state saved by
        /// OnControllerConfigurationChanging.
        /// </summary>
        private void OnControllerConfigurationChanged(EventListController sender, EventArgs args)
        {
            this.Execute(() =>
                         {
                             UpdateFilter();
                             m_loadBar.Enabled = _loadingItemsPreviousState;
                         }, _logger);

            // Show the message asynchronously to prevent race conditions with the behaviour when connection status changes
            BeginInvoke(new System.Action(() => LantariaMessageBox.ShowInformation(this, Properties.Resources.Information_ConfigurationChanged)));
        }

        /// <summary>
        /// Disables loading while the configuration changes, remembering the previous state for
        /// OnControllerConfigurationChanged to restore.
        /// </summary>
        private void OnControllerConfigurationChanging(EventListController sender, EventArgs args)
        {
            this.Execute(() =>
                         {
                             _loadingItemsPreviousState = m_loadBar.Enabled;
                             m_loadBar.Enabled = false;
                         }, _logger);
        }

        /// <summary>
        /// The dialog is owned by the sender when it is a window, such as the detail dialog, so it
        /// opens over that window; otherwise this control owns it.
        /// </summary>
        private void OnGenerateNewEventClicked(object sender, EventArgs e)
        {
            var owner = sender as IWin32Window ?? this;

            if (Controller.IsWritingSupported)
            {
                // The first selected event, or null when nothing is selected, is given to the
                // dialog as the related event.
                _newUserEventDialog.RelatedEventItem = m_eventList.SelectedItems.FirstOrDefault();
                _newUserEventDialog.ResetDialog();

                if (_newUserEventDialog.ShowDialog(owner) == DialogResult.OK)
                {
                    // Only a dialog confirmed with OK produces a new event for the controller.
                    Controller.NotifyNewUserEvent(_newUserEventDialog.CreatedUserEvent);
                }
            }
            else
            {
                LantariaMessageBox.ShowWarning(owner, Properties.Resources.Warning_NewEventGenerationNotSupported);
            }
        }

        /// <summary>
        /// Shared by the events bar, the detail dialog and the Delete key; only the detail dialog
        /// as sender takes the single-item path, every other sender deletes the persisted part of
        /// the selection.
        /// </summary>
        private void OnDeleteEventClick(object sender, EventArgs e)
        {
            this.Execute(() =>
                         {
                             if (Controller.IsWritingSupported)
                             {
                                 if (LantariaMessageBox.ShowQuestionYesNo(this, Properties.Resources.Confirm_Delete) == DialogResult.Yes)
                                 {
                                     // When we are deleting the one from the detail dialog, we don't want to show a confirm (asked above) nor error dialogs
                                     // but only, if something happens, we remove the current item from the list
                                     if (sender == _eventDetailDialog)
                                     {
                                         // The item is captured before moving, because the move
                                         // changes the selection that would otherwise identify it.
                                         var itemToDelete = m_eventList.SelectedItems.First();
                                         // Marks the move as internal so OnListSelectionChanged
                                         // shows the neighbouring event in the dialog instead of
                                         // the "event removed" warning.
                                         _isManualMove = true;
                                         if (m_eventList.CanMoveNext)
                                         {
                                             m_eventList.MoveNext();
                                         }
                                         else if (m_eventList.CanMovePrevious)
                                         {
                                             m_eventList.MovePrevious();
                                         }
                                         else
                                         {
                                             _eventDetailDialog.Visible = false;
                                         }
                                         _isManualMove = false;

                                         // On success the navigation buttons are refreshed for the
                                         // list without the deleted event; on failure DeleteEvents
                                         // has already shown the error.
                                         if (DeleteEvents(new List<ILantariaEventItem>(){itemToDelete}))
                                         {
                                             _eventDetailDialog.NextEventEnabled = m_eventList.CanMoveNext;
                                             _eventDetailDialog.PreviousEventEnabled = m_eventList.CanMovePrevious;
                                         }
                                     }
                                     else
                                     {
                                         // Here we delete from the list
                                         DeleteEvents(m_eventList.SelectedItems.Where(ev => ev.IsPersisted));
                                     }
                                   }
                             }
                             else
                             {
                                 LantariaMessageBox.ShowWarning(this, Properties.Resources.Warning_DeletingEventNotSupported);
                             }
                         }, _logger);
        }

        /// <summary>
        /// The edited comment always goes to the dialog's current item; with no current item the
        /// change is dropped.
        /// </summary>
        private void OnEventCommentChanged(object sender, EventArgs<string> e)
        {
            this.Execute(() =>
                         {
                             if (_eventDetailDialog.CurrentItem != null)
                             {
                                 Controller.UpdateEventComment(_eventDetailDialog.CurrentItem, e.Data);
                             }
                         }, _logger);
        }

        /// <summary>
        /// Raised by the events bar and by the detail dialog; both act on the whole list selection.
        /// </summary>
        private void OnEventAcknowledgedClick(object sender, EventArgs e)
        {
            AcknowledgedEvents(m_eventList.SelectedItems);
        }

        /// <summary>
        /// Raised from inside the list, so only the focused row is acknowledged, not the whole
        /// selection.
        /// </summary>
        private void OnListAcknowledgedClick(object sender, System.EventArgs e)
        {
            this.AcknowledgedEvents(new[] { m_eventList.FocusedItem });
        }

        /// <summary>
        /// Each picker writes its name into the controller; the controller's change event then
        /// reaches OnControllerCurrentAcknowledgmentUserNameChanged, which pushes it to all
        /// pickers. Senders of any other type are ignored.
        /// </summary>
        private void OnCurrentAcknowledgmentUserNameChanged(object sender, EventArgs e)
        {
            if (sender is EventListBar)
            {
                Controller.CurrentAcknowledgmentUserName = ((EventListBar)sender).CurrentAcknowledgmentUserName;
            }
            else if (sender is EventDetailDialog)
            {
                Controller.CurrentAcknowledgmentUserName = ((EventDetailDialog)sender).CurrentAcknowledgmentUserName;
            }
            else if(sender is NewUserDefinedEventDialog)
            {
                Controller.CurrentAcknowledgmentUserName = ((NewUserDefinedEventDialog)sender).CurrentCreatedByUserName;
            }
        }

        /// <summary>
        /// The count is reset before loading starts; the busy flags are set only after
        /// StartEventsLoading returns, so a throwing start leaves both bars idle and shows the
        /// error.
        /// </summary>
        private void OnLoadEventClicked(object sender, EventArgs e)
        {
            this.Execute(() =>
                         {
                             try
                             {
                                 m_countBar.ItemsCount = 0;
                                 Controller.StartEventsLoading();
                                 m_loadBar.IsLoadingItems = true;
                                 m_countBar.IsLoadingItems = true;
                             }
                             catch (Exception)
                             {
                                 LantariaMessageBox.ShowError(this, Properties.Resources.Error_LoadingEvent);
                             }
                         }, _logger);
        }

        /// <summary>
        /// Unlike event loading there is no local catch here; any exception from
        /// StartEventCountLoading is left to Execute.
        /// </summary>
        private void OnItemsCountClicked(object sender, EventArgs e)
        {
            this.Execute(() =>
                         {
                             m_countBar.ItemsCount = 0;
                             Controller.StartEventCountLoading();
                             m_loadBar.IsLoadingItems = true;
                             m_countBar.IsLoadingItems = true;
                         }, _logger);
        }

        /// <summary>
        /// Stops whichever operation the status names; when it is already Stopped no branch runs,
        /// but both bars are still marked idle.
        /// </summary>
        private void OnStopLoadingClicked(object sender, EventArgs e)
        {
            this.Execute(() =>
                         {
                             switch (Controller.LoadingStatus)
                             {
                                 case EventListController.ControllerLoadingStatus.EventsLoading:
                                     Controller.StopEventsLoading();
                                     break;

                                 case EventListController.ControllerLoadingStatus.EventCountLoading:
                                     Controller.StopEventCountLoading();
                                     break;
                             }

                             m_loadBar.IsLoadingItems = false;
                             m_countBar.IsLoadingItems = false;
                         }, _logger);
        }

        private void OnEventFilterClick(object sender, EventArgs e)
        {
            this.Execute(ShowFilterDialog, _logger);
        }

        /// <summary>
        /// The move is flagged as internal so the selection handler shows the new event in the
        /// dialog, then the buttons are refreshed for the new position, e.g. disabling Next on the
        /// last row.
        /// </summary>
        private void OnNextEventClick(object sender, EventArgs e)
        {
            _isManualMove = true;
            m_eventList.MoveNext();
            _isManualMove = false;

            _eventDetailDialog.NextEventEnabled = m_eventList.CanMoveNext;
            _eventDetailDialog.PreviousEventEnabled = m_eventList.CanMovePrevious;
        }

        /// <summary>
        /// Mirror of OnNextEventClick moving backwards; the flag is cleared right after the move so
        /// later selection changes count as external again.
        /// </summary>
        private void OnPreviousEventClick(object sender, EventArgs e)
        {
            _isManualMove = true;
            m_eventList.MovePrevious();
            _isManualMove = false;

            _eventDetailDialog.NextEventEnabled = m_eventList.CanMoveNext;
            _eventDetailDialog.PreviousEventEnabled = m_eventList.CanMovePrevious;
        }

        /// <summary>
        /// Delete is enabled if any selected event is persisted; acknowledge if any selected event
        /// is acknowledgeable and not yet acknowledged.
        /// </summary>
        private void OnListSelectionChanged(object sender, EventArgs e)
        {
            m_eventsBar.DeleteEventEnabled = Controller.IsWritingSupported && m_eventList.SelectedItems.Any(i => i.IsPersisted);

            m_eventsBar.AcknowledgeEventEnabled = Controller.IsWritingSupported && m_eventList.SelectedItems.Any(i => i.IsAcknowledgeable && !i.Acknowledged);

            // With the detail dialog open, a selection change not made by this control means its
            // event left the list, so the dialog is closed after a warning.
            if (_eventDetailDialog != null && _eventDetailDialog.Visible)
            {
                // Was not manual it's deleted from database with another client, server or from the filter
                if(! _isManualMove)
                {
                    if(! _isShowingEventRemovedFromListCloseWarning)
                    {
                        _isShowingEventRemovedFromListCloseWarning = true;
                        // Posted rather than shown inline, and guarded by the flag, so a burst of
                        // selection changes yields one warning and one Hide.
                        BeginInvoke(new System.Action(() => 
                        {
                            LantariaMessageBox.ShowWarning(_eventDetailDialog, Properties.Resources.Warning_EventRemovedFromListCloseDialog);
                            _isShowingEventRemovedFromListCloseWarning = false;
                            _eventDetailDialog.Hide();
                        }));
                    }
                }
                else if(m_eventList.SelectedItems.Length == 1)
                {
                    // After an internal move the dialog follows the new selection only when
                    // exactly one event is selected.
                    _eventDetailDialog.CurrentItem = m_eventList.SelectedItems.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Re-posts itself to the UI thread when raised from elsewhere, then updates the detail
        /// dialog's navigation buttons for the changed list.
        /// </summary>
        private void OnListItemsChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new System.Action(() => OnListItemsChanged(sender, e)));
                return;
            }

            if (_eventDetailDialog != null)
            {
                _eventDetailDialog.NextEventEnabled = m_eventList.CanMoveNext;
                _eventDetailDialog.PreviousEventEnabled = m_eventList.CanMovePrevious;
            }
        }

        /// <summary>
        /// Match is by Identifier through the static Equals, so the first updated item with the
        /// same identifier replaces the dialog's current item.
        /// </summary>
        private void OnControllerCollectionItemsUpdated(EventItemCollection eventItemCollection, ItemsEventArgs<ILantariaEventItem> args)
        {
            // Check if the currently shown item in the detail dialog was updated from another client, refresh the item with the new data
            if (_eventDetailDialog.CurrentItem != null && _eventDetailDialog.Visible)
            {
                foreach (var item in args.Items)
                {
                    if (Equals(item.Identifier, _eventDetailDialog.CurrentItem.Identifier))
                    {
                        _eventDetailDialog.CurrentItem = item;
                        break;
                    }
                }
            }

            // The acknowledge button is recomputed for every update; here an acknowledgeable
            // selected item is enough, whether or not it is already acknowledged.
            this.Execute(() => m_eventsBar.AcknowledgeEventEnabled = Controller.IsWritingSupported && m_eventList.SelectedItems.Any(item => item.IsAcknowledgeable), _logger);
        }

        /// <summary>
        /// Narrows the selection to the focused event before opening the dialog, so the dialog, the
        /// list and the navigation buttons start from the same single item.
        /// </summary>
        private void OnListItemDoubleClicked(object sender, EventArgs e)
        {
            var focusedEvent = m_eventList.FocusedItem;
            if (focusedEvent != null)
            {
                m_eventList.SelectedItems = new[] { m_eventList.FocusedItem };
                _eventDetailDialog.CurrentItem = focusedEvent;
                _eventDetailDialog.NextEventEnabled = m_eventList.CanMoveNext;
                _eventDetailDialog.PreviousEventEnabled = m_eventList.CanMovePrevious;
                _eventDetailDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Only a plain Delete with no Alt, Control or Shift deletes; the list is the sender, so
        /// the list-selection path of OnDeleteEventClick runs.
        /// </summary>
        private void OnListKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && !e.Alt && !e.Control && !e.Shift)
            {
                OnDeleteEventClick(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// UI to definition half of the autorun sync; OnControllerAutorunChanged is the reverse
        /// half.
        /// </summary>
        private void OnUiAutorunChanged(object sender, System.EventArgs e)
        {
            Controller.Definition.Autorun = m_loadBar.AutorunEnabled;
        }

        private void OnControllerAutorunChanged(EventListDefinition sender, System.EventArgs args)
        {
            m_loadBar.AutorunEnabled = Controller.Definition.Autorun;
        }

        private void OnControllerLoadingStatusChanged(EventListController sender, System.EventArgs args)
        {
            this.Execute(UpdateLoadingStatus, _logger);
        }

        /// <summary>
        /// The count is set inside Execute, while the loading flags are refreshed after it from the
        /// controller's current status.
        /// </summary>
        private void OnControllerEventCountUpdated(EventListController sender, EventArgs<long> args)
        {
            this.Execute(() => m_countBar.ItemsCount = args.Data, _logger);
            UpdateLoadingStatus();
        }

        private void OnControllerEventsLoadingError(EventListController sender, System.EventArgs args)
        {
            this.Execute(() => 
            {
                LantariaMessageBox.ShowError(this, Properties.Resources.Error_LoadingEvent);
            }, _logger);
        }

        private void OnControllerEventCountLoadingError(EventListController sender, System.EventArgs args)
        {
            this.Execute(() => 
            {
                LantariaMessageBox.ShowError(this,  Properties.Resources.Error_CountingEvent);
            }, _logger);
        }

        private void OnControllerCurrentAcknowledgmentUserNameChanged(EventListController sender, System.EventArgs args)
        {
            this.Execute(() =>
                         {
                             m_eventsBar.CurrentAcknowledgmentUserName = Controller.CurrentAcknowledgmentUserName;
                             _eventDetailDialog.CurrentAcknowledgmentUserName = Controller.CurrentAcknowledgmentUserName;
                            _newUserEventDialog.CurrentCreatedByUserName = Controller.CurrentAcknowledgmentUserName;
                         }, _logger);
        }

        private void OnControllerAcknowledgmentUserNamesChanged(EventListController sender, System.EventArgs args)
        {
            this.Execute(() =>
                         {
                             m_eventsBar.AcknowledgmentUserNames = Controller.AcknowledgmentUserNames;
                             _eventDetailDialog.AcknowledgmentUserNames = Controller.AcknowledgmentUserNames;
                             _newUserEventDialog.CreatedByUserNames = Controller.AcknowledgmentUserNames;
                         }, _logger);
        }

        private void OnControllerConnectionsChanged(EventListController sender, System.EventArgs args)
        {
            this.Execute(UpdateConnectionStatus, _logger);
        }

        /// <summary>
        /// The view is first applied to a scratch EventFilter so an invalid filter never reaches
        /// the definition; only a filter that validates and yields a time range selection mode is
        /// applied to the stored filter.
        /// </summary>
        private void OnFilterDialogAction(object sender, EventArgs<DialogResult> e)
        {
            if (e.Data == DialogResult.OK)
            {
                var filter = new EventFilter();
                _filterDocument.ApplyViewToModel(filter);
                if (filter.ValidateFilter(out TimeRangeSelectionMode? selectionMode) && selectionMode.HasValue)
                {
                    _filterDocument.ApplyViewToModel(Controller.Definition.Filter);
                    Controller.Definition.NotifyFilterChanged();
                    _filterDialog.Close();
                    m_countBar.Enabled = Controller.IsCountingSupported;
                }
                else
                {
                    // On an invalid filter the dialog is not closed, so the user can correct it.
                    LantariaMessageBox.ShowWarning(Properties.Resources.Error_InvalidFilter);
                    _logger.Warning("User tried to apply an invalid filter");
                }
            }
            else
            {
                // Any result other than OK closes the dialog without touching the stored filter.
                _filterDialog.Close();
            }
        }

        private void OnEventsBarPopupEventClick(object sender, System.EventArgs e)
        {
            // Only the controller flag is flipped; the bar follows through
            // OnControllerDisplayPopupChanged when the controller raises DisplayPopupChanged.
            Controller.DisplayPopup = !Controller.DisplayPopup;
        }

        #endregion Private UI Callbacks
    }
}

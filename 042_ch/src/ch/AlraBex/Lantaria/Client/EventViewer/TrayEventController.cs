/*
 * Keeps the tray icon, its tooltip and popup alerts in step with a list of pending events. Callers
 * on any thread queue Add and Remove operations into a bounded blocking queue. A background task,
 * started by the constructor, takes them one by one and runs each on the main form's thread, where
 * the list, the blink image and the tooltip change. While persistent events are pending, a timer
 * alternates the tray icon between the image of the highest-severity event and the application
 * icon. A user's close of the main form is intercepted to either hide the form or let it close, as
 * the notification settings say; Dispose unhooks everything and cancels the background loop.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.EventViewer.Events;
using ch.AlraBex.Lantaria.Client.EventViewer.Events.Tray;
using ch.AlraBex.Lantaria.Client.EventViewer.Properties;
using ch.AlraBex.Lantaria.Client.EventViewer.Settings;
using ch.AlraBex.Lantaria.Client.Winform.Extensions;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Threading;

using DevExpress.XtraBars.Alerter;

using Timer = System.Timers.Timer;

namespace ch.AlraBex.Lantaria.Client.EventViewer
{
	using Resources = ch.AlraBex.Lantaria.Client.EventViewer.Properties.Resources;

    public class TrayEventController : IDisposable
    {
        /// <summary>
        /// BLINK_INTERVAL is the timer interval in milliseconds, so the icon changes every second
        /// and a full on/off cycle takes two.
        /// </summary>
        private const int BLINK_INTERVAL = 1000;
        /// <summary>
        /// Once this many operations are waiting, TryAdd fails at once instead of blocking the
        /// caller.
        /// </summary>
        private const int QUEUE_CAPACITY = 1000;
        private const int DEQUEUE_WAIT_TIME = 1000;
        /// <summary>
        /// The retries happen back to back with no wait, so a retry succeeds only if the consumer
        /// took an item in between.
        /// </summary>
        private const int ADD_TRIES = 2;
        private const int REMOVAL_TRIES = 5;
        private const int POPUP_LIMIT = 10;

        private static readonly Logger _logger = LoggerProvider.GetLogger("EventViewer.TrayEventController");
        /// <summary>
        /// Holds only persistent events and is read or changed only by the methods run through
        /// InvokeIfRequired on the main form.
        /// </summary>
        private readonly List<TrayEvent> _trayEvents = new List<TrayEvent>();

        private readonly Timer _blinkTimer = new Timer(BLINK_INTERVAL);
        private readonly Form _mainForm;
        private readonly NotifyIcon _notifyIcon;
        private readonly AlertControl _alertControl;
        /// <summary>
        /// Caches one icon per severity, built from the image of the first event seen with that
        /// severity; later events of the same severity reuse it even if their image differs.
        /// </summary>
        private readonly Dictionary<EventSeverity, Icon> _severityIcons = new Dictionary<EventSeverity, Icon>();
        /// <summary>
        /// Shared between producers (AddEvent, TryRemoveEvent) and the single consumer
        /// ProcessQueue, which preserves the order in which operations were queued.
        /// </summary>
        private readonly BlockingCollection<OperationObject> _eventChangeQueue = new BlockingCollection<OperationObject>(QUEUE_CAPACITY);
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// True while the blink timer runs, that is, from the first persistent event until the list
        /// is empty again.
        /// </summary>
        private bool _eventPending;
        /// <summary>
        /// Current blink phase: true while the event image is shown.
        /// </summary>
        private bool _isDisplayNotificationIcon;
        private Icon _blinkImage;
        private bool _isDisposing = false;

        public TrayEventController(Form mainForm, NotifyIcon notifyIcon, AlertControl alertControl)
        {
            _mainForm = mainForm;
            _notifyIcon = notifyIcon;
            _alertControl = alertControl;

            // The queue consumer starts here, so operations are processed from the moment the
            // controller exists.
            Initialize();
        }
        
        public void AddEvent(TrayEvent trayEvent, bool mustDisplayPopup = true)
        {
            int tries = 0;
            var obj = new OperationObject
                      {
                          MustDisplayPopup = mustDisplayPopup,
                          OperationType = OperationType.Add,
                          TrayEvent = trayEvent
                      };

            // With ADD_TRIES at 2, the loop body runs at most twice.
            while (tries++ < ADD_TRIES)
            {
                // When more than POPUP_LIMIT operations are waiting, the popups of the oldest
                // surplus are cancelled. With 14 queued, the first 4 no longer show a popup but
                // their events are still processed.
                if (_eventChangeQueue.Count > POPUP_LIMIT)
                {
                    int nbEventsToRemove = _eventChangeQueue.Count - POPUP_LIMIT;
                    // The snapshot may hold Remove operations as well as Adds; only Adds carry
                    // a popup.
                    var operationsToCancel = _eventChangeQueue.ToArray().Take(nbEventsToRemove).Where(i => i != null && i.OperationType == OperationType.Add);
                    foreach (var operation in operationsToCancel)
                    {
                        // OperationObject is a class, so the snapshot holds the same objects as
                        // the queue and this change reaches the queued operations.
                        operation.MustDisplayPopup = false;
                    }
                }

                if (_eventChangeQueue.TryAdd(obj))
                {
                    return;
                }
            }
            
            // The event is dropped entirely, so no popup, list entry or blinking, and callers get
            // no signal besides this warning.
            _logger.Warning("Skipping addition of event for the Systray event controller: event queue full");
        }

        /// <summary>
        /// Returns true once the removal is queued, not once it has happened; the removal itself
        /// later does nothing if the event isn't in the list.
        /// </summary>
        public bool TryRemoveEvent(TrayEvent trayEvent, bool logIfUnsuccessful = true)
        {
            int tries = 0;
            var obj = new OperationObject
                      {
                          OperationType = OperationType.Remove,
                          TrayEvent = trayEvent
                      };

            while (tries++ < REMOVAL_TRIES)
            {
                if (_eventChangeQueue.TryAdd(obj))
                {
                    return true;
                }
            }

            if (logIfUnsuccessful)
            {
                _logger.Warning("Skipping removal of events for the Systray event controller: event queue full");
            }

            return false;
        }

        public void Dispose()
        {
            // Set first so the consumer loop stops at its next check even before cancellation is
            // requested.
            _isDisposing = true;
            _notifyIcon.MouseDoubleClick -= OnNotifyIconMouseDoubleClick;
            // The notify icon passed in is disposed here, so the controller owns it from
            // construction on.
            _notifyIcon.Dispose();

            _mainForm.FormClosing -= OnMainFormClosing;

            _blinkTimer.Elapsed -= OnBlinkTimerTick;
            _alertControl.BeforeFormShow -= OnAlertControlBeforeFormShow;
            LantariaNotificationSettings.Instance.PopupDurationChanged -= OnConfigurationPopupDurationChanged;

            _blinkTimer.Dispose();
            // Cancelling the token ends the consumer loop, whose condition and take both use it.
            _cancellationTokenSource.Cancel();
        }

        public void ShowApplication()
        {
            _mainForm.Show();
            _mainForm.Activate();
            _mainForm.Restore();
            _mainForm.BringToFront();
        }

        public void ExitApplication()
        {
            Application.Exit();
        }

        /// <summary>
        /// Iterates a copy so the loop doesn't depend on whether closing an alert changes
        /// AlertFormList.
        /// </summary>
        public void CloseAllAlerts()
        {
            foreach (AlertForm alert in _alertControl.AlertFormList.ToList())
            {
                alert.Close();
            }
        }
        
        /// <summary>
        /// Queues a removal for each event and reports whether all were queued; trayEvents is
        /// enumerated twice (Count and foreach). For 5 events with 3 queued, it logs "2 of 5" and
        /// returns false.
        /// </summary>
        private bool TryRemoveEvents(IEnumerable<TrayEvent> trayEvents)
        {
            int nbToRemove = trayEvents.Count();
            int nbDeleted = 0;

            foreach (var evt in trayEvents)
            {
                if (TryRemoveEvent(evt, false))
                {
                    nbDeleted++;
                }
            }
            
            if (nbToRemove != nbDeleted)
            {
                _logger.Warning($"Skipping removal of {nbToRemove - nbDeleted} of {nbToRemove} events for the Systray event controller: event queue full");
            }

            return nbDeleted == nbToRemove;
        }
        
        /// <summary>
        /// Runs on the background task; each operation is marshalled to the main form's thread, so
        /// list and icon changes happen there in queue order. An unknown operation type throws
        /// inside that call.
        /// </summary>
        private void ProcessQueue()
        {
            while (!_isDisposing && !_cancellationTokenSource.IsCancellationRequested)
            {
                if (_eventChangeQueue.TryTakeSafe(out OperationObject obj, DEQUEUE_WAIT_TIME, _cancellationTokenSource.Token))
                {
                    _mainForm.InvokeIfRequired(() =>
                                               {
                                                   switch (obj.OperationType)
                                                   {
                                                       case OperationType.Add:
                                                           ProcessAdd(obj);
                                                           break;
                                                       case OperationType.Remove:
                                                           ProcessRemove(obj);
                                                           break;
                                                       default:
                                                           throw new ArgumentOutOfRangeException();
                                                   }
                                               });
                }
            }
        }

        private void ProcessRemove(OperationObject operationObject)
        {
            var trayEvent = operationObject.TrayEvent;
            // Events never kept (non-persistent) or already removed fall through here with no
            // effect.
            if (_trayEvents.Contains(trayEvent))
            {
                _trayEvents.Remove(trayEvent);
                // On removing the last event, no event is found, so the blink image stays as it
                // was; ExitofNotificationState then puts back the application icon.
                UpdateBlinkIcon();
                if (_eventPending && !_trayEvents.Any())
                {
                    _eventPending = false;
                    ExitofNotificationState();
                }
                UpdateSystrayTooltip();
            }
        }

        private void ProcessAdd(OperationObject operationObject)
        {
            TrayEvent trayEvent = operationObject.TrayEvent;

            // The popup is shown whether or not the event is new or persistent, unless AddEvent
            // cancelled it because the queue was long.
            if (operationObject.MustDisplayPopup)
            {
                try
                {
                    _alertControl.Show(null, trayEvent.Title, trayEvent.Description, trayEvent.Image);
                }
                catch (Exception exception)
                {
                    _logger.Warning(exception, "Popup not displayed due to error when showing (probably too many events arriving)");
                }
            }
            
            if (!_trayEvents.Contains(trayEvent))
            {
                // Non-persistent events only get a popup and a tooltip refresh; they never enter
                // the list or cause blinking.
                if (trayEvent.IsPersistent)
                {
                    _trayEvents.Add(trayEvent);
                    UpdateBlinkIcon();
                    // Only the first pending event starts the timer; later ones just update the
                    // blink image.
                    if (!_eventPending)
                    {
                        _eventPending = true;
                        EnterInNotificationState();
                    }
                }
                UpdateSystrayTooltip();
            }
            else //Always update the event in the list in case its severity has changed
            {
                // The old entry is found by Id and replaced. This branch doesn't call
                // UpdateBlinkIcon, so a changed severity shows in the blink image only after the
                // next add or removal recomputes it.
                _trayEvents.Remove(_trayEvents.First(e => e.Id.Equals(trayEvent.Id)));
                _trayEvents.Add(trayEvent);
            }
        }

        private void UpdateBlinkIcon()
        {
            // Highest Severity value wins; on a tie OrderByDescending keeps list order, so the
            // earliest added of those is used. An empty list yields null and leaves _blinkImage
            // unchanged.
            TrayEvent highestSeverityEvent = _trayEvents.OrderByDescending(e => e.Severity).FirstOrDefault();
            if (highestSeverityEvent != null)
            {
                if (!_severityIcons.ContainsKey(highestSeverityEvent.Severity))
                {
                    _severityIcons.Add(highestSeverityEvent.Severity,
                                       TransformImageToIcon(highestSeverityEvent.Image));
                }
                _blinkImage = _severityIcons[highestSeverityEvent.Severity];
            }
        }
        
        private Icon TransformImageToIcon(Image image)
        {
            // Copies the image into a Bitmap and wraps the resulting icon handle in an Icon.
            var handle = new Bitmap(image).GetHicon();
            return Icon.FromHandle(handle);
        }

        private void UpdateSystrayTooltip()
        {
            int pendingEvents = _trayEvents.Count();
            // The count fills the pending-event format string, e.g. 3 pending events give that
            // resource text with 3 inserted.
            _notifyIcon.BalloonTipText = pendingEvents > 0 ?
                string.Format(Resources.Systray_PendingEvent, pendingEvents) :
                Resources.Systray_NoPendingEvent;
        }

        private void EnterInNotificationState()
        {
            _blinkTimer.Start();
        }

        private void ExitofNotificationState()
        {
            _blinkTimer.Stop();
            _notifyIcon.Icon = Resources.LantariaEventViewer;
            // Resetting the phase makes the next notification start by showing the event image on
            // its first tick.
            _isDisplayNotificationIcon = false;
        }

        private void Initialize()
        {
            _notifyIcon.MouseDoubleClick += OnNotifyIconMouseDoubleClick;

            _mainForm.FormClosing += OnMainFormClosing;

            _alertControl.BeforeFormShow += OnAlertControlBeforeFormShow;

            // AutoReset keeps Elapsed firing every interval until the timer is stopped.
            _blinkTimer.AutoReset = true;
            _blinkTimer.Elapsed += OnBlinkTimerTick;

            // Popup delay starts from the settings and is kept in sync by
            // OnConfigurationPopupDurationChanged.
            _alertControl.AutoFormDelay = LantariaNotificationSettings.Instance.PopupDuration;
            LantariaNotificationSettings.Instance.PopupDurationChanged += OnConfigurationPopupDurationChanged;

            MonitoredTask.ExecuteTask(ProcessQueue, _cancellationTokenSource.Token, "Client.EventViewer.TrayEventController - Initialize");
        }

        private void OnConfigurationPopupDurationChanged(object sender, EventArgs e)
        {
            // Open alerts are closed before the new delay is set, so later popups all use it.
            CloseAllAlerts();
            _alertControl.AutoFormDelay = LantariaNotificationSettings.Instance.PopupDuration;
        }

        private void OnAlertControlBeforeFormShow(object sender, AlertFormEventArgs e)
        {
            // Every alert is forced fully opaque and 300 pixels wide before it appears.
            e.AlertForm.OpacityLevel = 1;
            e.AlertForm.Width = 300;
        }

        private void OnBlinkTimerTick(object sender, EventArgs e)
        {
            // Each tick flips the phase: on shows the blink image, off shows the application icon.
            _isDisplayNotificationIcon = !_isDisplayNotificationIcon;
            _notifyIcon.Icon = _isDisplayNotificationIcon ? _blinkImage : Resources.LantariaEventViewer;
        }

        private void OnMainFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes started by the user are intercepted; others, such as the one from
            // Application.Exit in ExitApplication, close the form normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                bool isRememberingChoice = LantariaNotificationSettings.Instance.IsRememberingChoice;
                LantariaNotificationSettings.ExitChoiceOnClose exitChoice;

                if (LantariaNotificationSettings.Instance.ExitChoice == LantariaNotificationSettings.ExitChoiceOnClose.AskEveryTime)
                {
                    var form = new ExitConfirmationForm();
                    // Anything but OK cancels the close and leaves the form as it was.
                    if (form.ShowDialog(_mainForm) != DialogResult.OK)
                    {
                        e.Cancel = true;
                        return;
                    }
                    exitChoice = form.KeepMinimized;

                    // Saving the choice makes ExitChoice no longer AskEveryTime, so later closes
                    // skip this dialog.
                    if (form.RememberChoice)
                    {
                        isRememberingChoice = true;
                        LantariaNotificationSettings.Instance.IsRememberingChoice = isRememberingChoice;
                        LantariaNotificationSettings.Instance.ExitChoice = exitChoice;
                        LantariaNotificationSettings.Instance.Save();
                    }
                }
                else
                {
                    exitChoice = LantariaNotificationSettings.Instance.ExitChoice;
                }

                // MinimizeOnclose cancels the close and hides the form; any other choice lets it
                // close.
                if (exitChoice == LantariaNotificationSettings.ExitChoiceOnClose.MinimizeOnclose)
                {
                    e.Cancel = true;
                    _mainForm.Hide();
                    _mainForm.ShowInTaskbar = true;
                }
            }
        }

        private void OnNotifyIconMouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowApplication();
        }

        private enum OperationType
        {
            Add,
            Remove
        }

        /// <summary>
        /// A class rather than a struct so AddEvent can turn off MustDisplayPopup on operations
        /// still waiting in the queue.
        /// </summary>
        private class OperationObject
        {
            public OperationType OperationType { get; set; }
            public TrayEvent TrayEvent { get; set; }
            public bool MustDisplayPopup { get; set; }
        }
    }
}

/*
 * Backs the server status screen, showing the instance, host, endpoints, server state, active
 * configuration, site time, clock drift, activable components and performance value getters. The
 * constructor takes the configuration and configuration manager from the core manager, resolves
 * per-application UI settings and subscribes to manager events. Activate re-attaches those
 * handlers, rebuilds the component lists, snapshots the performance getters and starts a
 * one-second timer that re-announces RunningSince and GapWithReference. Deactivate detaches
 * handlers and empties the collections. Changes to bound collections are marshalled onto the WPF
 * dispatcher because the events that drive them can arrive on any thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using ch.AlraBex.Lantaria.Server.Client.Infrastructure.Messages;
using ch.AlraBex.Lantaria.Server.Client.UI.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.TimeDisplay;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Events;
using Timer = System.Timers.Timer;

namespace ch.AlraBex.Lantaria.Server.Client.UI
{
    using Resources = ch.AlraBex.Lantaria.Server.Client.UI.Properties.Resources;
    public class StatusViewModel : LantariaViewModel
    {
        private readonly IStorageManager _storageManager;
        private readonly IGeneralInformationsManager _generalInformationsManager;
        private readonly IPerformanceMonitoringService _performanceMonitoringService;
        private readonly IServerConfiguration _serverConfiguration;
        private readonly ICoreManager _coreManager;
        private readonly IConfigurationManager _configurationManager;
        /// <summary>
        /// Component ids shown as server features; InitializeComponents keeps only components with
        /// one of these ids that are also user-activable.
        /// </summary>
        private readonly IEnumerable<ComponentIdentifier> _serverFeatureComponentIdentifiers = new[]
        {
            ComponentIdentifierProvider.DataLoggingManager,
            ComponentIdentifierProvider.PostProcessing,
            ComponentIdentifierProvider.Gateway,
            ComponentIdentifierProvider.DataServer
        };
        private readonly IEnumerable<ComponentIdentifier> _deviceDriverComponentIdentifiers = new[]
        {
            ComponentIdentifierProvider.Driver
        };
        /// <summary>
        /// Interval is 1000 ms; Elapsed fires on a thread-pool thread. Activate starts the timer,
        /// and only StopRefresh, run on application closing, detaches and disposes it.
        /// </summary>
        private readonly Timer _refreshTimer = new Timer(1000);
        /// <summary>
        /// Held by both Activate and Deactivate around attaching and detaching the getter-added and
        /// getter-removed handlers, so those two blocks cannot interleave on this view model.
        /// </summary>
        private readonly object _performanceValueGettersSyncLock = new object();
        /// <summary>
        /// Resolved by application name in UpdateApplicationName; the constructor and Activate
        /// dereference it, so it must be assigned before either reads it.
        /// </summary>
        private LantariaUserInterfaceSettings _lantariaUserInterfaceSettings;
        /// <summary>
        /// Cached "assembly:instance" key; UpdateApplicationName compares against it so settings
        /// are only re-resolved when the key changes.
        /// </summary>
        private string _applicationName;

        public string Title => Resources.StatusModuleTitle;
        
        public string InstanceName => _serverConfiguration?.GlobalConfiguration?.InstanceName;

        /// <summary>
        /// Plain property without change notification, so code that assigns it raises
        /// PropertyChanged itself when the view must update.
        /// </summary>
        public string ActiveConfigurationText { get; private set; }

        /// <summary>
        /// Set as a side effect of GetActiveConfigurationText: true only when an active
        /// configuration exists.
        /// </summary>
        public bool ActiveConfigurationTooltipEnabled { get; private set; }
        
        public string Hostname => _serverConfiguration?.HostConfiguration?.Hostname;

        public ObservableCollection<IPEndPoint> EndPoints { get; } = new ObservableCollection<IPEndPoint>();

        /// <summary>
        /// Read live from the core manager on each access; views learn of changes when
        /// OnCoreManagerComponentStateChanged raises its name.
        /// </summary>
        public ComponentState ServerStatus => _coreManager.State;

        /// <summary>
        /// Stored by the base class through GetValue/SetValue and composed by UpdateServerStatus
        /// from the state plus a no-configuration suffix.
        /// </summary>
        public string ServerStatusString
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public string Version => _serverConfiguration?.HostConfiguration.Version;
        
        /// <summary>
        /// Only the file name is shown, e.g. a start path of C:\data\site.db gives site.db; with no
        /// start path the result is empty.
        /// </summary>
        public string DatabaseFile => _storageManager?.DataRepositoryStartFilePath == null ? 
            string.Empty : 
            Path.GetFileName(_storageManager?.DataRepositoryStartFilePath);
        
        public string DatabaseFilePath => _storageManager?.DataRepositoryStartFilePath ?? string.Empty;

        public string GapWithReference
        {
            get
            {
                // The gap may be negative; Duration() makes it absolute so running ahead or behind
                // the reference counts alike. With MaxTimeDrift of 2 s, a gap of -3 s gives 3 s
                // and produces the formatted text, while a gap of 1.5 s gives an empty string.
                var gap = ReferenceClockMonitor.Instance.GapWithReferenceTime;
                // Converted into a value and unit pair used only for the formatted message.
                var durationGap = Duration.FromTimeSpan(gap);
                if (gap.Duration() <= _serverConfiguration.ClockConfiguration.ReferenceClockSettings.MaxTimeDrift)
                {
                    return String.Empty;
                }
                else
                {
                    return String.Format(Resources.GapWithReference, durationGap.Value, durationGap.Unit.ToLocalizedString());
                }
            }
        }

        public DateTime SiteTime
        {
            get
            {
                // Without a stored time zone, the site time is the unconverted LantariaEnvironment
                // time, and TimeZone returns an empty string.
                if (_storageManager.GeneralInformationAccess.TryGetCurrentTimeZone(out var currentTimeZone))
                {
                    return TimeZoneInfo.ConvertTime(LantariaEnvironment.Instance.Now, currentTimeZone);
                }

                return LantariaEnvironment.Instance.Now;
            }
        }

        public string TimeZone
        {
            get
            {
                // Empty when no time zone is stored, matching SiteTime falling back to unconverted
                // time.
                if (_storageManager.GeneralInformationAccess.TryGetCurrentTimeZone(out var currentTimeZone))
                {
                    return TimestampDisplayFormatter.GetTimeZoneDisplayName(currentTimeZone);
                }

                return String.Empty;
            }
        }

        /// <summary>
        /// Assigned from the instance start time converted to local time, and null when the core
        /// manager has no instance information; the timer re-raises it every second.
        /// </summary>
        public DateTime? RunningSince
        {
            get => GetValue<DateTime?>();
            set => SetValue(value);
        }

        /// <summary>
        /// Replaced by a new collection on each Activate rather than updated in place.
        /// </summary>
        public ObservableCollection<ActivableFeatureInfo> ServerFeatures
        {
            get => GetValue<ObservableCollection<ActivableFeatureInfo>>();
            set => SetValue(value);
        }

        public ObservableCollection<ActivableFeatureInfo> DeviceDrivers
        {
            get => GetValue<ObservableCollection<ActivableFeatureInfo>>();
            set => SetValue(value);
        }

        public ObservableCollection<IPerformanceValueGetter> PerformanceValueGetters
        {
            get => GetValue<ObservableCollection<IPerformanceValueGetter>>();
            set => SetValue(value);
        }

        public DisplayMode DisplayMode
        {
            get => GetValue<DisplayMode>();
            set => SetValue(value);
        }

        /// <summary>
        /// coreManager must be non-null because the configuration and configuration manager are
        /// taken from it before anything else.
        /// </summary>
        public StatusViewModel(ICoreManager coreManager,
                               IStorageManager storageManager,
                               IPerformanceMonitoringService performanceMonitoringService,
                               IGeneralInformationsManager generalInformationsManager,
                               IEventAggregator eventAggregator)
        {
            _storageManager = storageManager;
            _performanceMonitoringService = performanceMonitoringService;
            _generalInformationsManager = generalInformationsManager;
            _serverConfiguration = coreManager.Configuration;
            _configurationManager = coreManager.GetManager<IConfigurationManager>();
            _coreManager = coreManager;

            // Only wires the handler; the timer does not run until Activate starts it.
            _refreshTimer.Elapsed += OnTimerRefresh;
            
            // On application closing the timer is detached and disposed, independently of
            // Deactivate.
            eventAggregator.GetEvent<ApplicationClosingEvent>().Subscribe(StopRefresh);
            
            UpdateApplicationName();
            
            // This relies on UpdateApplicationName having run just above, because
            // _lantariaUserInterfaceSettings is only assigned there.
            DisplayMode = _lantariaUserInterfaceSettings.Preferences.GetDisplayMode();
             
            // Activate removes each of these before adding it again, so this first subscription is
            // not doubled by a later Activate.
            _coreManager.StateChanged += OnCoreManagerComponentStateChanged;
            _configurationManager.ActiveConfigurationChanged += OnConfigurationManagerActiveConfigurationChanged;
            _generalInformationsManager.CurrentTimeZoneInfoChanged += OnGeneralInformationManagerCurrentTimeZoneInfoChanged;
        }
        
        public override void Activate()
        {
            base.Activate();
            
            // Removing a handler that is not attached does nothing, so remove-then-add leaves
            // exactly one subscription no matter how often Activate runs.
            _coreManager.StateChanged -= OnCoreManagerComponentStateChanged;
            _coreManager.StateChanged += OnCoreManagerComponentStateChanged;
            _configurationManager.ActiveConfigurationChanged -= OnConfigurationManagerActiveConfigurationChanged;
            _configurationManager.ActiveConfigurationChanged += OnConfigurationManagerActiveConfigurationChanged;
            _generalInformationsManager.CurrentTimeZoneInfoChanged -= OnGeneralInformationManagerCurrentTimeZoneInfoChanged;
            _generalInformationsManager.CurrentTimeZoneInfoChanged += OnGeneralInformationManagerCurrentTimeZoneInfoChanged;
            _lantariaUserInterfaceSettings.PreferencesChanged -= OnUserInterfacePreferencesChanged;
            _lantariaUserInterfaceSettings.PreferencesChanged += OnUserInterfacePreferencesChanged;
            
            // Rebuilds ServerFeatures and DeviceDrivers from the current core components on every
            // activation.
            InitializeComponents(_coreManager);
            
            // Handlers are attached before the snapshot, so getters added after this point reach
            // the collection through the dispatcher-invoked handler.
            lock (_performanceValueGettersSyncLock)
            {
                _performanceMonitoringService.PerformanceValueGetterAdded += OnPerformanceMonitoringServicePerformanceValueGetterAdded;
                _performanceMonitoringService.PerformanceValueGetterRemoved += OnPerformanceMonitoringServicePerformanceValueGetterRemoved;

                PerformanceValueGetters = new ObservableCollection<IPerformanceValueGetter>(_performanceMonitoringService.PerformanceValueGetters);
            }
            
            _refreshTimer.Start();
            
            // UpdateServerStatus runs as a monitored task rather than inline, so
            // ServerStatusString is set off the calling path.
            MonitoredTask.ExecuteTask(UpdateServerStatus, $"Updating {nameof(StatusViewModel)} Server Status");
        }

        public override void Deactivate()
        {
            base.Deactivate();
            
            lock (_performanceValueGettersSyncLock)
            {
                _performanceMonitoringService.PerformanceValueGetterAdded -= OnPerformanceMonitoringServicePerformanceValueGetterAdded;
                _performanceMonitoringService.PerformanceValueGetterRemoved -= OnPerformanceMonitoringServicePerformanceValueGetterRemoved;
            }
            
            // Each feature wrapper is deactivated before the collections holding it are cleared.
            ServerFeatures.ForEach(f => f.Deactivate());
            DeviceDrivers.ForEach(d => d.Deactivate());

            // Bound collections are cleared on the UI thread; when Application.Current is null the
            // clear is skipped.
            Application.Current?.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => {
                PerformanceValueGetters.Clear();
                ServerFeatures.Clear();
                DeviceDrivers.Clear();
            }));

            _coreManager.StateChanged -= OnCoreManagerComponentStateChanged;
            
            // Detaches the endpoint handler that InitializeEndpoints attached; the null checks
            // cover a core manager with no instance information.
            var usedEndpoints = _coreManager?.ServerInstanceInformation?.UsedEndPoint;

            if (usedEndpoints != null)
            {
                usedEndpoints.CollectionChanged -= OnEndpointsChanged;
            }
            
            _configurationManager.ActiveConfigurationChanged -= OnConfigurationManagerActiveConfigurationChanged;
            _generalInformationsManager.CurrentTimeZoneInfoChanged -= OnGeneralInformationManagerCurrentTimeZoneInfoChanged;

           _lantariaUserInterfaceSettings.PreferencesChanged -= OnUserInterfacePreferencesChanged;
        }

        /// <summary>
        /// Builds a key such as "ServerClient:Site1" from the entry assembly name and InstanceName;
        /// a null InstanceName gives "ServerClient:". Only a changed key swaps the settings object
        /// and moves the preferences handler onto it.
        /// </summary>
        private void UpdateApplicationName()
        {
            var applicationName = $"{ExecutionContext.Instance.EntryAssemblyName.Name}:{InstanceName}";

            if (_applicationName != applicationName)
            {
                _applicationName = applicationName;

                if (_lantariaUserInterfaceSettings != null)
                {
                    // unsubscribe to old settings, otherwise objects will stay alive due to event subscription
                    _lantariaUserInterfaceSettings.PreferencesChanged -= OnUserInterfacePreferencesChanged;
                }
                _lantariaUserInterfaceSettings = LantariaUserInterfaceSettings.GetInstance(_applicationName);
                _lantariaUserInterfaceSettings.PreferencesChanged += OnUserInterfacePreferencesChanged;
            }
        }

        /// <summary>
        /// Both lists are filtered the same way, by component id and IsUserActivable, and each
        /// match is wrapped in an ActivableFeatureInfo that also receives the core manager.
        /// </summary>
        private void InitializeComponents(ICoreManager coreManager)
        {
            var serverFeatureComponents = coreManager.CoreComponents.Where(c => _serverFeatureComponentIdentifiers.Contains(c.ComponentId) && c.IsUserActivable).ToList();
            var deviceDriverComponents = coreManager.CoreComponents.Where(c => _deviceDriverComponentIdentifiers.Contains(c.ComponentId) && c.IsUserActivable).ToList();
                
            ServerFeatures = new ObservableCollection<ActivableFeatureInfo>(serverFeatureComponents.Select(d => new ActivableFeatureInfo(d, coreManager)));
            DeviceDrivers = new ObservableCollection<ActivableFeatureInfo>(deviceDriverComponents.Select(d => new ActivableFeatureInfo(d, coreManager)));
        }

        /// <summary>
        /// Runs on the timer thread and only raises notifications; the values are re-read by the
        /// bound properties' getters.
        /// </summary>
        private void OnTimerRefresh(object sender, ElapsedEventArgs e)
        {
            RaisePropertyChanged(nameof(RunningSince));
            RaisePropertyChanged(nameof(GapWithReference));
        }

        private void OnCoreManagerComponentStateChanged(ICoreComponent sender, EventArgs args)
        {
            // State changes of other components are ignored; only the core manager's own
            // transitions refresh the status fields.
            if (ReferenceEquals(sender, _coreManager))
            {
                RunningSince = _coreManager?.ServerInstanceInformation?.StartTime.ToLocalTime();
                RaisePropertyChanged(nameof(Hostname));
                RaisePropertyChanged(nameof(DatabaseFile));
                RaisePropertyChanged(nameof(DatabaseFilePath));
                RaisePropertyChanged(nameof(Version));
                // Endpoints are reloaded before EndPoints is announced so the notification
                // reflects the new list.
                InitializeEndpoints();
                RaisePropertyChanged(nameof(EndPoints));
                RaisePropertyChanged(nameof(ServerStatus));
                RaisePropertyChanged(nameof(SiteTime));
                RaisePropertyChanged(nameof(TimeZone));
                RaisePropertyChanged(nameof(GapWithReference));
                UpdateServerStatus();
                ActiveConfigurationText = GetActiveConfigurationText();
            }
        }

        /// <summary>
        /// The source list is copied with ToList before dispatching, so the UI-thread lambda works
        /// on a fixed snapshot.
        /// </summary>
        private void InitializeEndpoints()
        {
            if (_coreManager?.ServerInstanceInformation?.UsedEndPoint != null)
            {
                _coreManager.ServerInstanceInformation.UsedEndPoint.CollectionChanged += OnEndpointsChanged;
                
                var currentEndpoints = _coreManager.ServerInstanceInformation.UsedEndPoint.ToList();

                Application.Current?.Dispatcher.Invoke(() => {
                    EndPoints.Clear();
                    currentEndpoints.ForEach(e => EndPoints.Add(e));
                });
            }
        }

        /// <summary>
        /// Old items are removed before new ones are added, so a replace leaves only the new
        /// endpoint. IPEndPoint equality compares address and port, so a new endpoint equal to one
        /// already listed is not added again.
        /// </summary>
        private void OnEndpointsChanged(object sender, NotifyCollectionChangedEventArgs eventArgs)
        {
            Application.Current?.Dispatcher.Invoke(() => {
                if (eventArgs.OldItems != null)
                { 
                    foreach(IPEndPoint endPoint in eventArgs.OldItems)
                    {
                        EndPoints.Remove(endPoint);
                    } 
                }

                if (eventArgs.NewItems != null)
                { 
                    // handle multiple copies of same instance - remove duplicates 
                    var toBeAdded = eventArgs.NewItems.OfType<IPEndPoint>().Where(newEndpoint => !EndPoints.Contains(newEndpoint)).ToList();
                    
                    foreach (var endpoint in toBeAdded)
                    {
                        EndPoints.Add(endpoint);
                    }
                }
            });
        }

        /// <summary>
        /// Produces the state's name, with the no-active-configuration message appended in
        /// parentheses when there is no active configuration or its status is not Active.
        /// </summary>
        private void UpdateServerStatus()
        {
            var value = ServerStatus.ToString();

            if (_configurationManager.ActiveConfiguration == null || _configurationManager.ActiveConfiguration.Status != ConfigurationStatus.Active)
            {
                value += $" ({Resources.NoActiveConfigurationMessage})";
            }

            ServerStatusString = value;
        }

        /// <summary>
        /// A time zone change alters the converted SiteTime and the TimeZone display name, so both
        /// are re-announced together with GapWithReference.
        /// </summary>
        private void OnGeneralInformationManagerCurrentTimeZoneInfoChanged(object sender, EventArgs<TimeZoneInfo> e)
        {
            RaisePropertyChanged(nameof(SiteTime));
            RaisePropertyChanged(nameof(TimeZone));
            RaisePropertyChanged(nameof(GapWithReference));
        }

        private void OnConfigurationManagerActiveConfigurationChanged(object sender, ConfigurationChangedArgs e)
        {
            ActiveConfigurationText = GetActiveConfigurationText();
            RaisePropertyChanged(nameof(ActiveConfigurationText));
            RaisePropertyChanged(nameof(ActiveConfigurationTooltipEnabled));
            UpdateServerStatus();
        }

        /// <summary>
        /// Invoke blocks the raising thread until the UI thread has added the getter, keeping
        /// additions in event order.
        /// </summary>
        private void OnPerformanceMonitoringServicePerformanceValueGetterAdded(IPerformanceMonitoringService sender, EventArgs<IPerformanceValueGetter> args)
        {
            Application.Current?.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => PerformanceValueGetters.Add(args.Data)));
        }

        /// <summary>
        /// Removal uses the collection's equality, so a getter that is not present is simply left
        /// out.
        /// </summary>
        private void OnPerformanceMonitoringServicePerformanceValueGetterRemoved(IPerformanceMonitoringService sender, EventArgs<IPerformanceValueGetter> args)
        {
            Application.Current?.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => PerformanceValueGetters.Remove(args.Data)));
        }

        /// <summary>
        /// Updates the display mode first, then re-checks the application name so a changed
        /// instance name switches to matching settings.
        /// </summary>
        private void OnUserInterfacePreferencesChanged(object sender, UserInterfacePreferences userInterfacePreferences)
        {
            DisplayMode = userInterfacePreferences.GetDisplayMode();
            UpdateApplicationName();    // application name might have changed
        }

        private void StopRefresh()
        {
            _refreshTimer.Elapsed -= OnTimerRefresh;
            _refreshTimer.Dispose();
        }

        /// <summary>
        /// Besides returning text, sets ActiveConfigurationTooltipEnabled. Revision 3 gives "Config
        /// V3 (Active from &lt;activation date in local time&gt;)"; with no active configuration
        /// the resource message is returned and the tooltip is disabled.
        /// </summary>
        private string GetActiveConfigurationText()
        {
            var activeConfiguration = _configurationManager?.ActiveConfiguration;

            if (activeConfiguration != null)
            {
                ActiveConfigurationTooltipEnabled = true;
                return $"Config V{activeConfiguration.Revision} (Active from {activeConfiguration.ActivationDate.ToLocalTime()})";
            }
            ActiveConfigurationTooltipEnabled = false;
            return Resources.NoActiveConfigurationMessage;
        }
    }
}

/*
 * Coordinates the server's lifecycle. It gathers the injected managers, drivers, post-processings,
 * gateways and data servers into one dependency-sorted list, and initializes, starts, stops,
 * uninitializes and disposes them as a group. Starting also applies the configured storage flush
 * timings, then creates and publishes the communication server and saves its port to the data
 * repository; stopping undoes that before stopping the components. Per-component started flags in
 * the global configuration, written by SetCoreComponentState, decide which stopped components get
 * started. Active or gateway configuration changes stop and uninitialize the components before the
 * change, then initialize and restart them after it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Processes;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common;
using ch.AlraBex.Lantaria.Server.Communication.Server;
using ch.AlraBex.Utils.Patterns;
using Prism.Ioc;

namespace ch.AlraBex.Lantaria.Server.Core
{
	/// <summary>
	/// Itself a core component with its own lifecycle, but it is not part of the CoreComponents
	/// list it drives.
	/// </summary>
	public class CoreManager : CoreComponent, ICoreManager
	{
		private const string PERFORMANCE_COUNTER_CATEGORY_PROCESS = "Process";
		private static readonly Logger _logger = LoggerProvider.GetLogger("Server");


		/// <summary>
		/// Null until OnStart creates the server and again after OnStop disposes it.
		/// </summary>
		private IServer _server;
		private readonly IServerConfigurationManager _serverConfigurationManager;
		private readonly IConfigurationManager _configurationManager;
		private readonly IGeneralInformationsManager _generalInformationsManager;
		private readonly IDataManager _dataManager;
		private readonly IAnalysisParametersManager _analysisParametersManager;
		private readonly IDataLoggingManager _dataLoggingManager;
		private readonly IStorageManager _storageManager;
		private readonly IAccessRightsManager _accessRightsManager;
		private readonly IPerformanceMonitoringService _performanceMonitoringService;
		private readonly IServerDriver[] _serverDrivers;
		private readonly IServerPostProcessing[] _serverPostProcessings;
		private readonly ISynchronousPostProcessing[] _synchronousPostProcessings;
		private readonly IServerGateway[] _serverGateways;
		private readonly IHistoricalDataManager _historicalDataManager;
		private readonly ILiveDataManager _liveDataManager;
		private readonly IEventsManager _eventsManager;
		private readonly ILiveEventsManager _liveEventsManager;
		private readonly ILiveStatesManager _liveStatesManager;
		private readonly ITimeManager _timeManager;
		/// <summary>
		/// Filled on the first read of CoreComponents and cached. DisposeCoreComponents reads this
		/// field directly, so nothing is disposed if the list was never built.
		/// </summary>
		private IEnumerable<ICoreComponent> _coreComponents;

		/// <summary>
		/// Both getters stay null when the process instance name can't be found, which is why
		/// OnDispose checks them before use.
		/// </summary>
		private PerformanceCounterValueGetter _processMemoryUsageFullPerformanceCounterValueGetter;
		private PerformanceCounterValueGetter _cpuUsagePerformanceCounterValueGetter;
		private readonly IDataManagementManager _dataManagementManager;
		private readonly IContainerExtension _container;
		private readonly IServerDataServer[] _dataServers;

		public IEnumerable<ICoreComponent> CoreComponents
		{
			get
			{
				// The list is built once; later reads return the same sorted array, so arrays
				// injected later are not picked up.
				if (_coreComponents == null)
				{
					var coreComponents = new List<ICoreComponent>
					{
						_accessRightsManager,
						_storageManager,
						_configurationManager,
						_serverConfigurationManager,
						_generalInformationsManager,
						_analysisParametersManager,
						_dataLoggingManager,
						_dataManager,
						_historicalDataManager,
						_liveDataManager,
						_eventsManager,
						_liveEventsManager,
						_liveStatesManager,
						_timeManager,
						_dataManagementManager
					};

					if (_serverDrivers != null)
					{
						coreComponents.AddRange(_serverDrivers);
					}
					
					if (_serverPostProcessings != null)
					{
						coreComponents.AddRange(_serverPostProcessings);
					}

					if (_synchronousPostProcessings != null)
					{
						coreComponents.AddRange(_synchronousPostProcessings);
					}
					
					if (_serverGateways != null)
					{
						coreComponents.AddRange(_serverGateways);
					}

					if (_dataServers != null)
					{
						coreComponents.AddRange(_dataServers);
					}
					
					// A component's dependencies are the listed components whose ComponentId
					// appears in its ComponentsDependencies; identifiers with no match in the list
					// are ignored. Initialize and stop walk this order forward; start,
					// uninitialize and dispose walk it backward.
					_coreComponents = TopologicalSort.Sort<ICoreComponent>(coreComponents, component => coreComponents.Where(c => component.ComponentsDependencies.Contains(c.ComponentId))).ToArray();
				}

				return _coreComponents;
			}
		}

		public IServerConfiguration Configuration => _serverConfigurationManager.ServerConfiguration;

		public IEditableServerConfiguration EditableConfiguration => _serverConfigurationManager.EditableServerConfiguration;
		public IServerInstanceInformation ServerInstanceInformation { get; private set; }

		public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[]
		{
			ComponentIdentifierProvider.AccessRightsManager,
			ComponentIdentifierProvider.AnalysisParametersManager,
			ComponentIdentifierProvider.ConfigurationManager,
			ComponentIdentifierProvider.DataLoggingManager,
			ComponentIdentifierProvider.DataManager,
			ComponentIdentifierProvider.Driver,
			ComponentIdentifierProvider.Gateway,
			ComponentIdentifierProvider.GeneralInformationManager,
			ComponentIdentifierProvider.HistoricalDataManager,
			ComponentIdentifierProvider.LiveDataManager,
			ComponentIdentifierProvider.EventManager,
			ComponentIdentifierProvider.PostProcessing,
			ComponentIdentifierProvider.ServerConfigurationManager,
			ComponentIdentifierProvider.StorageManager,
			ComponentIdentifierProvider.TimeManager,
		};

		/// <summary>
		/// Raised by Restart with the configured instance name before anything is stopped.
		/// </summary>
		public event EventHandler<EventArgs<string>> Restarting;

		public override ComponentIdentifier ComponentId => ComponentIdentifierProvider.CoreManager;

		public CoreManager(IServerConfigurationManager serverConfigurationManager, IConfigurationManager configurationManager, IGeneralInformationsManager generalInformationsManager, IDataManager dataManager, IAnalysisParametersManager analysisParametersManager, IDataLoggingManager dataLoggingManager, IStorageManager storageManager, IAccessRightsManager accessRightsManager, IPerformanceMonitoringService performanceMonitoringService, IServerDriver[] serverDrivers, IServerPostProcessing[] serverPostProcessings, ISynchronousPostProcessing[] synchronousPostProcessings, IServerGateway[] serverGateways, IHistoricalDataManager historicalDataManager, ILiveDataManager liveDataManager, IEventsManager eventsManager, ILiveEventsManager liveEventsManager, ILiveStatesManager liveStatesManager, ITimeManager timeManager, IDataManagementManager dataManagementManager, IContainerExtension container, IServerDataServer[] dataServers)
		{
			_generalInformationsManager = generalInformationsManager;
			_dataManager = dataManager;
			_analysisParametersManager = analysisParametersManager;
			_dataLoggingManager = dataLoggingManager;
			_storageManager = storageManager;
			_accessRightsManager = accessRightsManager;
			_performanceMonitoringService = performanceMonitoringService;
			_historicalDataManager = historicalDataManager;
			_liveDataManager = liveDataManager;
			_eventsManager = eventsManager;
			_liveEventsManager = liveEventsManager;
			_liveStatesManager = liveStatesManager;
			_serverDrivers = serverDrivers;
			_serverPostProcessings = serverPostProcessings;
			_synchronousPostProcessings = synchronousPostProcessings;
			_serverGateways = serverGateways;
			_serverConfigurationManager = serverConfigurationManager;
			_timeManager = timeManager;
			_dataManagementManager = dataManagementManager;
			_container = container;
			_dataServers = dataServers;
			_configurationManager = configurationManager;
			// These six subscriptions are removed again in OnDispose.
			_configurationManager.ActiveConfigurationChanging += OnConfigurationManagerActiveConfigurationChanging;
			_configurationManager.ActiveConfigurationChanged += OnConfigurationManagerActiveConfigurationChanged;
			_configurationManager.GatewayActiveConfigurationChanging += OnConfigurationManagerGatewayActiveConfigurationChanging;
			_configurationManager.GatewayActiveConfigurationChanged += OnConfigurationManagerGatewayActiveConfigurationChanged;
			_configurationManager.GatewayConfigurationAddingOrRemoving += OnConfigurationManagerGatewayConfigurationAddingOrRemoving;
			_configurationManager.GatewayConfigurationAddedOrRemoved += OnConfigurationManagerGatewayConfigurationAddedOrRemoved;
			// The counters are registered at construction, not in OnStart, and are released only
			// in OnDispose, so Start and Stop don't affect them.
			CreateAndRegisterMemoryUsagePerformanceCounterValueGetter();
			CreateAndRegisterCpuUsagePerformanceCounterValueGetter();
		}

		public T GetManager<T>() where T : IManager
		{
			// Single throws when the sorted list holds no component of type T or more than one.
			// Reading CoreComponents builds the list first if needed.
			return CoreComponents.OfType<T>().Single();
		}

		public bool SetCoreComponentState(ICoreComponent coreComponent, bool started)
		{
			// The flag is stored before acting. StartCoreComponents honors it later, so a
			// component set to false stays stopped through restarts and configuration switches.
			_serverConfigurationManager.ServerConfiguration.GlobalConfiguration.SetComponentStarted(coreComponent.ComponentId.Identifier, started);

			if (!started)
			{
				coreComponent.Stop();
				// Stopping is always reported as success; only the start path can return false.
				return true;
			}

			return coreComponent.Start();
		}

		public void Restart(bool reinitialize, Action actionBetweenStopAndStart)
		{
			try
			{
				// A throwing handler is logged and does not prevent the restart.
				Restarting?.Invoke(this, new EventArgs<string>(_serverConfigurationManager.ServerConfiguration.GlobalConfiguration.InstanceName));
			}
			catch (Exception e)
			{
				_logger.Error(e, "Exception while restarting the server");
			}

			Stop();

			// With reinitialize the action runs while this component is uninitialized; otherwise
			// it runs while it is only stopped. The action is invoked directly, so it must not be
			// null.
			if (reinitialize)
			{
				Uninitialize();
				actionBetweenStopAndStart();
				Initialize();
			}
			else
			{
				actionBetweenStopAndStart();
			}

			Start();
		}

		protected override void OnInitialize()
		{
			// The priorities are applied to the current process on every initialization, so a
			// restart with reinitialize picks up edited values.
			var serverConfiguration = _serverConfigurationManager.EditableServerConfiguration;
			var process = Process.GetCurrentProcess();
			process.SetMemoryPriority(serverConfiguration.ProcessMemoryPriority);
			process.SetIoPriority(serverConfiguration.ProcessIoPriority);
			process.PriorityClass = serverConfiguration.ProcessCpuPriority;

			_logger.Information($"Set server priority classes to: cpu: '{serverConfiguration.ProcessCpuPriority}', memory: '{serverConfiguration.ProcessMemoryPriority}', io: '{serverConfiguration.ProcessIoPriority}");

			// Component initialization comes after the priorities are set.
			InitializeCoreComponents();
		}

		protected override void OnUninitialize()
		{
			UninitializeCoreComponents();
		}

		protected override bool OnStart()
		{
			try
			{
				// The flush timings are copied before the components start, so the storage manager
				// runs with the current configured values.
				_storageManager.TimeToWaitBetweenFileFlush = _serverConfigurationManager.EditableServerConfiguration.TimeToWaitInMillisecondBetweenFileFlush;
				_storageManager.TimeToWaitBetweenFileFlushCycle = _serverConfigurationManager.EditableServerConfiguration.TimeToWaitInMillisecondBetweenFileFlushCycle;
				StartCoreComponents();

				// The communication server is created only after the components have started. It
				// receives this instance, the container and the access rights manager.
				_server = new Communication.Server.Server(_container, this, _accessRightsManager, _serverConfigurationManager.EditableServerConfiguration);
				ServerInstanceInformation = new ServerInstanceInformation(LantariaEnvironment.Instance.Now, _server);
				_server.Publish();

				// Saves the port the server actually uses in the data repository; OnStop deletes
				// this record again.
				new RunningServerConfiguration(_server.UsedPort).Save(_storageManager.DataRepository);
			}
			catch (Exception e)
			{
				// Any failure, from a component, the server or saving the port, is logged and
				// reported as false instead of thrown. Components that already started are not
				// stopped here.
				_logger.Error(e, "Exception while starting");
				return false;
			}

			return true;
		}

		protected override void OnStop()
		{
			// Null if OnStart never created the server; then only the instance information and the
			// components are handled.
			if (_server != null)
			{
				// The saved port record is removed before the server is unpublished and disposed.
				// The server goes down before the components are stopped.
				RunningServerConfiguration.Delete(_storageManager.DataRepository);
				_server.Unpublish();
				_server.Dispose();
				_server = null;
			}

			ServerInstanceInformation = null;

			StopCoreComponents();
			
			_logger.Information("END STOP");
		}

		protected override void OnDispose()
		{
			_logger.Information("Disposing CoreManagers");

			if (_processMemoryUsageFullPerformanceCounterValueGetter != null)
			{
				// The null-conditional covers a missing monitoring service; the getter is still
				// disposed.
				_performanceMonitoringService?.UnregisterPerformanceValueGetter(_processMemoryUsageFullPerformanceCounterValueGetter);
				_processMemoryUsageFullPerformanceCounterValueGetter.Dispose();
			}

			if (_cpuUsagePerformanceCounterValueGetter != null)
			{
				_performanceMonitoringService?.UnregisterPerformanceValueGetter(_cpuUsagePerformanceCounterValueGetter);
				_cpuUsagePerformanceCounterValueGetter.Dispose();
			}

			// Detaching first means configuration changes no longer drive the components once
			// their disposal begins.
			_configurationManager.ActiveConfigurationChanging -= OnConfigurationManagerActiveConfigurationChanging;
			_configurationManager.ActiveConfigurationChanged -= OnConfigurationManagerActiveConfigurationChanged;
			_configurationManager.GatewayActiveConfigurationChanging -= OnConfigurationManagerGatewayActiveConfigurationChanging;
			_configurationManager.GatewayActiveConfigurationChanged -= OnConfigurationManagerGatewayActiveConfigurationChanged;
			_configurationManager.GatewayConfigurationAddingOrRemoving -= OnConfigurationManagerGatewayConfigurationAddingOrRemoving;
			_configurationManager.GatewayConfigurationAddedOrRemoved -= OnConfigurationManagerGatewayConfigurationAddedOrRemoved;

			DisposeCoreComponents();

			base.OnDispose();
		}

		private void InitializeCoreComponents()
		{
			// Initialize is called on every component in sorted order, whatever its current state.
			CoreComponents.ForEach(component =>
			{
				_logger.Debug("Initializing '{0}'", component.ComponentId.Name);
				component.Initialize();
				_logger.Debug("Initialize '{0}'", component.ComponentId.Name);
			});
		}

		private void UninitializeCoreComponents()
		{
			// ToArray takes a snapshot before any state changes. Only Stopped components are
			// uninitialized, so started ones must be stopped first.
			CoreComponents.Where(c => c.State == ComponentState.Stopped).Reverse().ToArray().ForEach(c =>
			{
				c.Uninitialize();
			});
		}

		private void StartCoreComponents()
		{
			var globalConfig = _serverConfigurationManager.ServerConfiguration.GlobalConfiguration;
			// Only stopped components are considered, in reverse sorted order. A component with no
			// entry in ComponentsStarted counts as started. One whose entry is false, for example
			// after SetCoreComponentState(component, false), is skipped.
			foreach (var component in CoreComponents.Where(c => c.State == ComponentState.Stopped).Reverse())
			{
				if (!globalConfig.ComponentsStarted.TryGetValue(component.ComponentId.Identifier, out var started) || started)
				{
					StartComponent(component);
				}
			}
		}

		private void StopCoreComponents()
		{
			// Only running components are stopped, in forward sorted order. ToArray fixes that set
			// before any Stop call changes a state.
			CoreComponents.Where(c => c.State == ComponentState.Running).ToArray().ForEach(c =>
			{
				c.Stop();
			});
		}

		private void DisposeCoreComponents()
		{
			// Only components already back in NotInitialized are disposed, in reverse sorted
			// order.
			_coreComponents?.Where(c => c.State == ComponentState.NotInitialized).Reverse().ToArray().ForEach(c =>
			{
				c.Dispose();
			});
		}

		private static void StartComponent(ICoreComponent component)
		{
			_logger.Debug("Starting '{0}'", component.ComponentId.Name);

			try
			{
				// The boolean result of Start is not checked here.
				component.Start();
				_logger.Debug("Started '{0}'", component.ComponentId.Name);
			}
			catch (LicenseException)
			{

			}
		}

		private void CreateAndRegisterMemoryUsagePerformanceCounterValueGetter()
		{
			var processPerformanceCounterCategory = new PerformanceCounterCategory("Process");
			// Without a process instance name no counter is created, and the getter field stays
			// null.
			if (!LantariaSystemPerformanceCounter.TryGetInstanceName(processPerformanceCounterCategory, out var instanceName))
				return;

			// The private working set is read in bytes and divided by 2^20 to give mebibytes. For
			// example, 52428800 bytes becomes 50.
			var lantariaSystemPerformanceCounter = new LantariaSystemPerformanceCounter(
				new PerformanceCounter("Process", "Working Set - Private", instanceName),
				processPerformanceCounterCategory,
				PerformanceMonitoringConstants.CategoryGroupSystemPerformance,
				"Process",
				PerformanceMonitoringConstants.Bytes,
				0d,
				null,
				(float privateBytes) => (float)(privateBytes / Math.Pow(2, 20)));

			_processMemoryUsageFullPerformanceCounterValueGetter = new PerformanceCounterValueGetter(lantariaSystemPerformanceCounter);
			_performanceMonitoringService.RegisterPerformanceValueGetter(_processMemoryUsageFullPerformanceCounterValueGetter);
		}

		private void CreateAndRegisterCpuUsagePerformanceCounterValueGetter()
		{
			var processPerformanceCounterCategory = new PerformanceCounterCategory(PERFORMANCE_COUNTER_CATEGORY_PROCESS);
			if (!LantariaSystemPerformanceCounter.TryGetInstanceName(processPerformanceCounterCategory, out var instanceName))
				return;

			// The Windows process counter "% Processor Time" is summed over all logical
			// processors. Dividing by ProcessorCount maps it into the declared 0 to 100 range; for
			// example, 400 on 8 processors gives 50.
			var lantariaSystemPerformanceCounter = new LantariaSystemPerformanceCounter(
				new PerformanceCounter(PERFORMANCE_COUNTER_CATEGORY_PROCESS, "% Processor Time", instanceName),
				processPerformanceCounterCategory,
				PerformanceMonitoringConstants.CategoryGroupSystemPerformance,
				PERFORMANCE_COUNTER_CATEGORY_PROCESS,
				PerformanceMonitoringConstants.Percent,
				0d,
				100d,
				(float usage) => (usage / Environment.ProcessorCount));

			_cpuUsagePerformanceCounterValueGetter = new PerformanceCounterValueGetter(lantariaSystemPerformanceCounter);
			_performanceMonitoringService.RegisterPerformanceValueGetter(_cpuUsagePerformanceCounterValueGetter);
		}

		/// <summary>
		/// Before the active configuration switches, running components are stopped and then
		/// uninitialized. Only components that reached Stopped are uninitialized. The communication
		/// server and the instance information are left untouched.
		/// </summary>
		private void OnConfigurationManagerActiveConfigurationChanging(object sender, ConfigurationChangedArgs eventArgs)
		{
			StopCoreComponents();
			UninitializeCoreComponents();
		}

		/// <summary>
		/// After the switch every component is initialized again, and stopped ones are restarted
		/// according to their started flags.
		/// </summary>
		private void OnConfigurationManagerActiveConfigurationChanged(object sender, ConfigurationChangedArgs eventArgs)
		{
			InitializeCoreComponents();
			StartCoreComponents();
		}

		/// <summary>
		/// Gateway configuration switches use the same stop-then-uninitialize step as the active
		/// configuration.
		/// </summary>
		private void OnConfigurationManagerGatewayActiveConfigurationChanging(object sender, ConfigurationChangedArgs eventArgs)
		{
			StopCoreComponents();
			UninitializeCoreComponents();
		}

		/// <summary>
		/// Same initialize-then-start step as after an active configuration switch.
		/// </summary>
		private void OnConfigurationManagerGatewayActiveConfigurationChanged(object sender, ConfigurationChangedArgs eventArgs)
		{
			InitializeCoreComponents();
			StartCoreComponents();
		}

		private void OnConfigurationManagerGatewayConfigurationAddingOrRemoving(object sender, GatewayConfigurationAddedOrRemovedEventArgs gatewayConfigurationAddedOrRemovedEventArgs)
		{
			// Adding or removing a gateway configuration tears the components down the same way,
			// before the change.
			StopCoreComponents();
			UninitializeCoreComponents();
		}

		private void OnConfigurationManagerGatewayConfigurationAddedOrRemoved(object sender, GatewayConfigurationAddedOrRemovedEventArgs gatewayConfigurationAddedOrRemovedEventArgs)
		{
			// After the gateway configuration is added or removed, the components are initialized
			// and started again.
			InitializeCoreComponents();
			StartCoreComponents();
		}
	}
}

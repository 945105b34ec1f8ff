using System;
using System.Diagnostics;
using System.IO;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.Server.Client.Core;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Common.Utils;
using ch.AlraBex.Lantaria.Server.Core;
using ch.AlraBex.Lantaria.Server.Core.AccessRights;
using ch.AlraBex.Lantaria.Server.Core.Configuration;
using ch.AlraBex.Lantaria.Server.Core.Data;
using ch.AlraBex.Lantaria.Server.Core.Data.DataDiagnostic;
using ch.AlraBex.Lantaria.Server.Core.DataLogging;
using ch.AlraBex.Lantaria.Server.Core.DataManagement;
using ch.AlraBex.Lantaria.Server.Core.Gateways;
using ch.AlraBex.Lantaria.Server.Core.HistoricalData;
using ch.AlraBex.Lantaria.Server.Core.LiveData;
using ch.AlraBex.Lantaria.Server.Core.Storage;
using ch.AlraBex.Lantaria.Server.DataServers.OpcUa;
using ch.AlraBex.Lantaria.Server.Driver.Dms;
using ch.AlraBex.Lantaria.Server.Driver.Modbus;
using ch.AlraBex.Lantaria.Server.Driver.Opc;
using ch.AlraBex.Lantaria.Server.Driver.Vm600;
using ch.AlraBex.Lantaria.Server.Driver.Xmc;
using ch.AlraBex.Lantaria.Server.Gateway.Csv;
using ch.AlraBex.Lantaria.Server.Gateway.Hda;
using ch.AlraBex.Lantaria.Server.PostProcessing.BasicMath;
using ch.AlraBex.Lantaria.Server.PostProcessing.Cm;
using ch.AlraBex.Lantaria.Server.PostProcessing.Hydro;
using ch.AlraBex.Lantaria.Settings;
using Lantaria.Server.Core.GeneralInformations;
using Lantaria.Server.WindowsService.Abstractions;
using Prism.Ioc;

namespace Lantaria.Server.BootStrapper
{
    public class Boot : IServerBootstrapper, IServerBootstrapperOptions
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Boot));

        private readonly IContainerExtension _container;

        public static Boot Default { get; } = new Boot(new DefaultContainerExtension());

        public Boot(IContainerExtension container)
        {
            _container = container;
        }

        public string UnityConfigurationFileName => null;

        public bool InitializeAssemblies => true;

        public ICoreManager CoreManager { get; private set; }

        public void DoBoot(IEnvironment environment)
        {
            try
            {
                if (!ServerCommandLineParser.TryParseCommandLine() || ServerCommandLineParser.ConfigurationFile == null)
                {
                    throw new ArgumentException(ServerCommandLineParser.GetUsage());
                }
                Start(ServerCommandLineParser.ConfigurationFile);
                environment.EventLog.WriteEntry(environment.Name + " started the server " + CoreManager.Configuration.GlobalConfiguration.InstanceName + ".", EventLogEntryType.Information);
            }
            catch (Exception e)
            {
                _logger.Error(e, "The server failed to start.");
                environment.EventLog.WriteEntry(environment.Name + " failed to start the server: " + e.Message, EventLogEntryType.Error);
                environment.ExitCode = 1;
                environment.Stop();
                throw;
            }
        }

        public void Start(string hdfFileName)
        {
            LantariaPhysicalQuantityPreferencesSettings.Instance.ApplySettings();
            Initialize(hdfFileName);
            CoreManager = _container.Resolve<ICoreManager>();
            CoreManager.Initialize();
            if (!CoreManager.Start())
            {
                throw new InvalidOperationException("The core manager could not be started.");
            }
        }

        public void DoShutdown(IEnvironment environment)
        {
            if (CoreManager?.State == ComponentState.Running)
            {
                CoreManager.Stop();
            }
            if (CoreManager?.State == ComponentState.Stopped)
            {
                CoreManager.Uninitialize();
            }
            if (CoreManager?.State == ComponentState.NotInitialized)
            {
                CoreManager.Dispose();
            }
            environment.EventLog.WriteEntry(environment.Name + " stopped the server.", EventLogEntryType.Information);
        }

        public void Initialize(string hdfFileName)
        {
            if (InitializeAssemblies)
            {
                AssemblyInitialization.Enable();
            }
            foreach (var dataRepositoryComponentLoader in ComponentLoader.LoadComponents<IDataRepositoryComponentLoader>(LantariaEnvironment.DLL_FILTER_DATA_REPOSITORIES, SearchOption.TopDirectoryOnly))
            {
                dataRepositoryComponentLoader.Initialize();
            }
            _container.RegisterSingleton<IPerformanceMonitoringService, PerformanceMonitoringService>();
            _container.RegisterSingleton<IStorageManager, StorageManager>();
            _container.Resolve<IStorageManager>().Initialize(hdfFileName);
            _container.RegisterSingleton<IServerConfigurationManager, ServerConfigurationManager>();
            _container.RegisterSingleton<IGeneralInformationsManager, GeneralInformationsManager>();
            _container.RegisterSingleton<IConfigurationManager, ConfigurationManager>();
            _container.RegisterSingleton<IAccessRightsManager, AccessRightsManager>();
            _container.RegisterSingleton<IAnalysisParametersManager, AnalysisParametersManager>();
            _container.RegisterSingleton<IAlarmEvaluatorFactoryService, AlarmEvaluatorFactoryService>();
            _container.RegisterSingleton<IGatewayConfigurationIdentifierMappingService, GatewayConfigurationIdentifierMappingService>();
            _container.RegisterSingleton<ILantariaDataManagementService, LantariaDataManagementService>();
            _container.RegisterInstance<IServerDriver[]>(new IServerDriver[]
            {
                _container.Resolve<DmsServerDriver>(),
                _container.Resolve<ModbusServerDriver>(),
                _container.Resolve<OpcServerDriver>(),
                _container.Resolve<Vm600Driver>(),
                _container.Resolve<XmcServerDriver>()
            });
            _container.RegisterInstance<IServerPostProcessing[]>(new IServerPostProcessing[]
            {
                _container.Resolve<DataDiagnosticServerPostProcessing>(),
                _container.Resolve<BasicMathServerPostProcessing>(),
                _container.Resolve<CmServerPostProcessing>(),
                Resolve<IServerPostProcessing>("ch.AlraBex.Lantaria.Server.PostProcessing.DurationCounters.DurationCountersServerPostProcessing, ch.AlraBex.Lantaria.Server.PostProcessing.DurationCounters"),
                _container.Resolve<HydroServerPostProcessing>(),
                Resolve<IServerPostProcessing>("ch.AlraBex.Lantaria.Server.Core.Data.MachineAlarmStates.MachineAlarmStatesServerPostProcessing, ch.AlraBex.Lantaria.Server.Core.Data")
            });
            _container.RegisterInstance<ISynchronousPostProcessing[]>(new[]
            {
                Resolve<ISynchronousPostProcessing>("ch.AlraBex.Lantaria.Server.Core.Data.DependantEntities.DependantEntitiesSynchronousPostProcessing, ch.AlraBex.Lantaria.Server.Core.Data"),
                Resolve<ISynchronousPostProcessing>("ch.AlraBex.Lantaria.Server.Core.Data.MachineStates.MachineStatesSynchronousPostProcessing, ch.AlraBex.Lantaria.Server.Core.Data"),
                Resolve<ISynchronousPostProcessing>("ch.AlraBex.Lantaria.Server.Core.Data.MachineTransientStates.TransientMachineStateSynchronousPostProcessing, ch.AlraBex.Lantaria.Server.Core.Data")
            });
            _container.RegisterInstance<IServerGateway[]>(new IServerGateway[]
            {
                _container.Resolve<CsvServerGateway>(),
                _container.Resolve<HdaServerGateway>()
            });
            _container.RegisterSingleton(typeof(IDataManager), Type.GetType("ch.AlraBex.Lantaria.Server.Core.Data.DataManager, ch.AlraBex.Lantaria.Server.Core.Data", true));
            _container.RegisterSingleton<IEventsManager, EventsManager>();
            _container.RegisterSingleton<IDataLoggingManager, DataLoggingManager>();
            _container.RegisterSingleton<IHistoricalDataManager, HistoricalDataManager>();
            _container.RegisterSingleton<ILiveDataManager, LiveDataManager>();
            _container.RegisterSingleton<ILiveEventsManager, LiveEventsManager>();
            _container.RegisterSingleton<ILiveStatesManager, LiveStatesManager>();
            _container.RegisterSingleton<ITimeManager, TimeManager>();
            _container.RegisterSingleton<IDataManagementManager, DataManagementManager>();
            _container.RegisterInstance<IServerDataServer[]>(new IServerDataServer[]
            {
                _container.Resolve<OpcUaServerDataServer>()
            });
            _container.RegisterSingleton<ICoreManager, CoreManager>();
            _container.RegisterSingleton<ICoreComponentsWatcher, CoreComponentsWatcher>();
        }

        private T Resolve<T>(string typeName)
        {
            return (T)_container.Resolve(Type.GetType(typeName, true));
        }
    }
}

/*
 * Manages Modbus server instances that run as operating-system services, each named with a fixed
 * prefix plus its instance name and launched from one executable in the Bin folder with its own
 * system configuration file. A lazily filled, locked list caches the server descriptions read from
 * the installed services; create and delete keep that cache in step and push Added or Removed
 * notifications to subscribers. A service-status watch set up in the constructor triggers a rescan
 * of every cached server's state, and changed states are pushed as Changed notifications.
 * Configuration content arrives as raw bytes, is deserialized into a server model, and is written
 * into the server's database after any needed schema update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceProcess;

using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Common.Windows.ServiceTools;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.HostService.Properties;
using ch.AlraBex.Lantaria.HostService.Services.Main;
using ch.AlraBex.Lantaria.HostService.Services.ServerManagement;
using ch.AlraBex.Lantaria.ModbusServer;
using ch.AlraBex.Lantaria.ModbusServer.DataAccess;
using ch.AlraBex.Lantaria.ModbusServer.Utils;

using ProtoBuf.Grpc;

using ServiceManager = ch.AlraBex.Lantaria.Common.Windows.ServiceTools.ServiceManager;

namespace ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement
{
    public class ModbusServerManagementService : Communication.Service, IModbusServerManagementService
    {
        /// <summary>
        /// Full path of the executable every Modbus server service is installed with, built once in
        /// the static constructor.
        /// </summary>
        private static readonly string _lantariaServerServicePath;
        private const string MODBUS_SERVICE_EXE = "LorroVo.exe";
        private const string MODBUS_SERVICE_NAME_PREFIX = "CymeDor Modbus Server - ";

        private static readonly Logger _logger;
        /// <summary>
        /// Cache of known server descriptions, also used as the lock object; empty means "not yet
        /// read", so an empty result triggers a fresh enumeration on the next read.
        /// </summary>
        private readonly List<ModbusServerDescription> _registeredServersDescriptions;

        static ModbusServerManagementService()
        {
            _lantariaServerServicePath = Path.Combine(LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.Bin), MODBUS_SERVICE_EXE);
            _logger = LoggerProvider.GetLogger(nameof(ModbusServerManagementService));
        }

        public ModbusServerManagementService()
        {
            _registeredServersDescriptions = new List<ModbusServerDescription>();

            // The same name and handler are passed to the unsubscribe call in Dispose, so the two
            // must stay in step.
            global::LantariaWindowsServicesHelper.Instance.SubscribeToWatchService(
                "CymeDor Modbus Server", OnLantariaWindowsServiceStatusChanged);
        }


        #region IModbusServerManagementService

        public GetServersDescriptionsReply GetServersDescriptions()
        {
            return ExecuteServerMethodSafely(
                nameof(GetServersDescriptions), () =>
                {
                    lock (_registeredServersDescriptions)
                    {
                        // Reads the installed services only while the cache is empty. With no
                        // servers installed, the services are enumerated again on every call.
                        if (_registeredServersDescriptions.Count == 0)
                        {
                            foreach (var service in
                                RegisteredServersServicesHelper.GetServersDescriptions(MODBUS_SERVICE_NAME_PREFIX))
                            {
                                try
                                {
                                    // Each entry's configuration file is opened here to get the
                                    // instance name, port and database file name. A missing file
                                    // only skips that service, while any other exception leaves
                                    // the loop and propagates.
                                    var srvCfg = new ModbusServerSystemConfiguration(service.Value.ConfigurationFile);
                                    _registeredServersDescriptions.Add(new ModbusServerDescription(
                                        service.Value.ConfigurationFile.DirectoryName, srvCfg.ModbusServerInstanceName, srvCfg.Port,
                                        srvCfg.DataBaseFileName, service.Value.StartMode));
                                }
                                catch (FileNotFoundException)
                                {
                                    _logger.Warning(
                                        "Ignored invalid modbus server configuration file '{0}' associated to service {1}",
                                        service.Value.ConfigurationFile, service.Value.ServiceName);
                                }
                            }
                        }

                        return new GetServersDescriptionsReply(_registeredServersDescriptions);
                    }
                });
        }

        public void StartServer(StartServerRequest request)
        {
            ExecuteServerMethodSafely(
                nameof(StartServer), () =>
                {
                    ServiceManager.StartServer(request.ServerName, BuildServiceName(request.ServerName));
                });
        }

        public void StopServer(StopServerRequest request)
        {
            ExecuteServerMethodSafely(
                nameof(StopServer), () =>
                {
                    ServiceManager.StopServer(request.ServerName, BuildServiceName(request.ServerName));
                });
        }

        public GetServerStateReply GetServerState(GetServerStateRequest request)
        {
            return ExecuteServerMethodSafely(
                nameof(GetServerState), () =>
                {
                    try
                    {
                        // A ServiceManagerException from the status query is reported as Unknown
                        // below rather than raised.
                        var serviceState = ServiceManager.GetServiceStatus(BuildServiceName(request.ServerName));
                        switch (serviceState)
                        {
                            // An uninstalled service reads as Unknown, the same as a failed query;
                            // any status not listed here throws NotSupportedException.
                            case ServiceState.NotInstalled:
                                return new GetServerStateReply(ModbusServerState.Unknown);
                            case ServiceState.Stopped:
                                return new GetServerStateReply(ModbusServerState.Stopped);
                            case ServiceState.StartPending:
                                return new GetServerStateReply(ModbusServerState.Starting);
                            case ServiceState.StopPending:
                                return new GetServerStateReply(ModbusServerState.Stopping);
                            case ServiceState.Running:
                                return new GetServerStateReply(ModbusServerState.Started);
                            case ServiceState.Paused:
                                return new GetServerStateReply(ModbusServerState.Paused);
                            default:
                                throw new NotSupportedException();
                        }
                    }
                    catch (ServiceManagerException)
                    {
                        return new GetServerStateReply(ModbusServerState.Unknown);
                    }
                });
        }

        public void DeleteServer(DeleteServerRequest request)
        {
            ExecuteServerMethodSafely(
                nameof(DeleteServer), () =>
                {
                    // The service is uninstalled before the description lookup below, so a name
                    // with no cached description still removes the service before Single throws.
                    ServiceManager.Uninstall(BuildServiceName(request.ServerName));
                    lock (_registeredServersDescriptions)
                    {
                        // GetServersDescriptions fills the cache if it is empty. It re-enters the
                        // lock held here, which C# locks allow on the same thread. Single throws
                        // if zero or several descriptions carry this name.
                        var desc = GetServersDescriptions().Descriptions.Single(sd => sd.InstanceName == request.ServerName);
                        _registeredServersDescriptions.Remove(
                            _registeredServersDescriptions.Single(sd => sd.InstanceName == request.ServerName));
                        HandleServerStateChanged(new ServerStateChangeNotification(
                            desc, ModbusServerRegistrationState.Removed));
                    }
                });
        }

        public void CreateServer(CreateServerRequest request)
        {
            ExecuteServerMethodSafely(
                nameof(CreateServer), () =>
                {
                    // The project folder must already exist, because the system configuration file
                    // is created inside it below.
                    if (!Directory.Exists(request.ServerDescription.ProjectLocation))
                    {
                        throw new DirectoryNotFoundException(Properties.Resources.ErrorAddServicePathNotFound);
                    }

                    var serviceName = BuildServiceName(request.ServerDescription.InstanceName);
                    if (ServiceManager.IsServiceInstalled(serviceName))
                    {
                        throw new ArgumentException(string.Format(
                            Properties.Resources.ErrorServiceAlreadyExists, serviceName));
                    }

                    // Picks the lowest free port from 60000 upward among the cached descriptions.
                    // Example: with 60000, 60001 and 60003 in use, 60000 and 60001 are skipped and
                    // 60002 is chosen.
                    int port = 60000;
                    var usedPorts = GetServersDescriptions().Descriptions.Select(d => d.Port).ToArray();
                    while (usedPorts.Contains(port))
                    {
                        port++;
                    }

                    _logger.Debug($"Create server '{request.ServerDescription.InstanceName}' with port '{port}'");
                    ModbusServerSystemConfiguration.CreateSystemConfigurationFile(
                        new FileInfo(request.ServerDescription.SystemConfigurationFile),
                        request.ServerDescription.DatabaseFileName,
                        request.ServerDescription.InstanceName,
                        port);
                    // The chosen port is written back into the caller's description object, which
                    // is the same instance added to the cache and sent in the Added notification.
                    request.ServerDescription.Port = port;

                    // The system configuration file path is passed as the service's argument,
                    // linking each installed service to its configuration file.
                    ServiceManager.Install(serviceName, serviceName,
                        _lantariaServerServicePath, request.ServerDescription.StartMode,
                        request.ServerDescription.SystemConfigurationFile);

                    // GetServersDescriptions has already filled the cache above, so adding here
                    // cannot leave the cache holding only the new entry while other servers go
                    // unread.
                    lock (_registeredServersDescriptions)
                    {
                        _registeredServersDescriptions.Add(request.ServerDescription);
                        HandleServerStateChanged(new ServerStateChangeNotification(request.ServerDescription,
                            ModbusServerRegistrationState.Added));
                    }
                });
        }

        public IsValidConfigurationReply IsValidConfiguration(IsValidConfigurationRequest request)
        {
            return ExecuteServerMethodSafely(
                nameof(IsValidConfiguration), () =>
                {
                    using (var memoryStream = new MemoryStream())
                    {
                        memoryStream.Write(request.ConfigurationContent, 0, request.ConfigurationContent.Length);
                        // Writing leaves the stream position at the end; rewinding is needed or
                        // the loader would start reading past the data.
                        memoryStream.Seek(0, SeekOrigin.Begin);

                        try
                        {
                            bool isUpdated;
                            var model =
                                ConfigurationPersistanceManager.Instance.Load<ModbusServer.ModbusServer>(
                                    memoryStream, out isUpdated);
                            // Only a non-null model counts as valid; any load exception is logged
                            // at debug level and reported as invalid instead of failing the call.
                            return new IsValidConfigurationReply(model is not null);
                        }
                        catch (Exception ex)
                        {
                            _logger.Debug(ex, "MODBUS Server model deserialize error");
                            return new IsValidConfigurationReply(false);
                        }
                    }
                });
        }

        public void LoadConfiguration(LoadConfigurationRequest request)
        {
            ExecuteServerMethodSafely(
                nameof(LoadConfiguration), () =>
                {
                    // The target server must be one of the known descriptions; its project
                    // location and database file name locate the database to write into.
                    var serverDesc = GetServersDescriptions().Descriptions.FirstOrDefault(
                        sd => sd.InstanceName == request.ServerName);

                    if (serverDesc is null)
                    {
                        throw new ArgumentException(Properties.Resources.ErrorLoadModbusConfigurationNotFound, "request");
                    }

                    ModbusServer.ModbusServer modbusConfig;
                    using (var memoryStream = new MemoryStream())
                    {
                        memoryStream.Write(request.ConfigurationContent, 0, request.ConfigurationContent.Length);
                        memoryStream.Seek(0, SeekOrigin.Begin);

                        bool isUpdated;
                        modbusConfig =
                            ConfigurationPersistanceManager.Instance.Load<ModbusServer.ModbusServer>(
                                memoryStream, out isUpdated);
                    }

                    if (modbusConfig is null)
                    {
                        throw new ArgumentException(Properties.Resources.ErrorLoadModbusConfigurationUndefinedModel,
                            nameof(request.ConfigurationContent));
                    }

                    // The database path is the project location combined with the configuration's
                    // database file name.
                    ModbusServerDatabase db = new ModbusServerDatabase(
                        new FileInfo(Path.Combine(
                            serverDesc.ProjectLocation, serverDesc.DatabaseFileName)).FullName);
                    // An outdated database schema is updated before writing. The second check
                    // throws if the update did not bring it current, so the configuration is never
                    // written into an outdated schema.
                    if (db.IsUpdateRequired(out _))
                    {
                        db.Update();
                    }

                    if (db.IsUpdateRequired(out _))
                        throw new Exception(Properties.Resources.ErrorLoadModbusConfigurationUpdateFailed);

                    db.ConfigurationAccess.GetWriter().WriteConfiguration(modbusConfig);
                });
        }

        public IAsyncEnumerable<ServerStateChangeNotification> SubscribeToServerStateChanges(
            SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
        {
            return ExecuteServerMethodSafely(
                nameof(SubscribeToServerStateChanges), () =>
                {
                    // Returns the notification stream for this subscriber; later Notify calls from
                    // create, delete and status changes are delivered through it.
                    return _serverStateChangeNotificationsHandler.Subscribe(subscriptionsIdentifier, callContext);
                });
        }

        public void UnsubscribeFromServerStateChanges(SubscriptionsIdentifier subscriptionsIdentifier)
        {
            ExecuteServerMethodSafely(
                nameof(UnsubscribeFromServerStateChanges), () =>
                {
                    _serverStateChangeNotificationsHandler.Unsubscribe(subscriptionsIdentifier);
                });
        }

        #endregion


        public override void Dispose()
        {
            // Clearing the cache means a later read would enumerate the installed services again.
            _registeredServersDescriptions?.Clear();

            global::LantariaWindowsServicesHelper.Instance.UnsubscribeToWatchService(
                "CymeDor Modbus Server", OnLantariaWindowsServiceStatusChanged);

            // Disposes the notification handler before the base class, after the service-status
            // watch is removed.
            _serverStateChangeNotificationsHandler.Dispose();

            base.Dispose();
        }

        /// <summary>
        /// Called for any watched service-status change. Instead of using the changed service from
        /// the arguments, it re-queries the state of every known server and notifies only those
        /// whose state differs from the cached one.
        /// </summary>
        private void OnLantariaWindowsServiceStatusChanged(global::LantariaWindowsServicesHelper sender, EventArgs<ServiceController> args)
        {
            lock (_registeredServersDescriptions)
            {
                foreach (var server in GetServersDescriptions().Descriptions)
                {
                    var serverState = GetServerState(
                        new GetServerStateRequest(server.InstanceName)).ServerState;
                    if (serverState != server.State)
                    {
                        // Updates the cached description in place, so the next status event
                        // compares against this new state.
                        server.State = serverState;
                        HandleServerStateChanged(new ServerStateChangeNotification(
                            server, ModbusServerRegistrationState.Changed));
                    }
                }
            }
        }

        private void HandleServerStateChanged(ServerStateChangeNotification notification)
        {
            // Notification delivery runs through the callback wrapper, tagged with the class and
            // method name.
            ExecuteCallbackSafely(
                $"{nameof(ModbusServerManagementService)}.{nameof(HandleServerStateChanged)}",
                () =>
                {
                    _serverStateChangeNotificationsHandler.Notify(notification);
                });
        }


        /// <summary>
        /// Example: server name "Line1" yields the prefix followed by "Line1". Create, delete,
        /// start, stop and state queries all find the service through this name.
        /// </summary>
        private static string BuildServiceName(string serverName)
        {
            return $"{MODBUS_SERVICE_NAME_PREFIX}{serverName}";
        }

        /// <summary>
        /// Initialized at its declaration, so it exists before the constructor body runs and starts
        /// the service-status watch that can notify through it.
        /// </summary>
        private readonly NotificationsHandler<ServerStateChangeNotification> _serverStateChangeNotificationsHandler =
            new NotificationsHandler<ServerStateChangeNotification>(
                $"{nameof(ModbusServerManagementService)}.{nameof(ServerStateChangeNotification)}");
    }
}

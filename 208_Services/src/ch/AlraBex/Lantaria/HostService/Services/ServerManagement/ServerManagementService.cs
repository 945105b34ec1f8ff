/*
 * Manages server instances through the service interface. Each instance is a Windows service named
 * by a fixed prefix plus the instance name, and it runs a fixed executable with its configuration
 * file path as the argument. A static helper finds the installed services with a WMI query on the
 * executable path and maps each service name to its configuration file and start mode. The service
 * class caches these as server descriptions, installs and uninstalls services through
 * ServiceManager, and maps service states to server states. It pushes Added, Removed and Changed
 * notifications to subscribers. Changes are driven by the shared service monitor, which the class
 * joins in its constructor and leaves in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using ch.AlraBex.Lantaria.Common.Windows.ServiceTools;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.HostService.Properties;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.SystemManagement;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.HostService.Services.ServerManagement;

public static class RegisteredServersServicesHelper
{
    /// <summary>
    /// These are the Win32_Service StartMode strings this helper accepts. Any other value, such as
    /// "Boot" or "System", makes ExtractConfig throw.
    /// </summary>
    private const string StartModeAuto = "Auto";
    private const string StartModeManual = "Manual";
    private const string StartModeDisabled = "Disabled";

    /// <summary>
    /// Returns services whose path contains the executable name and whose configuration file
    /// exists, keyed by service name. When nothing matches, the dictionary is empty.
    /// </summary>
    public static Dictionary<string, ServiceInfo> GetServersDescriptions(string serviceExeName)
    {
        // Backslashes and single quotes are escaped for the WQL string literal, so C:\a'b becomes
        // C:\\a\'b inside the LIKE pattern.
        var escapedServiceExeName = serviceExeName?.Replace("\\", "\\\\").Replace("'", "\\'");
        var searcher = new System.Management.ManagementObjectSearcher(
            $"SELECT * FROM Win32_Service WHERE PathName LIKE '%{escapedServiceExeName}%'");

        var configFileByServiceName = new Dictionary<string, ServiceInfo>();

        using (var results = searcher.Get())
        {
            if (results.Count > 0)
            {
                foreach (System.Management.ManagementObject mo in results)
                {
                    using (mo)
                    {
                        // Only quoted executable paths match. For the path "C:\bin\Svc.exe"
                        // C:\cfg\a.hdf, group 1 is C:\bin\Svc.exe and group 2 is " C:\cfg\a.hdf".
                        // Services registered with an unquoted path are skipped.
                        var regex = new System.Text.RegularExpressions.Regex($"\"(.+{serviceExeName})\"(.*)");
                        var match = regex.Match(mo["PathName"].ToString());
                        if (match.Success) ExtractConfig(serviceExeName, match, mo, configFileByServiceName);
                    }
                }
            }
        }

        return configFileByServiceName;
    }

    private static void ExtractConfig(string serviceExeName, System.Text.RegularExpressions.Match match,
        System.Management.ManagementObject mo, Dictionary<string, ServiceInfo> configFileByServiceName)
    {
        var inputParam = match.Groups[1].Value;
        // Everything after the closing quote, trimmed, is taken to be the configuration file path.
        var configFilePath = match.Groups[2].Value.Trim();
        // The executable name is compared case-insensitively. Services whose configuration file no
        // longer exists on disk are left out.
        if (inputParam.ToLower().EndsWith(serviceExeName.ToLower()) && File.Exists(configFilePath))
        {
            var serviceName = mo["Name"].ToString();
            // An unsupported start mode throws, which aborts the whole GetServersDescriptions call
            // rather than skipping that one service.
            var startMode = mo["StartMode"].ToString() switch
            {
                StartModeAuto => ServiceStartMode.Automatic,
                StartModeManual => ServiceStartMode.Manual,
                StartModeDisabled => ServiceStartMode.Disabled,
                _ => throw new NotSupportedException()
            };
            configFileByServiceName.Add(serviceName,
                new ServiceInfo(new FileInfo(configFilePath), startMode, serviceName));
        }
    }
}

/// <summary>
/// Immutable record of one installed server service, built only inside this assembly.
/// </summary>
public class ServiceInfo
{
    internal ServiceInfo(FileInfo configurationFile, ServiceStartMode startMode, string serviceName)
    {
        ConfigurationFile = configurationFile;
        StartMode = startMode;
        ServiceName = serviceName;
    }

    public FileInfo ConfigurationFile { get; }
    public ServiceStartMode StartMode { get; }
    public string ServiceName { get; }
}

public class ServerManagementService : Lantaria.Communication.Service, IServerManagementService
{
    private const string SERVER_SERVICE_EXE = "Lantaria.Server.WindowsService.exe";
    /// <summary>
    /// A service name is this prefix followed directly by the instance name.
    /// </summary>
    private const string SERVER_SERVICE_PREFIX = "CymeDor Server - ";

    /// <summary>
    /// Full path of the server executable in the bin folder. Install registers it as the binary of
    /// every new server service.
    /// </summary>
    private static readonly string _lantariaServerServicePath =
        Path.Combine(
            LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.Bin),
            SERVER_SERVICE_EXE);

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ServerManagementService));

    /// <summary>
    /// Cache of known servers, filled from WMI only while it is empty. It is also the lock shared
    /// by registration, unregistration and the monitor callback.
    /// </summary>
    private readonly List<ServerDescription> _registeredServersDescriptions;

    /// <summary>
    /// Fans server notifications out to every stream opened through SubscribeToServerStateChanges.
    /// </summary>
    private readonly NotificationsHandler<ServerStateChangeNotification> _serverStateChangeNotificationsHandler =
        new("server state changes");

    public ServerManagementService()
    {
        _registeredServersDescriptions = [];
        // Registers this instance with the process-wide monitor. Dispose must unsubscribe with the
        // same prefix and handler to decrement the prefix count.
        LantariaWindowsServicesHelper.Instance.SubscribeToWatchService(SERVER_SERVICE_PREFIX,
            OnLantariaWindowsServiceStatusChanged);
    }

    public GetServersDescriptionsReply GetServersDescriptions() =>
        ExecuteServerMethodSafely(nameof(GetServersDescriptions), () =>
        {
            lock (_registeredServersDescriptions)
            {
                // WMI is queried only while the cache is empty. Once the cache holds any entry,
                // including one added by RegisterServer, the cached list is returned as it stands.
                if (_registeredServersDescriptions.Count == 0)
                    foreach (var kvp in RegisteredServersServicesHelper.GetServersDescriptions(SERVER_SERVICE_EXE))
                        if (kvp.Key.StartsWith(SERVER_SERVICE_PREFIX))
                        {
                            // For example, "CymeDor Server - Alpha" becomes "alpha", so cached
                            // names are lowercase while RegisterServer stores the instance name as
                            // given.
                            var serverName = kvp.Key.Remove(0, SERVER_SERVICE_PREFIX.Length)
                                .ToLower(); // Server service name minus prefix
                            _registeredServersDescriptions.Add(new ServerDescription(kvp.Value.ConfigurationFile.FullName,
                                serverName));
                        }

                return new GetServersDescriptionsReply(_registeredServersDescriptions);
            }
        });

    public void StartServer(StartServerRequest request) =>
        ExecuteServerMethodSafely(nameof(StartServer),
            () => ServiceManager.StartServer(request.ServerName, BuildServiceName(request.ServerName)));

    public void StopServer(StopServerRequest request) =>
        ExecuteServerMethodSafely(nameof(StopServer),
            () => ServiceManager.StopServer(request.ServerName, BuildServiceName(request.ServerName)));

    public GetServerStateReply GetServerState(GetServerStateRequest request) =>
        ExecuteServerMethodSafely(nameof(GetServerState), () =>
        {
            try
            {
                var serviceState =
                    ServiceManager.GetServiceStatus(BuildServiceName(request.ServerName));
                // Running maps to Started and NotInstalled to NotFound. Any unmapped service state
                // throws NotSupportedException.
                return serviceState switch
                {
                    ServiceState.Unknown => new GetServerStateReply(ServerState.Unknown),
                    ServiceState.NotInstalled => new GetServerStateReply(ServerState.NotFound),
                    ServiceState.Stopped => new GetServerStateReply(ServerState.Stopped),
                    ServiceState.Paused => new GetServerStateReply(ServerState.Paused),
                    ServiceState.Pausing => new GetServerStateReply(ServerState.Pausing),
                    ServiceState.Resuming => new GetServerStateReply(ServerState.Resuming),
                    ServiceState.Running => new GetServerStateReply(ServerState.Started),
                    _ => throw new NotSupportedException()
                };
            }
            catch (ServiceManagerException)
            {
                // A ServiceManager failure while reading the status is reported as Unknown instead
                // of an error.
                return new GetServerStateReply(ServerState.Unknown);
            }
        });

    public RegisterServerReply RegisterServer(RegisterServerRequest request) =>
        ExecuteServerMethodSafely(nameof(RegisterServer), () =>
        {
            // The checks run in order: the file exists, it parses, and no service with that name
            // is installed yet. Nothing is installed until all three pass.
            if (!File.Exists(request.FilePath))
                throw new FileNotFoundException(string.Format(Properties.Resources.ErrorConfigFileNotFound, request.FilePath));
            var serverConfig = GetServerConfiguration(request.FilePath);
            if (serverConfig == null)
                throw new ConfigurationErrorsException(
                    string.Format(Properties.Resources.ErrorServiceServerConfigurationMalformed, request.FilePath));
            // The service name comes from the instance name stored inside the configuration file,
            // not from the file name.
            var serviceName =
                BuildServiceName(serverConfig.GlobalConfiguration
                    .InstanceName);
            if (ServiceManager.IsServiceInstalled(serviceName))
                throw new ArgumentException(string.Format(Properties.Resources.ErrorServiceAlreadyExists, serviceName));
            var serverDescription = new ServerDescription(request.FilePath, serverConfig.GlobalConfiguration.InstanceName);
            // The display name equals the service name. The configuration path becomes the service
            // argument, which GetServersDescriptions later reads back out of PathName.
            ServiceManager.Install(serviceName, serviceName, _lantariaServerServicePath, request.StartMode,
                request.FilePath);
            lock (_registeredServersDescriptions)
            {
                _registeredServersDescriptions.Add(serverDescription);
                // The Added notification is sent while the cache lock is held, so it cannot
                // interleave with a monitor-driven Changed notification.
                HandleServerStateChanged(
                    new ServerStateChangeNotification(serverDescription, RegistrationState.Added));
            }

            return new RegisterServerReply(serverDescription);
        });

    public void UnregisterServer(UnregisterServerRequest request) =>
        ExecuteServerMethodSafely(nameof(UnregisterServer), () =>
        {
            // The service is uninstalled first. If that throws, the cache is left unchanged and no
            // notification is sent.
            ServiceManager.Uninstall(BuildServiceName(request.ServerName));
            lock (_registeredServersDescriptions)
            {
                // Single requires exactly one cached entry whose name matches exactly, case
                // included. Calling GetServersDescriptions while holding the lock is allowed
                // because the lock is re-entrant.
                var serverDescription = GetServersDescriptions().Descriptions.Single(sd => sd.InstanceName == request.ServerName);
                _registeredServersDescriptions.Remove(
                    _registeredServersDescriptions.Single(sd => sd.InstanceName == request.ServerName));
                HandleServerStateChanged(new ServerStateChangeNotification(serverDescription,
                    RegistrationState.Removed));
            }
        });

    public CreateServerReply CreateServer(CreateServerRequest request) =>
        ExecuteServerMethodSafely(nameof(CreateServer), () =>
        {
            try
            {
                IServerManagement serverManagement = new ch.AlraBex.Lantaria.SystemManagement.ServerManagement();
                // Creation requires the state to be NotFound, as reported when no service exists
                // for the instance name; any other state is rejected.
                if (GetServerState(new GetServerStateRequest(request.InstanceName)).ServerState != ServerState.NotFound)
                    throw new ArgumentException();
                // The returned path is used as the configuration file path for the registration
                // below.
                var relativePath = serverManagement.CreateServerStorage(
                    new ServerCreationInfo(request.ProjectLocation, request.InstanceName, false));
                // RegisterServer repeats its own validation and installs the service. The new
                // description becomes the reply.
                return new CreateServerReply(RegisterServer(new RegisterServerRequest(relativePath, request.StartMode)).Description);
            }
            catch (LantariaDataAccessLayerException ex)
            {
                // The data-layer exception is rethrown as a plain Exception that carries only its
                // message.
                throw new Exception(ex.Message);
            }
        });

    public IsValidConfigurationReply IsValidConfiguration(IsValidConfigurationRequest request) =>
        ExecuteServerMethodSafely(nameof(IsValidConfiguration), () =>
        {
            // A missing file throws. Any failure or null result while loading returns false with a
            // logged warning.
            if (!File.Exists(request.ConfigurationFilePath))
                throw new FileNotFoundException(
                    string.Format(Properties.Resources.ErrorConfigFileNotFound, request.ConfigurationFilePath));
            try
            {
                if (GetServerConfiguration(request.ConfigurationFilePath) == null)
                    throw new ConfigurationErrorsException();
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Configuration file {ConfigurationFilePath} not valid",
                    request.ConfigurationFilePath);
                return new IsValidConfigurationReply(false);
            }

            return new IsValidConfigurationReply(true);
        });

    public IAsyncEnumerable<ServerStateChangeNotification> SubscribeToServerStateChanges(
        SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default) =>
        ExecuteServerMethodSafely(nameof(SubscribeToServerStateChanges),
            () => _serverStateChangeNotificationsHandler.Subscribe(subscriptionsIdentifier,
                callContext: callContext));

    public void UnsubscribeFromServerStateChanges(SubscriptionsIdentifier subscriptionsIdentifier) =>
        ExecuteServerMethodSafely(nameof(UnsubscribeFromServerStateChanges),
            () => _serverStateChangeNotificationsHandler.Unsubscribe(subscriptionsIdentifier));

    /// <summary>
    /// Clears the cache, leaves the monitor so the prefix count drops, then disposes the notifier.
    /// </summary>
    public override void Dispose()
    {
        _registeredServersDescriptions?.Clear();
        LantariaWindowsServicesHelper.Instance.UnsubscribeToWatchService(SERVER_SERVICE_PREFIX,
            OnLantariaWindowsServiceStatusChanged);
        _serverStateChangeNotificationsHandler.Dispose();
        base.Dispose();
    }

    /// <summary>
    /// Runs on the monitor thread after any watched service changes status. It re-reads the state
    /// of every cached server and sends Changed only for servers whose state differs from the one
    /// stored on their description.
    /// </summary>
    private void OnLantariaWindowsServiceStatusChanged(LantariaWindowsServicesHelper sender, EventArgs<ServiceController> args)
    {
        lock (_registeredServersDescriptions)
        {
            foreach (var serverDescription in GetServersDescriptions().Descriptions)
            {
                var serverState = GetServerState(new GetServerStateRequest(serverDescription.InstanceName)).ServerState;
                if (serverState != serverDescription.State)
                {
                    // The new state is stored on the cached description itself, so the next
                    // callback compares against it.
                    serverDescription.State = serverState;
                    HandleServerStateChanged(new ServerStateChangeNotification(serverDescription,
                        RegistrationState.Changed));
                }
            }
        }
    }

    /// <summary>
    /// The notifier is called through ExecuteCallbackSafely.
    /// </summary>
    private void HandleServerStateChanged(ServerStateChangeNotification notification) =>
        ExecuteCallbackSafely(nameof(HandleServerStateChanged),
            () => _serverStateChangeNotificationsHandler.Notify(notification));

    /// <summary>
    /// For example, "Alpha" becomes the prefix followed by "Alpha". No separator is added beyond
    /// the one the prefix already contains.
    /// </summary>
    private static string BuildServiceName(string instanceName) => $"{SERVER_SERVICE_PREFIX}{instanceName}";

    /// <summary>
    /// Opens the configuration file as an HDF repository and loads the server configuration from
    /// it. A null result is treated as malformed by both callers.
    /// </summary>
    private static ServerConfiguration GetServerConfiguration(string configurationFilepath) =>
        ServerConfiguration.Load(HdfDataRepository.GetRepository(configurationFilepath, true));
}

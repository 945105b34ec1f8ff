/*
 * Keeps three observable lists of recently used projects (file, device and server) in step with a
 * ProjectHistory settings object stored under one key in the SettingsStore. The constructor
 * registers the serialization upgrades and persistence definitions, subscribes to the
 * configuration opened and saved events, and fills the lists once. On each of those events the
 * current project's configuration source is matched against the stored references of its kind: a
 * match is flagged as used, otherwise a new reference is appended. The settings are then saved and
 * all three lists are rebuilt from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Configurators.Infrastructure;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConnectionsHistoryService;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConnectionsHistoryService.ProjectReference;
using ch.AlraBex.Lantaria.FileStorageSettings;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.History
{
    public class ConnectionHistoryService : IConnectionHistoryService
    {
        /// <summary>
        /// Caps each of the three lists, not only the file list; with five stored file references,
        /// only the three most recently used are shown.
        /// </summary>
        private const int MAX_RECENT_FILES = 3;

        /// <summary>
        /// Key under which the ProjectHistory settings are both read and saved.
        /// </summary>
        public static readonly string ConnectionHistorySettingIdentifier = "ConnectionsHistory";
        private readonly IProjectService _projectService;
        /// <summary>
        /// The three collections are cleared and refilled by RefreshHistory, so each holds at most
        /// MAX_RECENT_FILES entries.
        /// </summary>
        public LantariaObservableCollection<FileProjectReference> FileHistory { get; } = new LantariaObservableCollection<FileProjectReference>();
        public LantariaObservableCollection<DeviceProjectReference> SystemHistory { get; } = new LantariaObservableCollection<DeviceProjectReference>();
        public LantariaObservableCollection<ServerProjectReference> ServerHistory { get; } = new LantariaObservableCollection<ServerProjectReference>();

        public ConnectionHistoryService(IProjectService projectService)
        {
            _projectService = projectService;
            // Upgrades and element definitions are registered before the first settings read in
            // RefreshHistory below.
            SettingsStore.Instance.PersistanceManager.UpgradeManager.RegisterPackageUpgrade(Serialization.ConnectionHistoryServiceSerialization.PackageId, Serialization.ConnectionHistoryServiceSerialization.GetPackagesUpgrades());
            SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(ProjectHistory.PersistanceDefinition);
            SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(ProjectReference.PersistanceDefinition);
            SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(FileProjectReference.PersistanceDefinition);
            SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(DeviceProjectReference.PersistanceDefinition);
            SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(ServerProjectReference.PersistanceDefinition);
            SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(DiscoveredServerIdentifier.PersistanceDefinition);
            SettingsStore.Instance.PersistanceManager.ElementDefinitionRegistry.RegisterDefinition(SpecifiedServerIdentifier.PersistanceDefinition);


            // Opening and saving a configuration both go through the same handler, so either one
            // records the project.
            ConfigurationOpenedGlobalEvent.Instance.Subscribe(AddCurrentProjectToHistory);
            ConfigurationSavedGlobalEvent.Instance.Subscribe(AddCurrentProjectToHistory);

            // Fills the lists from stored settings so they are populated before any event fires.
            RefreshHistory();
        }

        private void AddCurrentProjectToHistory()
        {
            var configurationSource = _projectService.Project.ConfigurationSource;

            // With no configuration source nothing is recorded, saved or refreshed.
            if (configurationSource == null)
            {
                return;
            }

            // Settings are fetched on every call, and the updated object is written back under the
            // same key at the end.
            var settings = SettingsStore.Instance.GetSettings<ProjectHistory>(ConnectionHistorySettingIdentifier);

            if (configurationSource is FileProjectConfigurationSource fileProject)
            {
                // File references are matched by file name, so reopening the same file flags the
                // stored entry instead of adding a duplicate.
                var existing = settings.FileProjectReferences.FirstOrDefault(r => r.FileName == fileProject.FileName);
                if (existing != null)
                {
                    existing.FlagAsUsed();
                }
                else
                {
                    settings.FileProjectReferences.Add(new FileProjectReference(fileProject.FileName));
                }
            }
            else if (configurationSource is DeviceDataInterfaceProjectConfigurationSource dataInterfaceProject)
            {
                var deviceInterface = (DevicesDataInterface)dataInterfaceProject.DataInterface;
                // The out values are discarded. Only the first HardwareDevice found under the
                // active configuration's root is recorded.
                var hardwareDeviceEnumerable = deviceInterface.ConfigurationProvider.GetActiveConfiguration(out _, out _).Root.FindAllChildrenOfType<Common.Configuration.Hardware.HardwareDevice>();

                // If no hardware device exists, nothing is added, but the settings are still saved
                // and the lists refreshed.
                if (hardwareDeviceEnumerable.Any())
                {
                    var hardwareDevice = hardwareDeviceEnumerable.First();
                    var identifier = (DevicesDataInterfaceIdentifier)deviceInterface.Identifier;
                    // Device references are matched on the hardware device Id, not on the data
                    // interface identifier.
                    var existing = settings.DeviceProjectReferences.FirstOrDefault(r => r.HardwareDeviceId == hardwareDevice.Id);
                    if (existing != null)
                    {
                        existing.FlagAsUsed();
                    }
                    else
                    {
                        settings.DeviceProjectReferences.Add(new DeviceProjectReference(identifier, hardwareDevice.Name, hardwareDevice.Id));
                    }
                }
            }
            else if (configurationSource is ServerDataInterfaceProjectConfigurationSource serverProject)
            {
                var serverInterface = (ServerDataInterface)serverProject.DataInterface;
                var configuration = serverInterface.ConfigurationProvider.GetActiveConfiguration(out _, out _);
                // A null active configuration records nothing, but the save and refresh below
                // still run.
                if (configuration != null)
                {
                    var server = configuration.Server;
                    var serverId = serverInterface.Identifier;
                    // The match uses the server Id from the configuration, while a new reference
                    // also keeps the interface identifier and instance name.
                    var existing = settings.ServerProjectReferences.FirstOrDefault(project => project.ServerId.Equals(server.Id));
                    if (existing != null)
                    {
                        existing.FlagAsUsed();
                    }
                    else
                    {
                        settings.ServerProjectReferences.Add(new ServerProjectReference(serverId, serverInterface.InstanceName, server.Id));
                    }
                }
            }
            else
            {
                // Any other source type throws here, before the save, so the stored settings stay
                // unchanged.
                throw new InvalidOperationException();
            }

            // Saving before refreshing means the rebuilt lists reflect the entry just flagged or
            // added.
            SettingsStore.Instance.Save(ConnectionHistorySettingIdentifier, settings);
            RefreshHistory();
        }


        /// <summary>
        /// Rebuilds all three public lists from the stored settings. Each kind is handled the same
        /// way: sort by LastUsed, newest first, then keep the top MAX_RECENT_FILES.
        /// </summary>
        private void RefreshHistory()
        {
            var settings = SettingsStore.Instance.GetSettings<ProjectHistory>(ConnectionHistorySettingIdentifier);


            // Example: files A, B, C, D with A used last give A, B, C; D stays stored but is not
            // shown.
            var fileProjects = settings.FileProjectReferences.OrderByDescending(d => d.LastUsed).Take(MAX_RECENT_FILES).ToList();
            // Clear followed by AddRange replaces the whole contents rather than merging with
            // earlier entries.
            FileHistory.Clear();
            FileHistory.AddRange(fileProjects);

            var systemProjects = settings.DeviceProjectReferences.OrderByDescending(d => d.LastUsed).Take(MAX_RECENT_FILES).ToList();
            SystemHistory.Clear();
            SystemHistory.AddRange(systemProjects);

            var serverProjects = settings.ServerProjectReferences.OrderByDescending(d => d.LastUsed).Take(MAX_RECENT_FILES).ToList();
            ServerHistory.Clear();
            ServerHistory.AddRange(serverProjects);
        }
    }
}

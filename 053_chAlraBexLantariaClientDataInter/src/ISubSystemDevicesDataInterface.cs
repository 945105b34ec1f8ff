/*
 * Declares a sub-system data source that owns a set of device sub data interfaces and exposes
 * their names, resolved locations, reading operations and managed commands. It is also
 * XML-serializable, a data consumer controller, a data provider and disposable. Configuration is
 * read through ReadConfigurationAndUpdateSubDataInterfaces, which hands back its outcomes by
 * adding them to bags the caller supplies rather than by returning them.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Conflict;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
    /// <summary>
    /// Interface for a sub data interface that will be a data source.
    /// </summary>
    public interface ISubSystemDevicesDataInterface : IXmlSerializable, IDataConsumerController, IDataProvider, IDisposable
    {
        event ch.AlraBex.Lantaria.EventHandler<ISubSystemDevicesDataInterface, EventArgs> ConfigurationChanged;

        event ch.AlraBex.Lantaria.EventHandler<ISubSystemDevicesDataInterface, EventArgs> ConfigurationLoaded;

        /// <summary>
        /// Unlike the other two events, which pass plain EventArgs, this one carries
        /// ConfigurationConflictEventArgs.
        /// </summary>
        event ch.AlraBex.Lantaria.EventHandler<ISubSystemDevicesDataInterface, ConfigurationConflictEventArgs> ConfigurationConflict;

        IEnumerable<ICommandDefinition> ManagedCommands { get; }

        PackageIdentifier PackageIdentifier { get; }

        IEnumerable<IOperationInfo> ReadingOperations { get; }

        IEnumerable<String> ResolvedLocations { get; }

        IEnumerable<IDeviceSubDataInterface> ManagedDataInterfaceDrivers { get; }

        IEnumerable<String> DevicesNames { get; }

        IDeviceSubDataInterfaceIdentifier SubDataInterfaceIdentifier { get; }

        void Initialize ();

        /// <summary>
        /// Results and metadata go into ConcurrentBag instances owned by the caller, and that type
        /// allows adding from several threads. When no cancellation token is given, it defaults to
        /// one that is never cancelled.
        /// </summary>
        void ReadConfigurationAndUpdateSubDataInterfaces ( LantariaConfiguration configuration, ConcurrentBag<ResultInfo> results, ConcurrentBag<DeviceMetadata> metadata, Boolean handlesDevicesConfigurationConflicts, Boolean getProtectionConfigurationOnly, CancellationToken cancellationToken = default ( CancellationToken ) );

        void SendCommand ( ICommandItem commandItem );

        void HandleFullConfigurationLoaded ();
    }
}

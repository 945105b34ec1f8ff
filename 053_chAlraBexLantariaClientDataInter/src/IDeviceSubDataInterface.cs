/*
 * Describes one device managed by a devices data interface: the connector configuration it was
 * built from, the device configuration read from it, its network node and host address, and driver
 * members for initializing, starting, stopping and uninitializing the driver. It also acts as a
 * data provider and data handler and as a connected object of ISubDataInterface, and is
 * disposable.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Connectivity;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
    /// <summary>
    /// Interface for the sub data interface associated with a device data interface.
    /// </summary>
    public interface IDeviceSubDataInterface : ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataProvider, ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IDataHandler, ISubDataInterface, IConnectedObject<ISubDataInterface>, IDisposable
    {
        event ch.AlraBex.Lantaria.EventHandler<IDeviceSubDataInterface, EventArgs> ConfigurationChanged;

        IConnectorConfiguration ConnectorConfiguration { get; }

        String DeviceName { get; }

        String ResolvedLocation { get; }

        IDevice Device { get; }

        ConfigurationReadStatus ConfigurationReadStatus { get; }

        /// <summary>
        /// This is nullable, so an implementation may report no activation time at all.
        /// </summary>
        DateTime? ActivationDateTime { get; }

        CompatibilityResult FirmwareCompatibilityStatus { get; }

        Boolean InitializedSuccessfully { get; }

        Boolean Started { get; }

        INetworkNode NetworkNode { get; }

        String HostNameOrIpAddress { get; }

        void InitializeDriver();

        void Start();

        void Stop();

        /// <summary>
        /// Only the device configuration is required. The two identifiers, the activation time and
        /// the configuration hash default to null, and the local-read flag defaults to false.
        /// </summary>
        void SetReadConfiguration(IDevice configuration, Int32? protectionConfigurationIdentifier = null, Int32? monitoringConfigurationIdentifier = null, DateTime? activationDateTime = null, String cymedorConfigurationHash = null, Boolean readFromLocalConfiguration = false);

        void UninitializeDriver();

        IEnumerable<ILantariaSystemGeneratedEventItem> GetHistoricalEvents(EventFilter filter);
    }
}

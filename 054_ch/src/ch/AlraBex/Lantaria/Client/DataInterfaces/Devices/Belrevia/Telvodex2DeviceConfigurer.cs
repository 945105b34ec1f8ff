/*
 * Describes the Belrevia device type once, in a static field, and hands it to the device registry.
 * The description ties together a discovery node provider, the package id and two helper
 * functions. Those helpers turn discovered or manually entered devices into connector
 * configurations.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia.Properties;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Belrevia;
using ch.AlraBex.Lantaria.Discovery.Belrevia;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    /// <summary>
    /// Holds the Belrevia device type description: discovery provider, package, and the factories that
    /// turn discovered or manual devices into connector configurations.
    /// </summary>
    internal class Telvodex2DeviceConfigurer
    {
        /// <summary>
        /// The arguments are the node provider identifier, the display name from resources, the
        /// package id, and a lambda that builds a new node provider on each call. The last two are
        /// the shared helper functions for discovered and manual devices.
        /// </summary>
        private static readonly DeviceTypeInformation m_telvodex2Type = new DeviceTypeInformation(Telvodex2CardNetworkNodeProvider.Identifier, Resources.DeviceConfigurer_NodeProviderType, Telvodex2GlobalProvider.PackageId, (Func<INetworkNodeProvider<INetworkNode>>)(() => (INetworkNodeProvider<INetworkNode>)new Telvodex2CardNetworkNodeProvider()), new Func<IEnumerable<DiscoveredDevice>, IEnumerable<IConnectorConfiguration>>(DevicesConfigurerHelper.GenerateDiscoveredConnectorConfigurations), new Func<IEnumerable<ManualDevice>, IEnumerable<IConnectorConfiguration>>(DevicesConfigurerHelper.GenerateManualConnectorConfigurations));

        /// <summary>
        /// Registers the same shared instance on every call.
        /// </summary>
        public void RegisterDeviceTypes() => DeviceRegistry.Register(Telvodex2DeviceConfigurer.m_telvodex2Type);
    }
}

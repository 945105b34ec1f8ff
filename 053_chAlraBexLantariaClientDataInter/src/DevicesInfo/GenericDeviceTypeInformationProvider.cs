/*
 * A device type information provider that applies to every network node and device except one
 * excluded node type and one excluded device type. For those it looks up the device registry and
 * returns an entry only when the lookup yields exactly one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;


namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo
{
    public class GenericDeviceTypeInformationProvider : IDeviceTypeInformationProvider
    {
        /// <summary>
        /// Shared instance; the class has only static state, so every instance behaves the same.
        /// </summary>
        public static GenericDeviceTypeInformationProvider Instance = new GenericDeviceTypeInformationProvider();

        public int Priority => 1024;

        /// <summary>
        /// The excluded node type and device type, compared by value against the incoming
        /// identifiers.
        /// </summary>
        private static readonly Guid _xmcNetworkNodeType = Guid.Parse("2F6E4F2C-791D-A8A8-33CE-E24857D28CC1");
        private static readonly Guid _xmcGen2DeviceType = Guid.Parse("DE01FC24-F45E-479A-8560-ABAF39F51E0B");
        /// <summary>
        /// The provider argument is not consulted. Both node overloads decide on the node type
        /// alone.
        /// </summary>
        public bool IsApplicable(INetworkNodeProvider<INetworkNode> networkNodeProvider,
                                 INetworkNode networkNode)
        {
            return networkNode.Identifier.NetworkNodeType != _xmcNetworkNodeType;
        }

        public bool IsApplicable(INetworkNode networkNode)
        {
            return networkNode.Identifier.NetworkNodeType != _xmcNetworkNodeType;
        }

        public bool IsApplicable(IDevice device)
        {
            return device.DeviceType.Identifier != _xmcGen2DeviceType;
        }

        /// <summary>
        /// The boolean returned by the registry lookup is ignored; only the out sequence is used.
        /// </summary>
        public DeviceTypeInformation GetDeviceTypeInformation(INetworkNodeProvider<INetworkNode> networkNodeProvider)
        {
            DeviceRegistry.TryGetDeviceInformation(networkNodeProvider.NetworkNodeProviderIdentifier,
                                                   out IEnumerable<DeviceTypeInformation> deviceInformation);
            // Null is returned unless the registry yields exactly one entry for this provider
            // identifier.
            return SingleOrNull(deviceInformation);
        }

        public DeviceTypeInformation GetDeviceTypeInformation(INetworkNode networkNode)
        {
            DeviceRegistry.TryGetDeviceInformation(networkNode.Identifier.NetworkNodeType,
                                                   out IEnumerable<DeviceTypeInformation> deviceInformation);
            return SingleOrNull(deviceInformation);
        }

        /// <summary>
        /// The lookup is keyed by the given guid alone.
        /// </summary>
        public DeviceTypeInformation GetDeviceTypeInformation(IDevice device, Guid networkNodeIdentifier)
        {
            DeviceRegistry.TryGetDeviceInformation(networkNodeIdentifier,
                                                   out IEnumerable<DeviceTypeInformation> deviceInformation);
            return SingleOrNull(deviceInformation);
        }

        private static DeviceTypeInformation SingleOrNull(IEnumerable<DeviceTypeInformation> deviceInformation)
        {
            if (deviceInformation == null)
            {
                return null;
            }
            // Take(2) stops enumeration after a second item, so a long sequence is never fully
            // walked. Zero items give null, one gives that item, and two or more give null.
            List<DeviceTypeInformation> items = deviceInformation.Take(2).ToList();
            return items.Count == 1 ? items[0] : null;
        }
    }

}

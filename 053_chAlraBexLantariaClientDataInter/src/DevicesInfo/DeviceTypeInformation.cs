/*
 * Keeps a process-wide static list of device type descriptions and answers lookups against it by
 * type GUID or numeric type id. DeviceTypeInformationProvider copies a subset of that list when it
 * is constructed, either the types matching given GUIDs or all of them, so types must be
 * registered before the provider is created. It turns the copied types into network node providers
 * through their factories. To identify the type of a node or device, it asks the static
 * DeviceTypeInformationProviderProvider, which picks the applicable resolver with the highest
 * priority. The result is accepted only if its GUID belongs to this provider's set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo
{
    public class DeviceRegistry
    {
        /// <summary>
        /// Shared static state with no locking in the shown code, filled by Register and read by
        /// every lookup and provider constructor.
        /// </summary>
        private static readonly List<DeviceTypeInformation> _registeredDevices = new();
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DeviceRegistry));

        public static void Register(DeviceTypeInformation deviceTypeInformation)
        {
            // Contains uses DeviceTypeInformation.Equals, so a duplicate means the same GUID,
            // DeviceTypeId and Package; a different name or factory is still treated as a
            // duplicate and ignored.
            if (_registeredDevices.Contains(deviceTypeInformation))
            {
                _logger.Warning("The device '{@deviceName}' with the identifier '{@identifier}' is already registered as a known device type.", deviceTypeInformation.DeviceName, deviceTypeInformation.TypeIdentifier);
                return;
            }

            _registeredDevices.Add(deviceTypeInformation);
            _logger.Debug("The device '{@deviceName}' with the identifier '{@identifier}' has been registered as a supported device type.", deviceTypeInformation.DeviceName, deviceTypeInformation.TypeIdentifier);
        }

        public static IEnumerable<DeviceTypeInformation> GetAllDeviceTypes()
        {
            // The list itself is returned, not a copy, so later registrations appear in it.
            return _registeredDevices;
        }

        public static bool TryGetDeviceInformation(Guid identifier, out IEnumerable<DeviceTypeInformation> deviceTypeInfoList)
        {
            // Where is lazy: the filter runs again on every enumeration of the out value, and Any
            // stops at the first match. Several entries can share one GUID if their DeviceTypeId
            // or Package differs.
            deviceTypeInfoList = _registeredDevices.Where(dti => dti.TypeIdentifier.Equals(identifier));
            return deviceTypeInfoList.Any();
        }

        [Obsolete("This method should not be used for XMX devices and should be updated to get the device type information from XMX (XMC).")]
        public static bool TryGetDeviceInformation(uint deviceTypeId, out IEnumerable<DeviceTypeInformation> deviceTypeInfoList)
        {
            // Types built with the four-argument constructor keep DeviceTypeId 0, so looking up 0
            // returns all of them.
            deviceTypeInfoList = _registeredDevices.Where(device => device.DeviceTypeId.Equals(deviceTypeId));
            return deviceTypeInfoList.Any();
        }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1036:Override methods on comparable types", Justification = "<Pending>")]
    public class DeviceTypeInformation : IEquatable<DeviceTypeInformation>
    {
        public string DeviceName { get; }
        public Guid TypeIdentifier { get; }
        public uint DeviceTypeId { get; }

        public Func<INetworkNodeProvider<INetworkNode>> NetworkNodeProviderFactory { get; }
        public ch.AlraBex.Lantaria.PackageIdentifier Package { get; }
        /// <summary>
        /// Chains to the other constructor first, then adds the numeric type id.
        /// </summary>
        public DeviceTypeInformation(Guid typeIdentifier, uint deviceTypeId, string deviceName, PackageIdentifier package, Func<INetworkNodeProvider<INetworkNode>> networkNodeProviderFactory) 
            : this(typeIdentifier, deviceName, package, networkNodeProviderFactory)
        {
            DeviceTypeId = deviceTypeId;
        }
        
        /// <summary>
        /// DeviceTypeId is not set here and stays 0.
        /// </summary>
        public DeviceTypeInformation(Guid typeIdentifier, string deviceName, PackageIdentifier package, Func<INetworkNodeProvider<INetworkNode>> networkNodeProviderFactory)
        {
            TypeIdentifier = typeIdentifier;
            DeviceName = deviceName;
            Package = package;
            NetworkNodeProviderFactory = networkNodeProviderFactory;
        }

        /// <summary>
        /// DeviceName and the factory take no part in equality.
        /// </summary>
        public bool Equals(DeviceTypeInformation? other)
        {
            return other != null
                   && other.TypeIdentifier == TypeIdentifier
                   && other.DeviceTypeId == DeviceTypeId
                   && Package.Equals(other.Package);
        }
    }

    public class DeviceTypeInformationProvider
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("DeviceNetworkNode");
        private readonly IEnumerable<Guid> _deviceNetworkNodeProviderIdentifiers;
        /// <summary>
        /// Filled once in a constructor; registrations made afterwards are never seen by this
        /// instance.
        /// </summary>
        private readonly List<DeviceTypeInformation> _availableDeviceTypeInformation = new();

        public DeviceTypeInformationProvider(IEnumerable<Guid> deviceNetworkNodeProviderIdentifiers)
        {
            _deviceNetworkNodeProviderIdentifiers = deviceNetworkNodeProviderIdentifiers;
            foreach (var deviceNetworkNodeProviderIdentifier in _deviceNetworkNodeProviderIdentifiers)
            {
                if (DeviceRegistry.TryGetDeviceInformation(deviceNetworkNodeProviderIdentifier, out var deviceTypeInfoList))
                {
                    // AddRange enumerates the lazy query now, fixing the matches at construction
                    // time.
                    _availableDeviceTypeInformation.AddRange(deviceTypeInfoList);
                }
                else
                {
                    _logger.Warning("No device found with network node provider identifier {@networkNodeProviderIdentifier}.", deviceNetworkNodeProviderIdentifier);
                }
            }
        }

        public DeviceTypeInformationProvider()
        {
            // Copies every registered type, and the GUID set below is derived from that copy, so
            // the type checks in TryGetDeviceTypeInformation accept exactly these types.
            _availableDeviceTypeInformation.AddRange(DeviceRegistry.GetAllDeviceTypes());
            _deviceNetworkNodeProviderIdentifiers = _availableDeviceTypeInformation.Select(type => type.TypeIdentifier).ToArray();
        }

        public IEnumerable<INetworkNodeProvider<INetworkNode>> GetNetworkNodeProviders()
        {
            // Each enumeration calls every factory again. GroupBy keeps the first provider per
            // NetworkNodeProviderIdentifier in list order. For example, if two types both yield
            // providers with identifier A, only the provider from the earlier type is returned.
            return _availableDeviceTypeInformation
                .Select(p => p.NetworkNodeProviderFactory())
                .GroupBy(provider => provider.NetworkNodeProviderIdentifier)
                .Select(group => group.First());
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        public bool TryGetDeviceTypeInformation(INetworkNodeProvider<INetworkNode> networkNodeProvider, INetworkNode networkNode, out DeviceTypeInformation deviceTypeInformation)
        {
            // Because && short-circuits, Contains only runs after a non-null result. If the
            // resolver returns a type outside this instance's set, the method returns false but
            // the out value still holds that type.
            return DeviceTypeInformationProviderProvider.TryGetDeviceTypeInformation(networkNodeProvider, networkNode, out deviceTypeInformation) && _deviceNetworkNodeProviderIdentifiers.Contains(deviceTypeInformation.TypeIdentifier);
        }

        public IEnumerable<DeviceTypeInformation> GetAllDeviceTypesInformation()
        {
            return _availableDeviceTypeInformation;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
        public bool TryGetDeviceTypeInformation(Common.Configuration.Hardware.IDevice device, Guid networkNodeIdentifier, out DeviceTypeInformation deviceTypeInformation)
        {
            // Same rule as the node overload: the global resolver answers first, then the GUID
            // must be in this instance's set.
            return DeviceTypeInformationProviderProvider.TryGetDeviceTypeInformation(device, networkNodeIdentifier, out deviceTypeInformation) && _deviceNetworkNodeProviderIdentifiers.Contains(deviceTypeInformation.TypeIdentifier);
        }

    }

    public static class DeviceTypeInformationProviderProvider
    {
        static DeviceTypeInformationProviderProvider()
        {
            _providers = new List<IDeviceTypeInformationProvider>();
        }

        private static readonly List<IDeviceTypeInformationProvider> _providers;

        /// <summary>
        /// No duplicate check; registering the same resolver twice only adds a second entry with
        /// equal priority.
        /// </summary>
        public static void RegisterDeviceTypeInformationProvider(IDeviceTypeInformationProvider provider)
        {
            _providers.Add(provider);
        }

        public static bool TryGetDeviceTypeInformation(INetworkNodeProvider<INetworkNode> networkNodeProvider, INetworkNode networkNode, out DeviceTypeInformation deviceTypeInformation)
        {
            // MaxBy yields null when no resolver applies and keeps the earliest registered one on
            // a priority tie. For example, applicable resolvers with priorities 1, 5 and 5 yield
            // the first one with priority 5. networkNode is only used to test applicability.
            var provider = _providers.Where(provider => provider.IsApplicable(networkNodeProvider, networkNode)).MaxBy(provider => provider.Priority);

            if (provider == null)
            {
                deviceTypeInformation = null;
                return false;
            }

            // A null result of the chosen provider counts as not found.
            deviceTypeInformation = provider.GetDeviceTypeInformation(networkNodeProvider);
            return deviceTypeInformation != null;
        }

        public static bool TryGetDeviceTypeInformation(Common.Configuration.Hardware.IDevice device, Guid networkNodeIdentifier, out DeviceTypeInformation deviceTypeInformation)
        {
            // Same selection as the node overload, using IsApplicable(device).
            // networkNodeIdentifier is passed only to the chosen resolver.
            var provider = _providers.Where(provider => provider.IsApplicable(device)).MaxBy(provider => provider.Priority);

            if (provider == null)
            {
                deviceTypeInformation = null;
                return false;
            }

            deviceTypeInformation = provider.GetDeviceTypeInformation(device, networkNodeIdentifier);
            return deviceTypeInformation != null;
        }
    }
}

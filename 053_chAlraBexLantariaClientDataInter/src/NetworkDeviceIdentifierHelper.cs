/*
 * Turns connectable devices into network device identifiers. It first resolves the device type
 * information, then picks the identifier kind from the connection mode: a manual identifier from a
 * parsed IP address, or a discovered identifier from a node identifier looked up by serial number.
 * Failures are logged and return false. BuildNetworkDevices keeps only the devices that succeed.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using System;
using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;

public static class NetworkDeviceIdentifierHelper
{
	private static readonly Logger _logger = LoggerProvider.GetLogger("NetworkDeviceIdentifierHelper");

	/// <summary>
	/// One provider instance is shared by every call.
	/// </summary>
	private static readonly DeviceTypeInformationProvider _deviceTypeInformationProvider = new DeviceTypeInformationProvider();

	public static bool TryBuildNetworkDevice(IConnectableDevice device, out NetworkDeviceIdentifier networkDeviceIdentifier)
	{
		networkDeviceIdentifier = null;
		// Both connection modes need type information, so a device without it fails before its
		// mode is checked.
		if (_deviceTypeInformationProvider.TryGetDeviceTypeInformation(device, device.NetworkNodeIdentifier, out var deviceTypeInformation))
		{
			switch (device.ConnectionMode)
			{
			case ConnectionMode.HostNameOrIpAddress:
			{
				// Host names fail TryParse, so only literal IPv4 or IPv6 addresses produce an
				// identifier.
				if (device.HostNameOrAddress != null && IPAddress.TryParse(device.HostNameOrAddress, out var ipAddress))
				{
					networkDeviceIdentifier = new ManualDeviceIdentifier(deviceTypeInformation, ipAddress, device);
					return true;
				}
				_logger.Error("Cannot create ManualDeviceIdentifier. The HostNameOrAddress is invalid", device);
				return false;
			}
			case ConnectionMode.BonjourDiscovery:
			{
				if (NetworkNodeIdentifiersProvider.TryGetNetworkNodeIdentifier(device, device.SerialNumber, out var networkNodeIdentifier))
				{
					networkDeviceIdentifier = new DiscoveredDeviceIdentifier(networkNodeIdentifier, device.SerialNumber, deviceTypeInformation, device);
					return true;
				}
				_logger.Error("Cannot create DiscoveredDeviceIdentifier. Missing cache discovery params", device);
				return false;
			}
			default:
				// Any other mode throws instead of returning false, so the exception also
				// propagates out of BuildNetworkDevices.
				throw new ArgumentOutOfRangeException();
			}
		}
		_logger.Error("Cannot determine DeviceTypeInformation for device", device);
		return false;
	}

	public static IEnumerable<NetworkDeviceIdentifier> BuildNetworkDevices(IEnumerable<IConnectableDevice> devices)
	{
		// The input is enumerated once, eagerly, and devices that fail are dropped, leaving only
		// their logged errors.
		List<NetworkDeviceIdentifier> list = new List<NetworkDeviceIdentifier>();
		foreach (IConnectableDevice device in devices)
		{
			if (TryBuildNetworkDevice(device, out var networkDeviceIdentifier))
			{
				list.Add(networkDeviceIdentifier);
			}
		}
		return list;
	}
}

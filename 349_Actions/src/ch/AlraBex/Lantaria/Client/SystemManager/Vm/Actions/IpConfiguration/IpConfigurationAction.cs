/*
 * Keeps an editable copy of a device's per-interface IP settings and writes it back as a whole.
 * The copy is loaded lazily from the subclass's GetIpConfiguration the first time Interfaces is
 * read. It is written back as a freshly built configuration through SetIpConfiguration when
 * Execute runs. Each nested Interface copies one device interface into settable properties and
 * holds its owning action, so its validators can compare it against the sibling interfaces.
 * Execute reads the cached array directly, so Interfaces must have been read before it is called.
 */
using ch.AlraBex.Lantaria.Xnp;
using System;
using System.Linq;
using System.Net;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration
{
	public abstract class IpConfigurationAction
	{
		private readonly ISystemManagerNode _device;

		/// <summary>
		/// Filled once by the Interfaces getter; edits made through the returned Interface objects
		/// stay here until Execute copies them out.
		/// </summary>
		private Interface[] _interfaces;

		public class Interface
		{
			/// <summary>
			/// Owning action, used to reach sibling interfaces for the duplicate and overlap checks
			/// and to look up the display name.
			/// </summary>
			private readonly IpConfigurationAction _action;

			public string DisplayName { get; }

			public string SystemName { get; }

			public XnpDeviceIpConfiguration.InterfaceMode Mode { get; set; }

			public XnpDeviceIpConfiguration.EthernetConnectorPosition EthernetConnectorPosition { get; set; }

			public XnpDeviceIpConfiguration.EthernetConnectorAvailability EthernetConnectorAvailability { get; set; }

			public string IpAddress { get; set; }

			public string SubnetMask { get; set; }

			public string DefaultGateway { get; set; }

			internal Interface(XnpDeviceIpConfiguration.Interface currentInterface, IpConfigurationAction action)
			{
				_action = action;
				// With a null source the interface gets DHCP, rear connector and empty address
				// strings, while SystemName and DisplayName stay null.
				if (currentInterface != null)
				{
					SystemName = currentInterface.Name;
					DisplayName = _action.GetInterfaceDisplayName(action._device, currentInterface.Name);
					// GetInterfaceDisplayName returns null in the base class, so without an
					// override the system name is shown.
					if (string.IsNullOrEmpty(DisplayName))
					{
						DisplayName = SystemName;
					}
					Mode = currentInterface.Mode;
					EthernetConnectorPosition = currentInterface.EthernetConnectorPosition;
					EthernetConnectorAvailability = currentInterface.EthernetConnectorAvailability;
					IpAddress = currentInterface.Address;
					SubnetMask = currentInterface.NetMask;
					DefaultGateway = currentInterface.Gateway;
				}
				else
				{
					Mode = XnpDeviceIpConfiguration.InterfaceMode.Dhcp;
					EthernetConnectorPosition = XnpDeviceIpConfiguration.EthernetConnectorPosition.Rear;
					EthernetConnectorAvailability = XnpDeviceIpConfiguration.EthernetConnectorAvailability.No;
					IpAddress = string.Empty;
					SubnetMask = string.Empty;
					DefaultGateway = string.Empty;
				}
			}

			public bool IsValidIpAddress(string value, out string errorMessage)
			{
				if (value == null || !value.IsValidIpAddress())
				{
					errorMessage = IpConfigurationResources.ErrorMsg_EmptyOrInvalidIpAddress;
					return false;
				}

				IPAddress address = IPAddress.Parse(value);
				foreach (Interface @interface in _action.Interfaces.Where(i => i != this && i.Mode == XnpDeviceIpConfiguration.InterfaceMode.Static))
				{
					if (@interface.IpAddress.IsValidIpAddress())
					{
						IPAddress otherIpAddress = IPAddress.Parse(@interface.IpAddress);
						if (address.Equals(otherIpAddress))
						{
							errorMessage = string.Format(IpConfigurationResources.ErrorMsg_IpAddressAlreadyUsed, @interface.DisplayName);
							return false;
						}
					}
				}

				errorMessage = string.Empty;
				return true;
			}

			/// <summary>
			/// The mask first goes through IsValidIpAddress, so it is also rejected when it equals
			/// another static interface's address before its form is checked.
			/// </summary>
			public bool IsValidSubnetMask(string value, out string errorMessage)
			{
				if (IsValidIpAddress(value, out errorMessage))
				{
					if (IPAddress.Parse(value).IsValidSubnetMask())
					{
						errorMessage = string.Empty;
						return true;
					}

					errorMessage = IpConfigurationResources.ErrorMsg_InvalidSubnetMask;
					return false;

				}
				return false;
			}

			/// <summary>
			/// An empty gateway is accepted. If the interface address or mask fails, errorMessage
			/// is reset to empty and false is returned, so the caller gets no message for that
			/// case.
			/// </summary>
			public bool IsValidGateway(string gateway, string ipAddress, string subnetMask, out string errorMessage)
			{
				if (string.IsNullOrEmpty(gateway))
				{
					errorMessage = string.Empty;
					return true;
				}

				if (IsValidIpAddress(gateway, out errorMessage))
				{
					if (IsValidIpAddress(ipAddress, out errorMessage) && IsValidSubnetMask(subnetMask, out errorMessage))
					{
						IPAddress subnet = IPAddress.Parse(subnetMask);

						// The gateway and the interface address are both compared under the
						// interface's own mask.
						if (IPAddress.Parse(gateway).AreInSameNetwork(subnet, IPAddress.Parse(ipAddress), subnet))
						{
							errorMessage = string.Empty;
							return true;
						}
						errorMessage = IpConfigurationResources.ErrorMsg_GatewayNotInSubnet;
						return false;
					}
					else
					{
						errorMessage = string.Empty;
						return false;
					}
				}
				return false;
			}

			/// <summary>
			/// Only Static needs field checks; a mode outside the four listed throws
			/// NotSupportedException.
			/// </summary>
			public bool IsValid()
			{
				switch (Mode)
				{
					case XnpDeviceIpConfiguration.InterfaceMode.Dhcp:
					case XnpDeviceIpConfiguration.InterfaceMode.BmcFallback:
					case XnpDeviceIpConfiguration.InterfaceMode.BmcDhcp:
						return true;
					case XnpDeviceIpConfiguration.InterfaceMode.Static:
						string errMsg;
						return IsValidIpAddress(IpAddress, out errMsg) && IsValidSubnetMask(SubnetMask, out errMsg) && IsValidGateway(DefaultGateway, IpAddress, SubnetMask, out errMsg) && !IsOtherIpAddressInSameNetwork();
					default:
						throw new NotSupportedException();
				}
			}

			/// <summary>
			/// Returns false when its own address or mask does not parse, so invalid input never
			/// reports an overlap; other interfaces' masks only need to parse as addresses here.
			/// </summary>
			public bool IsOtherIpAddressInSameNetwork()
			{
				if (!IpAddress.IsValidIpAddress(out IPAddress ipAddress) || !SubnetMask.IsValidIpAddress(out IPAddress subnetMask) || !subnetMask.IsValidSubnetMask())
				{
					return false;
				}

				foreach (Interface @interface in _action.Interfaces.Where(i => i != this && i.Mode == XnpDeviceIpConfiguration.InterfaceMode.Static))
				{
					if (@interface.IpAddress.IsValidIpAddress(out IPAddress otherIpAddress) && @interface.SubnetMask.IsValidIpAddress(out IPAddress otherSubnetMask) && ipAddress.AreInSameNetwork(subnetMask, otherIpAddress, otherSubnetMask))
					{
						return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Later reads return the same objects, so edits made by callers persist until Execute.
		/// </summary>
		public Interface[] Interfaces
		{
			get
			{
				if (_interfaces == null)
				{
					XnpDeviceIpConfiguration configuration = GetIpConfiguration(_device);
					_interfaces = configuration.Interfaces.Select(i => new Interface(i, this)).ToArray();
				}
				return _interfaces;
			}
		}

		protected IpConfigurationAction(ISystemManagerNode device)
		{
			_device = device;
		}

		/// <summary>
		/// Builds a new configuration from scratch rather than editing the fetched one, so the
		/// device receives exactly the interfaces and values held in the cache.
		/// </summary>
		public void Execute()
		{
			XnpDeviceIpConfiguration xnpDeviceIpConfiguration = new XnpDeviceIpConfiguration();
			Interface[] interfaces = _interfaces;
			foreach (Interface i in interfaces)
			{
				xnpDeviceIpConfiguration.Interfaces.Add(new XnpDeviceIpConfiguration.Interface(i.SystemName, i.Mode, i.EthernetConnectorPosition, i.EthernetConnectorAvailability, i.IpAddress, i.SubnetMask, i.DefaultGateway));
			}
			SetIpConfiguration(_device, xnpDeviceIpConfiguration);
		}

		protected abstract XnpDeviceIpConfiguration GetIpConfiguration(ISystemManagerNode device);

		protected abstract void SetIpConfiguration(ISystemManagerNode device, XnpDeviceIpConfiguration configuration);

		/// <summary>
		/// Subclasses may override to give a friendlier name; null or empty makes the constructor
		/// fall back to SystemName.
		/// </summary>
		protected virtual string GetInterfaceDisplayName(ISystemManagerNode device, string interfaceName)
		{
			return null;
		}

		/// <summary>
		/// Exposes the get and set error texts for code outside this class.
		/// </summary>
		public static class Resources
		{
			public static string ErrorMsgErrorOnCardWhenGettingIpSettings => IpConfigurationResources.ErrorMsg_ErrorOnCardWhenGettingIpSettings;

			public static string ErrorMsgUnknownErrorWhenGettingIpSettings => IpConfigurationResources.ErrorMsg_UnknownErrorWhenGettingIpSettings;

			public static string ErrorMsgErrorOnCardWhenSettingIpSettings => IpConfigurationResources.ErrorMsg_ErrorOnCardWhenSettingIpSettings;

			public static string ErrorMsgUnknownErrorWhenSettingIpSettings => IpConfigurationResources.ErrorMsg_UnknownErrorWhenSettingIpSettings;
		}
	}
}

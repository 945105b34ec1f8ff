using System.Net.Sockets;

namespace System.Net
{
	public static partial class IPAddressExtension
	{
		public static bool IsValidIpAddress(this string value)
		{
			IPAddress address;
			return value.IsValidIpAddress(out address);
		}

		public static bool IsValidIpAddress(this string value, out IPAddress address)
		{
			address = null;
			if (string.IsNullOrWhiteSpace(value) || value.Split('.').Length != 4)
			{
				return false;
			}
			IPAddress parsed;
			if (!IPAddress.TryParse(value.Trim(), out parsed) || parsed.AddressFamily != AddressFamily.InterNetwork)
			{
				return false;
			}
			address = parsed;
			return true;
		}

		public static bool IsValidSubnetMask(this IPAddress subnetMask)
		{
			if (subnetMask == null || subnetMask.AddressFamily != AddressFamily.InterNetwork)
			{
				return false;
			}
			uint mask = ToUInt32(subnetMask);
			if (mask == 0)
			{
				return false;
			}
			uint hostBits = ~mask;
			return (hostBits & (hostBits + 1)) == 0;
		}

		public static bool AreInSameNetwork(this IPAddress address, IPAddress subnetMask, IPAddress otherAddress, IPAddress otherSubnetMask)
		{
			uint commonMask = ToUInt32(subnetMask) & ToUInt32(otherSubnetMask);
			return (ToUInt32(address) & commonMask) == (ToUInt32(otherAddress) & commonMask);
		}

		private static uint ToUInt32(IPAddress address)
		{
			byte[] bytes = address.GetAddressBytes();
			return (uint)((bytes[0] << 24) | (bytes[1] << 16) | (bytes[2] << 8) | bytes[3]);
		}
	}
}

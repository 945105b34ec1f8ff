using System.Collections.Generic;

namespace System.Net
{
	public static partial class IPAddressExtension
	{
		public static bool ParseAddresses(string text, out IPAddress[] addresses, char separator)
		{
			List<IPAddress> result = new List<IPAddress>();
			addresses = new IPAddress[0];
			if (string.IsNullOrWhiteSpace(text))
			{
				return false;
			}
			foreach (string part in text.Split(separator))
			{
				string token = part.Trim();
				if (token.Length == 0)
				{
					continue;
				}
				IPAddress address;
				if (!IPAddress.TryParse(token, out address))
				{
					int portIndex = token.LastIndexOf(':');
					if (portIndex <= 0 || !ushort.TryParse(token.Substring(portIndex + 1), out _) || !IPAddress.TryParse(token.Substring(0, portIndex).Trim('[', ']'), out address))
					{
						return false;
					}
				}
				result.Add(address);
			}
			addresses = result.ToArray();
			return addresses.Length > 0;
		}
	}
}

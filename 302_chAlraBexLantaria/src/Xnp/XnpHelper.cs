using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace ch.AlraBex.Lantaria.Xnp
{
	public static class XnpHelper
	{
		public static bool IsNtpEnabled(this IEnumerable<IPAddress> ntpIpAddresses)
		{
			if (ntpIpAddresses == null)
			{
				return false;
			}
			return ntpIpAddresses.Any((IPAddress address) => address != null && !address.Equals(IPAddress.Any));
		}

		public static IEnumerable<IPAddress> ParseNtpIpAddresses(string text, out bool areAllIpValid)
		{
			List<IPAddress> addresses = new List<IPAddress>();
			areAllIpValid = true;
			if (string.IsNullOrEmpty(text))
			{
				return addresses;
			}
			foreach (string part in text.Split(';', ','))
			{
				string token = part.Trim();
				if (token.Length == 0)
				{
					continue;
				}
				IPAddress address;
				if (token.IsValidIpAddress(out address))
				{
					addresses.Add(address);
				}
				else
				{
					areAllIpValid = false;
				}
			}
			return addresses;
		}
	}
}

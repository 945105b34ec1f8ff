/*
 * Converts transport enum values to localized display text and to and from the device's exact
 * spellings "Ethernet" and "IPv4"; any other value throws.
 */
using System;
using ch.AlraBex.Lantaria.Xnp.Properties;

namespace ch.AlraBex.Lantaria.Xnp;
using Resources = ch.AlraBex.Lantaria.Xnp.Properties.Resources;

public static class TimeSynchronizationTransportExtension
{
	private const string TRANSPORT_ETHERNET = "Ethernet";

	private const string TRANSPORT_IPV4 = "IPv4";

	public static string ToLocalizedString(this TimeSynchronizationTransport transport)
	{
		// Values other than Ethernet and Ipv4 throw NotSupportedException here, while the two
		// device conversions throw ArgumentOutOfRangeException.
		return transport switch
		{
			TimeSynchronizationTransport.Ethernet => Resources.TimeSynchronizationTransport_Ethernet, 
			TimeSynchronizationTransport.Ipv4 => Resources.TimeSynchronizationTransport_Ipv4, 
			_ => throw new NotSupportedException(), 
		};
	}

	public static string ToDeviceValue(this TimeSynchronizationTransport transport)
	{
		return transport switch
		{
			TimeSynchronizationTransport.Ethernet => "Ethernet", 
			TimeSynchronizationTransport.Ipv4 => "IPv4", 
			_ => throw new ArgumentOutOfRangeException("transport", transport, null), 
		};
	}

	public static TimeSynchronizationTransport FromDeviceValue(string transport)
	{
		// Comparison is case-sensitive, so "ipv4" or "IPV4" throws rather than mapping to Ipv4,
		// and PtpConfiguration.TryParse lets this exception propagate.
		return transport switch
		{
			"Ethernet" => TimeSynchronizationTransport.Ethernet, 
			"IPv4" => TimeSynchronizationTransport.Ipv4, 
			_ => throw new ArgumentOutOfRangeException("transport", transport, null), 
		};
	}
}

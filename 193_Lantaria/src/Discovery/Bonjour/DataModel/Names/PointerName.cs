/*
 * Reverse-lookup name derived from an IP address, with labels computed on each call rather than
 * stored. The string and stream constructors both reach FromLabels, which throws, so only the
 * IPAddress constructor yields an instance. Equality and hashing use the address alone.
 */
using Lantaria.Discovery.Bonjour.DataModel.Labels;
using Lantaria.Discovery.Bonjour.DataModel.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Lantaria.Discovery.Bonjour.DataModel.Names;

/// <summary>
/// Names used for IP address look up.
/// See RFC 1035 3.5
/// </summary>
public class PointerName : AbstractName, IEquatable<PointerName>
{
	public IPAddress IpAddress { get; }

	public PointerName(IPAddress ipAddress)
	{
		IpAddress = ipAddress;
	}

	public PointerName(IStreamDeserializer serializer)
	{
		ReadFromStream(serializer);
	}

	public PointerName(string fullName)
		: base(@fullName)
	{
	}

	public override IEnumerable<ILabel> ToLabels()
	{
		return IpAddress.AddressFamily == AddressFamily.InterNetwork ? ToIpV4Labels() : ToIpV6Labels();
	}

	private static readonly SimpleLabel Arpa = new("arpa");
	private static readonly SimpleLabel InAddr = new("in-addr");
	private static readonly SimpleLabel IP6 = new("ip6");

	public override bool Equals(object obj)
	{
		return Equals(obj as PointerName);
	}

	public bool Equals(PointerName other)
	{
		if (other == null)
			return false;

		if (ReferenceEquals(this, other))
			return true;

		return object.Equals(IpAddress, other.IpAddress);
	}

	public override int GetHashCode()
	{
		var ipAddress = IpAddress;
		if (ipAddress == null)
			return 0;

		return ipAddress.GetHashCode();
	}

	protected override void FromLabels(IEnumerable<ILabel> labels)
	{
		throw new NotSupportedException("Pointer names cannot be built from labels.");
	}

	private IEnumerable<ILabel> ToIpV6Labels()
	{
		var simpleLabels = new List<SimpleLabel>();

		// Each byte becomes two lowercase hex digits, giving 32 characters for an IPv6 address;
		// these are emitted last-first as one-digit labels, so ::1 starts 1.0.0 and ends ip6.arpa.
		var bytes = string.Concat(IpAddress.GetAddressBytes().Select(b => b.ToString("x2", System.Globalization.CultureInfo.InvariantCulture))).ToCharArray();
		for (int i = bytes.Length - 1; i >= 0; i--)
		{
			simpleLabels.Add(new SimpleLabel(bytes[i].ToString(System.Globalization.CultureInfo.InvariantCulture)));
		}

		simpleLabels.Add(IP6);
		simpleLabels.Add(Arpa);

		return simpleLabels;
	}

	private IEnumerable<ILabel> ToIpV4Labels()
	{
		var simpleLabels = new List<SimpleLabel>();

		// Splits the dotted text of the address into its four octets, which are then added in
		// reverse order.
		var bytes = IpAddress.ToString().Split('.');
		for (int i = bytes.Length - 1; i >= 0; i--)
		{
			simpleLabels.Add(new SimpleLabel(bytes[i]));
		}

		simpleLabels.Add(InAddr);
		simpleLabels.Add(Arpa);

		return simpleLabels;
	}
}

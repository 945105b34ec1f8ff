using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Names;

/// <summary>
/// Mail exchange standard format used in mail rr.
/// See RFC 1035 3.3.9
/// </summary>
public class MailExchange : ISerializableToStream, System.IEquatable<MailExchange>
{
	/// <summary>
	/// Get the mail exchange preference.
	/// The smaller the preference, the more important the mail exchange is.
	/// </summary>
	public System.UInt16 Preference { get; private set; }

	/// <summary>
	/// The mail exchange host name
	/// </summary>
	public HostName HostName { get; private set; }

	public MailExchange(System.UInt16 preference, HostName hostName)
	{
		Preference = preference;
		HostName = hostName;
	}

	public MailExchange(IStreamDeserializer serializer)
	{
		ReadFromStream(serializer);
	}

	public override string ToString()
	{
		// The host name comes first here, unlike the stream order.
		return string.Format("{0} {1}", HostName, Preference);
	}

	/// <summary>
	/// The preference is written before the host name. ReadFromStream must read them in the same
	/// order.
	/// </summary>
	public void WriteToStream(IStreamSerializer serializer)
	{
		serializer.Write(Preference);
		HostName.WriteToStream(serializer);
	}

	public void ReadFromStream(IStreamDeserializer serializer)
	{
		Preference = serializer.ReadUShort();
		HostName = new HostName(serializer);
	}

	public ushort GetDataSize(ISerializationSize serializer)
	{
		// The size is that of the ushort preference plus the encoded host name.
		return (ushort) (serializer.GetDataSizeOf(Preference) + HostName.GetDataSize(serializer));
	}

	public override bool Equals(object obj)
	{
		if (obj == null)
			return false;

		if (ReferenceEquals(this, obj))
			return true;

		// Types must match exactly, so a subclass instance never equals a MailExchange.
		if (obj.GetType() != this.GetType())
			return false;

		return Equals((MailExchange)obj);
	}

	public bool Equals(MailExchange other)
	{
		if (other == null)
			return false;

		if (ReferenceEquals(this, other))
			return true;

		return Preference == other.Preference && object.Equals(this.HostName, other.HostName);
	}

	public override int GetHashCode()
	{
		unchecked
		{
			// Uses the same fields as Equals, combined with multiplier 397.
			var hashCode = Preference.GetHashCode();
			hashCode = (hashCode * 397) ^ (this.HostName != null ? this.HostName.GetHashCode() : 0);
			return hashCode;
		}
	}
}

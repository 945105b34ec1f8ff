/*
 * Identifies the sender of a message by IP address and port. Equality and hashing cover both, so
 * the same sender seen twice compares equal and hashes alike.
 */
using System.Net;

namespace Lantaria.Discovery.Bonjour.MDns.Data;

public class Source : IEquatable<Source>
{
    public Source(IPAddress address, int port)
    {
        Address = address;
        Port = port;
    }

    public IPAddress Address { get; private set; }
    public int Port { get; private set; }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((Source) obj);
    }

    public bool Equals(Source other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // IPAddress compares by value through its own Equals, and a different port makes a
        // different source.
        return Equals(Address, other.Address) && Port == other.Port;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            int hashCode = (Address != null ? Address.GetHashCode() : 0);
            // Uses the same 397 mixing as the other equality types; unchecked allows wraparound.
            hashCode = (hashCode * 397) ^ Port;
            return hashCode;
        }
    }

    public override string ToString()
    {
        // Formats as address, colon, port; IPv6 addresses are written without brackets.
        return Address + ":" + Port;
    }
}

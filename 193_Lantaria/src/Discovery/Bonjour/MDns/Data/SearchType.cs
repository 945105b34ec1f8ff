/*
 * Describes what a query looks for: a name, a record type and a query class. Equality and hashing
 * cover all three fields, so identical searches match in sets and dictionaries.
 */
using Lantaria.Discovery.Bonjour.DataModel.Names;
using NetMulticastDNS.Messages;

namespace Lantaria.Discovery.Bonjour.MDns.Data;

public class SearchType : IEquatable<SearchType>
{
    public IName Name { get; set; }
    public InternetClassType InternetClassType { get; set; }
    public QClass QClass { get; set; }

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

        return Equals((SearchType) obj);
    }

    public bool Equals(SearchType other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Names compare through their own Equals, so two null names count as equal.
        return Equals(Name, other.Name) && InternetClassType == other.InternetClassType && QClass == other.QClass;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            int hashCode = Name != null ? Name.GetHashCode() : 0;
            // Multiplying by the odd prime 397 before each XOR mixes the fields, so moving a value
            // from one field to another tends to change the hash. The unchecked block lets the
            // product wrap instead of throwing.
            hashCode = (hashCode * 397) ^ (int) InternetClassType;
            hashCode = (hashCode * 397) ^ (int) QClass;
            return hashCode;
        }
    }

    public static bool operator ==(SearchType left, SearchType right)
    {
        // The static object.Equals handles null on either side before calling the instance Equals,
        // so comparing with null does not throw.
        return Equals(left, right);
    }

    public static bool operator !=(SearchType left, SearchType right)
    {
        return !Equals(left, right);
    }
}

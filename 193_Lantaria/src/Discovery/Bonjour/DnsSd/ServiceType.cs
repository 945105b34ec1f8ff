/*
 * Wraps a DNS-SD service type name, including the one used to browse for all types
 * (SEARCH_SERVICE_TYPE). It gives the name value equality so it can serve as a dictionary or set
 * key.
 */
using Lantaria.Discovery.Bonjour.DataModel.Ressources;
using Lantaria.Discovery.Bonjour.MDns;

namespace Lantaria.Discovery.Bonjour.DnsSd;

/// <summary>
/// Represents a service.
/// </summary>
public class ServiceType : IEquatable<ServiceType>
{
    public const string SEARCH_SERVICE_TYPE = "_services._dns-sd._udp.local";

    public ServiceType(string name)
    {
        Name = name;
    }

    /// <summary>
    /// Empty constructor to be able to deserialize the object.
    /// </summary>
    public ServiceType()
    {
    }

    public string Name { get; set; }

    public override string ToString()
    {
        return Name;
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as ServiceType);
    }

    public bool Equals(ServiceType other)
    {
        if (other == null)
        {
            return false;
        }

        // Names compare ordinally and case-sensitively. Two types with null names are equal, which
        // matches the hash of 0 below.
        return ReferenceEquals(this, other) || string.Equals(Name, other.Name);
    }

    public override int GetHashCode()
    {
        if (Name == null)
        {
            return 0;
        }

        return Name.GetHashCode();
    }
}

/*
 * Holds a fixed set of resource records, plus address records built on demand for a service's
 * current IP addresses. RefreshResourcesWithAddresses must be called before AllResources is read,
 * because AllResources stays null until then. Each call rebuilds it from the stored records and
 * the given addresses. Equality rests only on the Guid drawn at construction, so two groups with
 * identical records still differ, and a group keeps its identity while its records are refreshed.
 */
using System.Net;
using Lantaria.Discovery.Bonjour.DataModel.Ressources;

namespace Lantaria.Discovery.Bonjour.MDns.Data;

public class ResourcesGroup : IEquatable<ResourcesGroup>
{
    private readonly Func<IPAddress, InternetProtocolAddressGenericResourceRecord> m_funcToGenerateAResources;

    public ResourcesGroup(IEnumerable<IResource> resources, Func<IPAddress, InternetProtocolAddressGenericResourceRecord> funcToGenerateAResources)
    {
        m_funcToGenerateAResources = funcToGenerateAResources;
        // The records are copied into a new list, so later changes to the caller's sequence do not
        // reach this group.
        Resources = resources.ToList();
        Identifier = Guid.NewGuid();
    }

    public Guid Identifier { get; private set; }

    /// <summary>
    /// This is all the resources, including the given resources and internetProtocol addresses.
    /// </summary>
    public IEnumerable<IResource> AllResources { get; private set; }

    private IEnumerable<IResource> Resources { get; }

    public void RefreshResourcesWithAddresses(IEnumerable<IPAddress> serviceAddresses)
    {
        // With no addresses, only the stored records are exposed.
        if (serviceAddresses == null || !serviceAddresses.Any())
        {
            AllResources = Resources;
        }
        else
        {
            // The supplied factory makes one address record per service address, appended after
            // the stored records. For example, 2 records and 3 addresses give 5.
            AllResources = Resources.Concat(serviceAddresses.Select(a => m_funcToGenerateAResources(a)))
                .ToList();
        }
    }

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

        return Equals((ResourcesGroup) obj);
    }

    public bool Equals(ResourcesGroup other)
    {
        if (other == null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        return Identifier.Equals(other.Identifier);
    }

    public override int GetHashCode()
    {
        return Identifier.GetHashCode();
    }
}

/*
 * Adapts a boolean entity into a communication-interface mappable item, passing through the
 * entity's type name and name; two adapters count as equal when they wrap equal entities.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters;

public class DmsBooleanEntityCommunicationInterfaceMappableItem(IBooleanEntity entity)
    : ICommunicationInterfaceMappableItem
{
    public IBooleanEntity Entity { get; } = entity;

    public string TypeDescription
    {
        get
        {
            return this.Entity.TypeName;
        }
    }

    public string Name
    {
        get
        {
            return this.Entity.Name;
        }
    }

    public bool Equals(DmsBooleanEntityCommunicationInterfaceMappableItem? other)
    {
        return other != null && object.Equals(this.Entity, other.Entity);
    }

    public bool Equals(ICommunicationInterfaceMappableItem? other)
    {
        // Any other implementation of the interface becomes null through this cast and so compares
        // unequal.
        return this.Equals(other as DmsBooleanEntityCommunicationInterfaceMappableItem);
    }

    public override bool Equals(object? obj)
    {
        return this.Equals(obj as DmsBooleanEntityCommunicationInterfaceMappableItem);
    }

    /// <summary>
    /// Hashing the wrapped entity keeps this consistent with Equals, so equal adapters land
    /// together in sets and dictionaries.
    /// </summary>
    public override int GetHashCode() => this.Entity.GetHashCode();

}

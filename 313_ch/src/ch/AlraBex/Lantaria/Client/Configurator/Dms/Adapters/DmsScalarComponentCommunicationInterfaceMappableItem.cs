/*
 * Adapts a DMS scalar component into a scalar mappable item, exposing its name and its data
 * entity's type as text; equality and hashing rest on the wrapped component.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters;

public class DmsScalarComponentCommunicationInterfaceMappableItem(IDmsScalarComponent scalarComponent)
    : IScalarCommunicationInterfaceMappableItem
{
    public IDmsScalarComponent ScalarComponent { get; } = scalarComponent;

    /// <summary>
    /// This explicit implementation hands out the same object typed as IScalarComponent to
    /// interface callers, while the public property keeps the DMS type.
    /// </summary>
    IScalarComponent IScalarCommunicationInterfaceMappableItem.ScalarComponent => this.ScalarComponent;

    public string TypeDescription
    {
        get
        {
            // The ! only silences the nullable warning on ToString's result; no check is made.
            return this.ScalarComponent.DataEntity.Type.ToString()!;
        }
    }

    public string Name
    {
        get
        {
            return this.ScalarComponent.Name;
        }
    }

    public bool Equals(DmsScalarComponentCommunicationInterfaceMappableItem? other)
    {
        // object.Equals compares the wrapped components, so two adapters around the same component
        // count as one item.
        return other != null && object.Equals(this.ScalarComponent, other.ScalarComponent);
    }

    public bool Equals(ICommunicationInterfaceMappableItem? other)
    {
        return this.Equals(other as DmsScalarComponentCommunicationInterfaceMappableItem);
    }

    public override bool Equals(object? obj)
    {
        return this.Equals(obj as DmsScalarComponentCommunicationInterfaceMappableItem);
    }

    public override int GetHashCode() => this.ScalarComponent.GetHashCode();
}

/*
 * Wraps a scalar component so it can be offered for mapping, with identity defined by the wrapped
 * component. Two items are equal when their components are equal, and the hash code is the
 * component's own.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
  public
    class
    ScalarComponentCommunicationInterfaceMappableItem : IScalarCommunicationInterfaceMappableItem, IEquatable<ICommunicationInterfaceMappableItem>
  {
    #region Properties

    public
      IScalarComponent
       ScalarComponent { get; }
    public
      string
       TypeDescription
       {
      get => ScalarComponent.DataEntity.Type.ToString();
    }

    public
      string
       Name
       {
      get => ScalarComponent.Name;
    }

    #endregion

    #region Constructors

    public ScalarComponentCommunicationInterfaceMappableItem(IScalarComponent scalarComponent)
    {
      ScalarComponent = scalarComponent;
    }

    #endregion

    #region Methods

    public bool Equals(ScalarComponentCommunicationInterfaceMappableItem other)
    {
      // A null argument compares unequal. The static object.Equals also treats two null components
      // as equal.
      return other != null && Equals(ScalarComponent, other.ScalarComponent);
    }

    public bool Equals(ICommunicationInterfaceMappableItem other)
    {
      // Items of any other mappable type become null here and so compare unequal.
      return Equals(other as ScalarComponentCommunicationInterfaceMappableItem);
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as ScalarComponentCommunicationInterfaceMappableItem);
    }

    public override int GetHashCode()
    {
      return ScalarComponent.GetHashCode();
    }

    #endregion
  }
}

/*
 * Base graph node for any configured data entity: exposes the entity's IsDisabled flag as an
 * editable bound property and its PhysicalQuantity as a read-only one, and adds one dependency
 * between two StringTable-named items after the inherited ones.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;

public abstract class DataEntityGraphNode<T> : ConfigurationNodeGraphNode<T>
  where T : DataEntity
{
  private class IsDisabledProperty : ConfiguratorGraphNodeBindableProperty<T, bool>
  {
    public IsDisabledProperty(BaseConfiguratorGraphNode<T> graphNode)
      : base(graphNode, StringTable.Get(29194))
    {
    }

    protected override bool GetValue(T node)
    {
      return node.IsDisabled;
    }

    protected override void SetValue(T node, bool value)
    {
      node.IsDisabled = value;
    }
  }

  /// <summary>
  /// Only GetValue is overridden, as the read-only base needs no setter, so the quantity cannot be
  /// changed through this node.
  /// </summary>
  private class PhysicalQuantityProperty : ReadonlyConfiguratorGraphNodeBindableProperty<T, PhysicalQuantity>
  {
    public PhysicalQuantityProperty(BaseConfiguratorGraphNode<T> graphNode)
      : base(graphNode, StringTable.Get(29239))
    {
    }

    protected override PhysicalQuantity GetValue(T node)
    {
      return node.PhysicalQuantity;
    }
  }

  protected DataEntityGraphNode(T dataEntity)
    : base(dataEntity)
  {
  }

  protected override void RegisterProperties()
  {
    RegisterProperty(new IsDisabledProperty(this));
    RegisterProperty(new PhysicalQuantityProperty(this));
    base.RegisterProperties();
  }

  /// <summary>
  /// Calls base first, so this dependency is added after the inherited ones, the reverse of the
  /// order used in RegisterProperties.
  /// </summary>
  protected override void RegisterDependencies()
  {
    base.RegisterDependencies();
    RegisterDependency(StringTable.Get(29421), StringTable.Get(29213));
  }
}

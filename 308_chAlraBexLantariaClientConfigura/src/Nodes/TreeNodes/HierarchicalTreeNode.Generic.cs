/*
 * Typed variant of the hierarchical tree node: the parent is held in the strongly typed Parent
 * property and read back through GetParent, while the untyped SetParent is refused, so callers
 * must assign Parent directly.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes
{
    public abstract class HierarchicalTreeNode<TGraphNode, TObject, TParent> :
        BaseHierarchicalTreeNode<TGraphNode, TObject>
        where TGraphNode : BaseConfiguratorGraphNode<TObject>
        where TObject : IConfigurationNode
        where TParent : HierarchicalTreeNode
    {
        public TParent Parent { get; set; }

        protected HierarchicalTreeNode(TGraphNode graphNode, ConfigurationView view, IConfiguratorTreeFactory factory) : base(graphNode, view, factory)
        {
        }

        protected override TParentValue GetParent<TParentValue>()
        {
            // The cast through object lets TParent be converted to any requested type; a null
            // Parent comes back as null, and a non-null Parent of another type throws
            // InvalidCastException.
            return (TParentValue)(object)Parent;
        }

        protected internal override void SetParent(HierarchicalTreeNode parentNode)
        {
            throw new System.NotSupportedException();
        }
    }
}

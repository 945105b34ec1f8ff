using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes.DmsNodes
{
    internal enum TreeRelationType
    {
        Assignment
    }

    internal abstract class TreeRelation
    {
        public TreeRelationType RelationType { get; }

        public IConfiguratorGraphNode Node { get; }

        protected TreeRelation(TreeRelationType relationType, IConfiguratorGraphNode node)
        {
            RelationType = relationType;
            Node = node;
        }
    }

    internal class PropertyBasedTreeRelation<TSource, TTarget> : TreeRelation
    {
        private readonly Func<TSource, TTarget> _property;

        public PropertyBasedTreeRelation(TreeRelationType relationType, IConfiguratorGraphNode node, Func<TSource, TTarget> property)
            : base(relationType, node)
        {
            _property = property;
        }
    }

    internal class PropertyBasedDataModelRelation<TSource, TTarget> : PropertyBasedTreeRelation<TSource, TTarget>
    {
        public PropertyBasedDataModelRelation(TreeRelationType relationType, IConfiguratorGraphNode node, Func<TSource, TTarget> property)
            : base(relationType, node, property)
        {
        }
    }
}

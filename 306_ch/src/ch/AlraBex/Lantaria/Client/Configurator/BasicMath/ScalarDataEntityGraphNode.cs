/*
 * Graph node for a scalar data entity that takes all of its editable properties from
 * DataEntityGraphNode.
 */
using ch.AlraBex.Lantaria.Configuration.BasicMath;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath
{
    class ScalarDataEntityGraphNode : DataEntityGraphNode<ScalarDataEntity>
    {
        public ScalarDataEntityGraphNode(ScalarDataEntity dataEntity)
            : base(dataEntity)
        {
        }
    }
}

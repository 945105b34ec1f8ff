/*
 * Wraps an OpcUaScalarDataEntity in the standard data entity graph node and adds no properties of
 * its own, so the entity gets exactly the base node's behaviour.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.OpcUa;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Nodes.GraphNodes
{
    class OpcUaScalarDataEntityGraphNode : DataEntityGraphNode<OpcUaScalarDataEntity>
    {
        #region Constructor

        public OpcUaScalarDataEntityGraphNode(OpcUaScalarDataEntity dataEntity) : base(dataEntity)
        {
        }

        #endregion
      }
}

/*
 * Concrete node for vector data entities that inherits the static-entity full-display properties
 * and dependencies unchanged.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
internal class VectorDataEntityGraphNode : StaticDataEntityGraphNode<DmsXtranVectorDataEntity>
{
    public VectorDataEntityGraphNode(DmsXtranVectorDataEntity entitiy)
        : base(entitiy)
    {
    } // VectorDataEntityGraphNode
} // VectorDataEntityGraphNode

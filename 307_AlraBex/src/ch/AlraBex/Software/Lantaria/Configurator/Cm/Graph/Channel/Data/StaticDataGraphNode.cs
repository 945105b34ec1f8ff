using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Client.Configurator.Common;

namespace ch.AlraBex.Software.Lantaria.Configurator.Cm.Graph.Channel.Data
{
    /// <summary>
    /// Static data adds no properties of its own beyond DataEntityGraphNode.
    /// </summary>
    internal abstract class StaticDataGraphNode<A> : DataEntityGraphNode<A> where A : CmStaticDataEntity
	{
		protected StaticDataGraphNode(A entity) : base(entity)
		{
		}
	}
}

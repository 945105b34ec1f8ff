using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Client.Configurator.Common;

namespace ch.AlraBex.Software.Lantaria.Configurator.Cm.Graph.Channel.Data
{
    /// <summary>
    /// Static data adds no properties of its own beyond DataGraphNode.
    /// </summary>
    internal abstract class StaticDataGraphNode<A> : DataGraphNode<A> where A : CmStaticDataEntity
	{
		protected StaticDataGraphNode(A entity) : base(entity)
		{
		}
	}
}

using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.BasicMath;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Documents.ParameterPanes
{
    /// <summary>
    /// Represents a processing block graph node.
    /// </summary>
    internal class ServerProcessingBlockGraphNode : ServerProcessingBlockGraphNode<ProcessingBlock>
    {
        /// <summary>Creates an instance of <see cref="ServerProcessingBlockGraphNode"/>.</summary>
        /// <param name="hydroHydro">The associated processing block.</param>
        public ServerProcessingBlockGraphNode(ProcessingBlock hydroHydro) : base(hydroHydro)
        {
        }
    }
}

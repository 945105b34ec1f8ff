using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.BasicMath;

namespace ch.AlraBex.Lantaria.Client.Configurator.BasicMath.Documents.ParameterPanes
{
    /// <summary>
    /// Represents the graph node of the <see cref="ScalarDataEntity"/>.
    /// </summary>
    internal class ScalarDataEntityGraphNode : DataEntityGraphNode<ScalarDataEntity>
    {
        /// <summary>
        /// Creates a instance of <see cref="ScalarDataEntityGraphNode"/>.
        /// </summary>
        /// <param name="dataEntity">The configuration data entity.</param>
        public ScalarDataEntityGraphNode(ScalarDataEntity dataEntity) : base(dataEntity)
        {
        }
    }
}

using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria ;

/// <summary>
/// Represents a configuration processing block base node of a <see cref="CmProcessingBlock"/> data.
/// </summary>
internal class CmProcessingBlockGraphNode : ServerProcessingBlockGraphNode<CmProcessingBlock>
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CmProcessingBlockGraphNode"/> class.
    /// </summary>
    /// <param name="hydroHydro">The hydro hydro.</param>
    public CmProcessingBlockGraphNode(CmProcessingBlock hydroHydro) : base(hydroHydro)
    {
    }

    #endregion Constructors
}

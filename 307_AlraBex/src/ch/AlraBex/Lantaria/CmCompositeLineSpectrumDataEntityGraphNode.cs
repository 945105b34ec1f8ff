using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria ;

/// <summary>
/// Represents a configuration data base node of a <see cref="CmCompositeLineSpectrumDataEntity"/> data.
/// </summary>
internal class CmCompositeLineSpectrumDataEntityGraphNode : SpectrumDataGraphNode<CmCompositeLineSpectrumDataEntity>
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CmCompositeLineSpectrumDataEntityGraphNode"/> class.
    /// </summary>
    /// <param name="entity">The line spectrum data.</param>
    public CmCompositeLineSpectrumDataEntityGraphNode(CmCompositeLineSpectrumDataEntity entity) :
        base(entity)
    {
    }

    #endregion Constructors
}

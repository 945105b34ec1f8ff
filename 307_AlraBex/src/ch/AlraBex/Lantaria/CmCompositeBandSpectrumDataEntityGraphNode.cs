using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria ;

/// <summary>
/// Represents a configuration data base node of a <see cref="CmCompositeBandSpectrumDataEntity"/> data.
/// </summary>
internal class CmCompositeBandSpectrumDataEntityGraphNode : SpectrumDataGraphNode<CmCompositeBandSpectrumDataEntity>
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CmCompositeBandSpectrumDataEntityGraphNode"/> class.
    /// </summary>
    /// <param name="entity">The band spectrum data.</param>
    public CmCompositeBandSpectrumDataEntityGraphNode(CmCompositeBandSpectrumDataEntity entity) :
        base(entity)
    {
    }

    #endregion Constructors
}

using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria ;

/// <summary>
/// Represents a configuration data base node of a <see cref="CmDominantBasketScalarDataEntity"/> data.
/// </summary>
internal class CmDominantBasketScalarDataEntityGraphNode : CmScalarDataEntityGraphNode<CmDominantBasketScalarDataEntity>
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CmDominantBasketScalarDataEntityGraphNode"/> class.
    /// </summary>
    /// <param name="entity">The dominant data.</param>
    public CmDominantBasketScalarDataEntityGraphNode(CmDominantBasketScalarDataEntity entity) :
        base(entity)
    {
    }

    #endregion Constructors
}

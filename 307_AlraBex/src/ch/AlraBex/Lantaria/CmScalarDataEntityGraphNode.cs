using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria ;

/// <summary>
/// Represents a configuration data base node of a <see cref="CmScalarDataEntity"/> data.
/// </summary>
/// <typeparam name="A">The type of the data entity located in the file.</typeparam>
internal abstract class CmScalarDataEntityGraphNode<A> : DataEntityGraphNode<A>
    where A : CmScalarDataEntity
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CmScalarDataEntityGraphNode{A}"/> class.
    /// </summary>
    /// <param name="entity">The scalar data.</param>
    protected CmScalarDataEntityGraphNode(A entity) :
        base(entity)
    {
    }

    #endregion Constructors
}

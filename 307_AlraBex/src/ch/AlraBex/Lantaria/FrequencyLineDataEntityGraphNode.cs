using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria ;

/// <summary>
/// Represents a configuration data base node of a <see cref="CmFrequencyLineDataEntity"/> data.
/// </summary>
/// <typeparam name="A">The type of the data entity located in the file.</typeparam>
internal abstract class FrequencyLineDataEntityGraphNode<A> : DataEntityGraphNode<A>
    where A : CmFrequencyLineDataEntity
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="FrequencyLineDataEntityGraphNode{A}"/> class.
    /// </summary>
    /// <param name="entity">The line data.</param>
    protected FrequencyLineDataEntityGraphNode(A entity) :
        base(entity)
    {
    }

    #endregion Constructors
}

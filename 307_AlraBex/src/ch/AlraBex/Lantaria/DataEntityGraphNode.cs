using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria ;

/// <summary>
/// Represents a node in the editor tree to represent a <see cref="CmDataEntity"/> data.
/// </summary>
/// <typeparam name="A">The type of the data entity located in the file.</typeparam>
internal abstract class DataEntityGraphNode<A> : Client.Configurator.Standard.Nodes.GraphNodes.DataEntityGraphNode<A>
    where A : CmDataEntity
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="DataEntityGraphNode{A}"/> class.
    /// </summary>
    /// <param name="entity">The entity.</param>
    protected DataEntityGraphNode(A entity) :
        base(entity)
    {
    }

    #endregion Constructors
}

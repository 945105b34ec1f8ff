/*
 * Represents a spectrum data entity as a grouping node whose children are created in its
 * constructor. An amplitude child is always created, and a phase child only when the entity
 * reports phase data. The factory builds this node for any configuration node that is an
 * ISpectrumDataEntity.
 */
namespace ch.AlraBex.Lantaria.OpcServer.OpcTree;


using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.OpcServer.Configuration;

#pragma warning disable VMC018 // Class SpectrumOpcTreeNode has virtual members. Consider making the class sealed.
public class SpectrumOpcTreeNode : GenericOpcTreeNode
#pragma warning restore VMC018 // Class SpectrumOpcTreeNode has virtual members. Consider making the class sealed.
{
    public SpectrumOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration)
    : base(configuration, view, parent)
    {
        // The returned reference is discarded. The new child is handed this node as its parent,
        // which is its only link to this node.
        _ = new SpectrumAmplitudeOpcTreeNode(configuration, view, this, opcServerConfiguration);

        // This cast throws for configurations that are not spectrum entities. The factory below
        // only passes ISpectrumDataEntity nodes.
        if (((ISpectrumDataEntity)configuration).HasPhase)
        {
            _ = new SpectrumPhaseOpcTreeNode(configuration, view, this, opcServerConfiguration);
        }
    }
}

#pragma warning disable VMC018 // Class SpectrumOpcTreeNodeFactory has virtual members. Consider making the class sealed.
internal class SpectrumOpcTreeNodeFactory : IOpcTreeNodeFactory
#pragma warning restore VMC018 // Class SpectrumOpcTreeNodeFactory has virtual members. Consider making the class sealed.
{
    int IOpcTreeNodeFactory.Priority => 200;

    /// <summary>
    /// Checks the same interface that the constructor casts to.
    /// </summary>
    bool IOpcTreeNodeFactory.IsSupported(PublishedViewConfiguration view, IConfigurationNode configurationNode) => configurationNode is ISpectrumDataEntity;

    OpcTreeNode IOpcTreeNodeFactory.CreateOpcTreeNode(PublishedViewConfiguration view, IConfigurationNode configurationNode, OpcTreeNode parentNode, OpcServerConfiguration opcServerConfiguration) => new SpectrumOpcTreeNode(configurationNode, view.View, parentNode, opcServerConfiguration);
}

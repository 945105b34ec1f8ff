/*
 * Turns any frequency-line configuration entity into a container node with two leaf children: an
 * amplitude leaf and a frequency leaf. The factory accepts every IFrequencyLineDataEntity and does
 * not check a data type the way the Cartesian factory does. CreateOpcTreeNode passes the view's
 * ConfigurationView on to the node.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.OpcServer.Configuration;

namespace ch.AlraBex.Lantaria.OpcServer.OpcTree;

public class FrequencyLineOpcTreeNode : GenericOpcTreeNode
{
    #region Constructors

    public FrequencyLineOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration)
        : base(configuration, view, parent)
    {
        // Create sub nodes
#pragma warning disable IDE0059 // Unnecessary assignment of a value
        OpcTreeNode opcItemNode1 = new AmplitudeOpcTreeNode(configuration, view, this, opcServerConfiguration);
        // Both children share this configuration node and get this node as parent. Amplitude is
        // created before frequency.
        OpcTreeNode opcItemNode2 = new FrequencyOpcTreeNode(configuration, view, this, opcServerConfiguration);
#pragma warning restore IDE0059 // Unnecessary assignment of a value
    }

    #endregion
}

internal class FrequencyLineOpcTreeNodeFactory : IOpcTreeNodeFactory
{
    /// <summary>
    /// Set 10 above the Cartesian pair factory's 190.
    /// </summary>
    int IOpcTreeNodeFactory.Priority => 200;

    bool IOpcTreeNodeFactory.IsSupported(PublishedViewConfiguration view, IConfigurationNode configurationNode)
    {
        // Null, or any node that does not implement IFrequencyLineDataEntity, yields false.
        return configurationNode is IFrequencyLineDataEntity;
    }

    OpcTreeNode IOpcTreeNodeFactory.CreateOpcTreeNode(PublishedViewConfiguration view, IConfigurationNode configurationNode,
                                                      OpcTreeNode parentNode, OpcServerConfiguration opcServerConfiguration)
    {
        return new FrequencyLineOpcTreeNode(configurationNode, view.View, parentNode, opcServerConfiguration);
    }
}

/*
 * Publishes a single numeric value for a scalar data entity as one tree node. Its tag name comes
 * from the configuration node's name, and its identifier combines the entity id with the Value
 * member name. Each rectifier, quantity and display-range property reads the configuration afresh
 * on every access. The factory creates this node for any configuration node that is an
 * IScalarDataEntity.
 */
namespace ch.AlraBex.Lantaria.OpcServer.OpcTree;


using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcServer.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;

public class ScalarOpcTreeNode : MeasurementOpcTreeNode
{
    /// <summary>
    /// Built as "&lt;entity Id&gt;/Value", with the suffix taken from nameof of the data item's
    /// Value member.
    /// </summary>
    public override string Identifier => $"{GetConfigurationAs<IDataEntity>().Id}/{nameof(ILantariaScalarDataItem.Value)}";

    protected override Rectifier MeasuredRectifier => GetConfigurationAs<IScalarDataEntity>().MeasuredDataRectifier;

    public override PhysicalQuantity PhysicalQuantity => GetConfigurationAs<IScalarDataEntity>().PhysicalQuantity;

    public override Rectifier PreferredRectifier => GetConfigurationAs<IScalarDataEntity>().PreferredRectifier;

    public override PhysicalValue MaxFullDisplayValue => GetConfigurationAs<IScalarDataEntity>().MaxFullDisplayValue;

    public override PhysicalValue MinFullDisplayValue => GetConfigurationAs<IScalarDataEntity>().MinFullDisplayValue;

    protected internal ScalarOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration) : base(configuration, view, parent, configuration.Name, opcServerConfiguration)
    {
    }

    /// <summary>
    /// dataItem must be an ILantariaScalarDataItem; any other type throws InvalidCastException.
    /// </summary>
    public override object GetValue(ILantariaDataItem dataItem) => ConvertToPublished(((ILantariaScalarDataItem)dataItem).Value);

    /// <summary>
    /// A float zero is published until real data arrives.
    /// </summary>
    public override object GetInitialValue() => 0f;
}

internal class ScalarOpcTreeNodeFactory : IOpcTreeNodeFactory
{
    /// <summary>
    /// Shares priority 200 with the spectrum factory. The two do not compete, because each supports
    /// a different entity interface.
    /// </summary>
    int IOpcTreeNodeFactory.Priority => 200;

    /// <summary>
    /// The type test here ensures the cast inside the node's property getters succeeds for nodes
    /// made by this factory.
    /// </summary>
    bool IOpcTreeNodeFactory.IsSupported(PublishedViewConfiguration view, IConfigurationNode configurationNode) => configurationNode is IScalarDataEntity;

    OpcTreeNode IOpcTreeNodeFactory.CreateOpcTreeNode(PublishedViewConfiguration view, IConfigurationNode configurationNode, OpcTreeNode parentNode, OpcServerConfiguration opcServerConfiguration) => new ScalarOpcTreeNode(configurationNode, view.View, parentNode, opcServerConfiguration);
}

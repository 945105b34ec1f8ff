/*
 * Publishes the X component of a Cartesian vector item as a leaf under a Cartesian pair node.
 * Every property reads the vector data entity. The display minimum and maximum are specific to X,
 * while the quantity and both rectifiers are the same values the Y sibling reads.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcServer.Configuration;

namespace ch.AlraBex.Lantaria.OpcServer.OpcTree;

public class CartesianPairXOpcTreeNode : MeasurementOpcTreeNode
{
    private const string LOCAL_TAG_NAME = "X";

    #region Properties

    protected override Rectifier MeasuredRectifier => GetConfigurationAs<IVectorDataEntity>().MeasuredDataRectifier;

    public override PhysicalQuantity PhysicalQuantity => GetConfigurationAs<IVectorDataEntity>().PhysicalQuantity;

    public override Rectifier PreferredRectifier => GetConfigurationAs<IVectorDataEntity>().PreferredRectifier;

    public override PhysicalValue MaxFullDisplayValue => GetConfigurationAs<IVectorDataEntity>().XMaxFullDisplayValue;

    public override PhysicalValue MinFullDisplayValue => GetConfigurationAs<IVectorDataEntity>().XMinFullDisplayValue;

    #endregion

    #region Constructors

    protected internal CartesianPairXOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration)
        : base(configuration, view, parent, StringTable.Get("FGCGNQZHQEK"), opcServerConfiguration)
    {
    }

    #endregion

    #region Methods

    public override object GetValue(ILantariaDataItem dataItem)
    {
        // The item is cast to a vector data item, so any other item type throws
        // InvalidCastException before ConvertToPublished is reached.
        return ConvertToPublished(((ILantariaVectorDataItem)dataItem).CartesianValue.X);
    }

    public override object GetInitialValue()
    {
        // A boxed float zero, the same as the Y sibling.
        return 0.0f;
    }

    #endregion
}

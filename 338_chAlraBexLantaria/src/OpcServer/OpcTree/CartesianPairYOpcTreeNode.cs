/*
 * Publishes the Y component of a Cartesian vector item as the second leaf under a Cartesian pair
 * node. It mirrors the X node and differs only in taking the Y display minimum and maximum and the
 * Y coordinate. The quantity and rectifiers come from the same vector data entity.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcServer.Configuration;

namespace ch.AlraBex.Lantaria.OpcServer.OpcTree;

public class CartesianPairYOpcTreeNode : MeasurementOpcTreeNode
{
    private const string LOCAL_TAG_NAME = "Y";

    #region Properties

    protected override Rectifier MeasuredRectifier => GetConfigurationAs<IVectorDataEntity>().MeasuredDataRectifier;

    public override PhysicalQuantity PhysicalQuantity => GetConfigurationAs<IVectorDataEntity>().PhysicalQuantity;

    public override Rectifier PreferredRectifier => GetConfigurationAs<IVectorDataEntity>().PreferredRectifier;

    public override PhysicalValue MaxFullDisplayValue => GetConfigurationAs<IVectorDataEntity>().YMaxFullDisplayValue;

    public override PhysicalValue MinFullDisplayValue => GetConfigurationAs<IVectorDataEntity>().YMinFullDisplayValue;

    #endregion

    #region Constructors

    protected internal CartesianPairYOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration)
        : base(configuration, view, parent, StringTable.Get("RJZAMFJMYMP"), opcServerConfiguration)
    {
    }

    #endregion

    #region Methods

    public override object GetValue(ILantariaDataItem dataItem)
    {
        // The item must be a vector data item, or the cast throws InvalidCastException. Only
        // CartesianValue.Y is converted and published.
        return ConvertToPublished(((ILantariaVectorDataItem)dataItem).CartesianValue.Y);
    }

    public override object GetInitialValue()
    {
        // A float zero boxed as object, matching the X leaf so that both components start with the
        // same type.
        return 0.0f;
    }

    #endregion
}

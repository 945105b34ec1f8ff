/*
 * Publishes the amplitude of a measured data item as one leaf of the OPC tree. Quantity, preferred
 * rectifier and display range come from the static-entity view of the configuration node. The
 * measured rectifier comes from its data-entity view, so the node is expected to serve both
 * interfaces. Each property reads the configuration again on every access and caches nothing.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcServer.Configuration;

namespace ch.AlraBex.Lantaria.OpcServer.OpcTree;

public class AmplitudeOpcTreeNode : MeasurementOpcTreeNode
{
    private const string LOCAL_TAG_NAME = "Amplitude";

    #region Properties

    protected override Rectifier MeasuredRectifier => GetConfigurationAs<IDataEntity>().MeasuredDataRectifier;

    public override PhysicalQuantity PhysicalQuantity => GetConfigurationAs<IStaticDataEntity>().PhysicalQuantity;

    public override Rectifier PreferredRectifier => GetConfigurationAs<IStaticDataEntity>().PreferredRectifier;

    public override PhysicalValue MaxFullDisplayValue => GetConfigurationAs<IStaticDataEntity>().MaxFullDisplayValue;

    public override PhysicalValue MinFullDisplayValue => GetConfigurationAs<IStaticDataEntity>().MinFullDisplayValue;

    #endregion

    #region Constructors

    protected internal AmplitudeOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration)
        : base(configuration, view, parent, StringTable.Get("ANZXQEUQWQM"), opcServerConfiguration)
    {
    }

    #endregion

    #region Methods

    public override object GetValue(ILantariaDataItem dataItem)
    {
        // The amplitude is read from the item and then passed to the base ConvertToPublished,
        // which turns it into the published value.
        return ConvertToPublished(dataItem.GetAmplitude());
    }

    public override object GetInitialValue()
    {
        // A boxed float zero, so the initial value has the same System.Single type as the
        // Frequency and X/Y leaves.
        return 0.0f;
    }

    #endregion
}

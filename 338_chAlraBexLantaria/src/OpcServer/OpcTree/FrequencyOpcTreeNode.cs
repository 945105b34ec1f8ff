/*
 * Publishes the frequency of a frequency-line item as a leaf beside its amplitude sibling.
 * Quantity and display range come from the frequency-specific members of the frequency-line
 * entity, not from the amplitude ones. Both rectifier properties are null, unlike the other
 * measurement leaves.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcServer.Configuration;

namespace ch.AlraBex.Lantaria.OpcServer.OpcTree;

public class FrequencyOpcTreeNode : MeasurementOpcTreeNode
{
    private const string LOCAL_TAG_NAME = "Frequency";

    #region Properties

    /// <summary>
    /// No rectifier is given for the frequency value, either measured or preferred.
    /// </summary>
    protected override Rectifier MeasuredRectifier => null;

    public override PhysicalQuantity PhysicalQuantity => GetConfigurationAs<IFrequencyLineDataEntity>().FrequencyPhysicalQuantity;

    public override Rectifier PreferredRectifier => null;

    public override PhysicalValue MaxFullDisplayValue => GetConfigurationAs<IFrequencyLineDataEntity>().FrequencyMaxFullDisplayValue;

    public override PhysicalValue MinFullDisplayValue => GetConfigurationAs<IFrequencyLineDataEntity>().FrequencyMinFullDisplayValue;

    #endregion

    #region Constructors

    protected internal FrequencyOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration)
        : base(configuration, view, parent, StringTable.Get("ALMJZFHIRBY"), opcServerConfiguration)
    {
    }

    #endregion

    #region Methods

    public override object GetValue(ILantariaDataItem dataItem)
    {
        // The item must be a frequency-line data item, or the cast throws InvalidCastException.
        // Only Value.Frequency is converted; the amplitude is left to the sibling leaf.
        return ConvertToPublished(((ILantariaFrequencyLineDataItem)dataItem).Value.Frequency);
    }

    public override object GetInitialValue()
    {
        // A boxed float zero, the same as the amplitude sibling.
        return 0.0f;
    }

    #endregion
}

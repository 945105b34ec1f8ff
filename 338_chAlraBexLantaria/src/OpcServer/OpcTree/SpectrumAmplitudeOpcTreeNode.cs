/*
 * Publishes a spectrum's amplitude array as a child tag with the fixed name "Amplitude". It
 * answers spectrum-specific property requests from the current data item when one is given, and
 * falls back to the configuration or a "not applicable" text otherwise. BuildProperties decides
 * which property ids the node advertises, and GetPropertyValue serves those same ids. Any id it
 * does not handle goes to the base class.
 */
namespace ch.AlraBex.Lantaria.OpcServer.OpcTree;

using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.OpcServer.Configuration;
using ch.AlraBex.Lantaria.OpcServer.Properties;

public class SpectrumAmplitudeOpcTreeNode : MeasurementOpcTreeNode
{
    private const string LOCAL_TAG_NAME = "Amplitude";

    protected override Rectifier MeasuredRectifier => GetConfigurationAs<ISpectrumDataEntity>().MeasuredDataRectifier;

    public override PhysicalQuantity PhysicalQuantity => GetConfigurationAs<ISpectrumDataEntity>().PhysicalQuantity;

    public override Rectifier PreferredRectifier => GetConfigurationAs<ISpectrumDataEntity>().PreferredRectifier;

    public override PhysicalValue MaxFullDisplayValue => GetConfigurationAs<ISpectrumDataEntity>().MaxFullDisplayValue;

    public override PhysicalValue MinFullDisplayValue => GetConfigurationAs<ISpectrumDataEntity>().MinFullDisplayValue;

    protected internal SpectrumAmplitudeOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration)
            : base(configuration, view, parent, LOCAL_TAG_NAME, opcServerConfiguration)
    {
    }

    /// <summary>
    /// Throws InvalidCastException if dataItem is not an ILantariaSpectrumDataItem.
    /// </summary>
    public override object GetValue(ILantariaDataItem dataItem)
    {
        return ConvertToPublished(((ILantariaSpectrumDataItem)dataItem).AmplitudeValues);
    }

    /// <summary>
    /// An empty float array is published before the first spectrum arrives.
    /// </summary>
    public override object GetInitialValue() => new float[0];

    public override object? GetPropertyValue(int propertyId, ILantariaDataItem dataItem)
    {
        var configuration = GetConfigurationAs<ISpectrumDataEntity>();
        // Unlike GetValue, this uses a safe cast, so a null or non-spectrum item becomes null
        // instead of throwing.
        var spectrumDataItem = dataItem as ILantariaSpectrumDataItem;

        switch (propertyId)
        {
            case PropertyInfo.PROPID_LINE_COUNT:
            {
                // The item's own line count wins. Without a spectrum item, the configured count is
                // used.
                return spectrumDataItem?.LinesCount ?? configuration.LineCount;
            }
            case PropertyInfo.PROPID_WINDOW:
            {
                // The metadata is indexed directly. BuildProperties only advertises this id when
                // the key is present.
                return configuration.MetaData[MetaDataProvider.WindowType].GetFormatedValue(configuration, dataItem);
            }
            case PropertyInfo.PROPID_RESOLUTION:
            {
                return configuration.MetaData[MetaDataProvider.SpectrumResolution].GetFormatedValue(configuration, dataItem);
            }
            case PropertyInfo.PROPID_FREQUENCY_MAX_VALUE:
            {
                // Both conditions must hold: a spectrum item is given, and it can supply
                // fixed-frequency values. Otherwise a text value is returned instead of a number.
                if (spectrumDataItem is { } && spectrumDataItem.CanGetFrequencyValues(SamplingMode.FixedFrequency))
                {
                    // The last frequency value is published as the maximum.
                    return spectrumDataItem.GetFrequencyValues(SamplingMode.FixedFrequency).Last();
                }

                return Resources.Property_NotApplicable_Value;
            }
            case PropertyInfo.PROPID_FREQUENCY_MAX_UNIT:
            {
                // Always the hertz symbol, whatever the data.
                return SystemUnitsProvider.Units.Hertz.Symbol;
            }
            case PropertyInfo.PROPID_ORDER_MAX_VALUE:
            {
                // Mirrors the frequency case, using order-tracked values.
                if (spectrumDataItem is { } && spectrumDataItem.CanGetFrequencyValues(SamplingMode.OrderTracked))
                {
                    return spectrumDataItem.GetFrequencyValues(SamplingMode.OrderTracked).Last();
                }

                return Resources.Property_NotApplicable_Value;
            }
            case PropertyInfo.PROPID_ORDER_MAX_UNIT:
            {
                return SystemUnitsProvider.Units.Orders.Symbol;
            }
            default:
            {
                return base.GetPropertyValue(propertyId, dataItem);
            }
        }
    }

    /// <summary>
    /// Calls the base first so the common properties come before the spectrum ones. Resolution and
    /// Window are only added when their metadata key exists, which keeps the direct metadata
    /// lookups in GetPropertyValue in range.
    /// </summary>
    protected override void BuildProperties(List<PropertyInfo> properties)
    {
        base.BuildProperties(properties);

        if (GetConfigurationAs<IDataEntity>().MetaData.Contains(MetaDataProvider.SpectrumResolution)) properties.Add(PropertyInfo.Resolution);
        properties.Add(PropertyInfo.LineCount);
        if (GetConfigurationAs<IDataEntity>().MetaData.Contains(MetaDataProvider.WindowType)) properties.Add(PropertyInfo.Window);
        properties.Add(PropertyInfo.FrequencyMaxValue);
        properties.Add(PropertyInfo.FrequencyMaxUnit);
        properties.Add(PropertyInfo.OrderMaxValue);
        properties.Add(PropertyInfo.OrderMaxUnit);
    }
}

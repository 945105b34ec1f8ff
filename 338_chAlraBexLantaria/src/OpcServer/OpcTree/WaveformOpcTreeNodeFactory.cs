/*
 * Publishes the amplitude samples of a waveform measurement together with its point count,
 * resolution and durations, and supplies a factory that creates the node for IWaveformDataEntity
 * configuration nodes. The quantity, both rectifiers and display limits are read from the waveform
 * entity on each access. The tag comes from the configuration name, while Identifier appends
 * "_Measure" to the entity Id. GetPropertyValue prefers values from the live item and falls back
 * to configuration or to the not-applicable text.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcServer.Configuration;
using ch.AlraBex.Lantaria.OpcServer.Properties;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;

namespace ch.AlraBex.Lantaria.OpcServer.OpcTree
{
    public class WaveformOpcTreeNode : MeasurementOpcTreeNode
    {
        /// <summary>
        /// An entity Id of "W1" yields the identifier "W1_Measure".
        /// </summary>
        public override string Identifier => this.GetConfigurationAs<IDataEntity>().Id + "_Measure";

        protected override Rectifier MeasuredRectifier => GetConfigurationAs<IWaveformDataEntity>().MeasuredDataRectifier;

        #region Default Values

        public override PhysicalQuantity PhysicalQuantity => GetConfigurationAs<IWaveformDataEntity>().PhysicalQuantity;

        public override Rectifier PreferredRectifier => GetConfigurationAs<IWaveformDataEntity>().PreferredRectifier;

        public override PhysicalValue MaxFullDisplayValue => GetConfigurationAs<IWaveformDataEntity>().MaxFullDisplayValue;

        public override PhysicalValue MinFullDisplayValue => GetConfigurationAs<IWaveformDataEntity>().MinFullDisplayValue;

        #endregion

        /// <summary>
        /// The tag name is the configuration node's own name, not a fixed word.
        /// </summary>
        protected internal WaveformOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration) 
            : base(configuration, view, parent, configuration.Name, opcServerConfiguration)
        { }

        public override object GetValue(ILantariaDataItem dataItem)
        {
            // The cast throws InvalidCastException for any item that is not a waveform data item.
            return ConvertToPublished(((ILantariaWaveformDataItem) dataItem).AmplitudeValues);
        }

        /// <summary>
        /// Before any data item arrives, subscribers receive an empty float array.
        /// </summary>
        public override object GetInitialValue()
        {
            return new float[0];
        }

        public override object GetPropertyValue(int propertyId, ILantariaDataItem dataItem)
        {
            var localConfig = GetConfigurationAs<IWaveformDataEntity>();
            // A null result here makes the cases below use configuration values or the
            // not-applicable text.
            var localDataItem = dataItem as ILantariaWaveformDataItem;

            switch (propertyId)
            {
                case 5201:
                    // With an item of 1024 points this returns 1024; with no item it returns the
                    // configured PointCount.
                    return localDataItem != null ? localDataItem.PointCount : localConfig.PointCount;


                case 5103:
                    return localConfig.MetaData[MetaDataProvider.WaveformResolution].GetFormatedValue(localConfig, dataItem);


                // The duration is the last elapsed time minus the first: values 0.0, 0.1, 0.5 give
                // 0.5. Last() throws on an empty sequence.
                case 5202:
                    if (localDataItem != null && localDataItem.CanGetElapsedTimeValues(SamplingMode.FixedFrequency))
                    {
                        var vals = localDataItem.GetElapsedTimeValues(SamplingMode.FixedFrequency);
                        return vals.Last() - vals[0];
                    }
                    return OpcServer.Properties.Resources.Property_NotApplicable_Value;

                case 5203:
                    return SystemUnitsProvider.Units.Second.Symbol;


                case 5204:
                    // Same subtraction in order-tracked mode, reported in revolutions by the unit
                    // case below.
                    if (localDataItem != null && localDataItem.CanGetElapsedTimeValues(SamplingMode.OrderTracked))
                    {
                        var vals = localDataItem.GetElapsedTimeValues(SamplingMode.OrderTracked);
                        return vals.Last() - vals[0];
                    }
                    return OpcServer.Properties.Resources.Property_NotApplicable_Value;

                case 5205:
                    return SystemUnitsProvider.Units.Revolution.Symbol;

                default:
                    return base.GetPropertyValue(propertyId, dataItem);
            }
        }

        /// <summary>
        /// Resolution is listed only when the metadata holds it, because GetPropertyValue reads it
        /// by indexing that metadata; the duration and unit entries are always listed.
        /// </summary>
        protected override void BuildProperties(List<PropertyInfo> properties)
        {
            base.BuildProperties(properties);

            if (GetConfigurationAs<IDataEntity>().MetaData.Contains(MetaDataProvider.WaveformResolution)) {
                properties.Add(PropertyInfo.Resolution);
            }
            properties.Add(PropertyInfo.PointCount);
            properties.Add(PropertyInfo.TimeDurationValue);
            properties.Add(PropertyInfo.TimeDurationUnit);
            properties.Add(PropertyInfo.RevolutionDurationValue);
            properties.Add(PropertyInfo.RevolutionDurationUnit);
        }
    }

    class WaveformOpcTreeNodeFactory : IOpcTreeNodeFactory
    {
        int IOpcTreeNodeFactory.Priority => 200;

        bool IOpcTreeNodeFactory.IsSupported(PublishedViewConfiguration view, IConfigurationNode configurationNode)
        {
            // The view is ignored; only the configuration node's type decides support.
            return (configurationNode is IWaveformDataEntity);
        }

        OpcTreeNode IOpcTreeNodeFactory.CreateOpcTreeNode(PublishedViewConfiguration view, IConfigurationNode configurationNode, OpcTreeNode parentNode, OpcServerConfiguration opcServerConfiguration)
        {
            return new WaveformOpcTreeNode(configurationNode, view.View, parentNode, opcServerConfiguration);
        }
    }
}

/*
 * Publishes the phase part of a spectrum measurement as a child node tagged "Phase". Its physical
 * quantity and preferred rectifier come from system units and the server configuration, while the
 * measured rectifier and display limits come from the spectrum data entity. GetValue casts each
 * incoming item to a spectrum item and converts its phase values to the published format.
 * GetPropertyValue answers the spectrum property ids, preferring live item data and falling back
 * to configuration. BuildProperties declares those ids, adding resolution and window only when the
 * entity's metadata holds them.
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
    public class SpectrumPhaseOpcTreeNode : MeasurementOpcTreeNode
    {
        private const string LOCAL_TAG_NAME = @"Phase";

        /// <summary>
        /// The measured rectifier is the entity's phase-specific setting, while PreferredRectifier
        /// below is the server-wide phase rectifier, so the two can differ.
        /// </summary>
        protected override Rectifier MeasuredRectifier => GetConfigurationAs<ISpectrumDataEntity>().PhaseMeasuredDataRectifier;

        #region Default Values

        public override PhysicalQuantity PhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Phase;

        public override Rectifier PreferredRectifier => OpcServerConfiguration.PhaseRectifier;

        public override PhysicalValue MaxFullDisplayValue => GetConfigurationAs<ISpectrumDataEntity>().PhaseMaxFullDisplayValue;

        public override PhysicalValue MinFullDisplayValue => GetConfigurationAs<ISpectrumDataEntity>().PhaseMinFullDisplayValue;

        #endregion

        /// <summary>
        /// The tag name is always the fixed "Phase", not the configuration name, so sibling nodes
        /// built from the same configuration get distinct tags.
        /// </summary>
        protected internal SpectrumPhaseOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration) 
            : base(configuration, view, parent, LOCAL_TAG_NAME, opcServerConfiguration)
        { }

        /// <summary>
        /// The cast throws InvalidCastException for any item that is not a spectrum data item, so
        /// only items of this node's spectrum may be passed in.
        /// </summary>
        public override object GetValue(ILantariaDataItem dataItem)
        {
            // Get values.
            var phaseValue = ((ILantariaSpectrumDataItem) dataItem).PhaseValues;

            // Convert to published format.
            return ConvertToPublished(phaseValue);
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
            var localConfig = GetConfigurationAs<ISpectrumDataEntity>();
            // The as-cast gives null for a missing item or another item type, and the cases below
            // then fall back to configuration or to the not-applicable text.
            var localItem = dataItem as ILantariaSpectrumDataItem;

            switch (propertyId)
            {
                case 5301:
                    // With an item holding 400 lines this returns 400; with no item it returns the
                    // configured LineCount.
                    return localItem != null ? localItem.LinesCount : localConfig.LineCount;

                case 5302:
                    return localConfig.MetaData[MetaDataProvider.WindowType].GetFormatedValue(localConfig, dataItem);


                case 5103:
                    return localConfig.MetaData[MetaDataProvider.SpectrumResolution].GetFormatedValue(localConfig, dataItem);


                case 5304:
                    // Returns the last fixed-frequency value; Last() throws if the sequence is
                    // empty even when CanGetFrequencyValues is true.
                    if (localItem != null && localItem.CanGetFrequencyValues(SamplingMode.FixedFrequency))
                    {
                        return localItem.GetFrequencyValues(SamplingMode.FixedFrequency).Last();
                    }
                    return OpcServer.Properties.Resources.Property_NotApplicable_Value;

                case 5305:
                    return SystemUnitsProvider.Units.Hertz.Symbol;


                case 5306:
                    if (localItem != null && localItem.CanGetFrequencyValues(SamplingMode.OrderTracked))
                    {
                        return localItem.GetFrequencyValues(SamplingMode.OrderTracked).Last();
                    }
                    return OpcServer.Properties.Resources.Property_NotApplicable_Value;

                case 5307:
                    return SystemUnitsProvider.Units.Orders.Symbol;

                default:
                    // Ids not handled here, including those listed by base.BuildProperties, are
                    // answered by the base node.
                    return base.GetPropertyValue(propertyId, dataItem);
            }
        }

        /// <summary>
        /// Resolution and window are listed only when the metadata contains them, since
        /// GetPropertyValue reads them by indexing that metadata.
        /// </summary>
        protected override void BuildProperties(List<PropertyInfo> properties)
        {
            base.BuildProperties(properties);

            if (GetConfigurationAs<IDataEntity>().MetaData.Contains(MetaDataProvider.SpectrumResolution)) {
                properties.Add(PropertyInfo.Resolution);
            }
            properties.Add(PropertyInfo.LineCount);
            if (GetConfigurationAs<IDataEntity>().MetaData.Contains(MetaDataProvider.WindowType)) {
                properties.Add(PropertyInfo.Window);
            }
            properties.Add(PropertyInfo.FrequencyMaxValue);
            properties.Add(PropertyInfo.FrequencyMaxUnit);
            properties.Add(PropertyInfo.OrderMaxValue);
            properties.Add(PropertyInfo.OrderMaxUnit);
        }
    }
}

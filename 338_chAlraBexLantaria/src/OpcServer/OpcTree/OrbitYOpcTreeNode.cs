/*
 * Publishes the Y axis of an orbit data entity as one OPC tree node, built on a measurement node
 * base that receives the tag name "Y". Rectifiers and physical quantity come from the
 * IOrbitDataEntity configuration, and the display range comes from its Y-specific bounds. GetValue
 * publishes the Y measured values of each orbit data item. GetPropertyValue handles the orbit
 * property ids itself and forwards the rest to the base class. BuildProperties adds the orbit
 * properties after the base ones, with resolution included only when waveform resolution meta data
 * exists.
 */
namespace ch.AlraBex.Lantaria.OpcServer.OpcTree
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
    using ch.AlraBex.Lantaria.OpcServer.Configuration;
    using ch.AlraBex.Lantaria.OpcServer.Properties;

    /// <inheritdoc/>
	public class OrbitYOpcTreeNode : MeasurementOpcTreeNode
    {
        #region private constants

        /// <summary>
        /// Local tag name passed to the base constructor for this node.
        /// </summary>
        private const string LOCAL_TAG_NAME = "Y";

        #endregion private constants

        #region constructors

        /// <inheritdoc/>
        protected internal OrbitYOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration)
            : base(configuration, view, parent, LOCAL_TAG_NAME, opcServerConfiguration)
        {
        }

        #endregion constructors

        #region public properties

        /// <inheritdoc/>
        protected override Rectifier MeasuredRectifier
        {
            get { return GetConfigurationAs<IOrbitDataEntity>().MeasuredDataRectifier; }
        }

        /// <inheritdoc/>
        public override PhysicalQuantity PhysicalQuantity
        {
            get { return GetConfigurationAs<IOrbitDataEntity>().PhysicalQuantity; }
        }

        /// <inheritdoc/>
        public override Rectifier PreferredRectifier
        {
            get { return GetConfigurationAs<IOrbitDataEntity>().PreferredRectifier; }
        }

        /// <inheritdoc/>
        public override PhysicalValue MaxFullDisplayValue
        {
            // Only the display bounds use Y-specific configuration members, while quantity and
            // rectifiers come from members with no axis in their name.
            get { return GetConfigurationAs<IOrbitDataEntity>().YMaxFullDisplayValue; }
        }

        /// <inheritdoc/>
        public override PhysicalValue MinFullDisplayValue
        {
            get { return GetConfigurationAs<IOrbitDataEntity>().YMinFullDisplayValue; }
        }

        #endregion public properties

        #region public methods

        /// <inheritdoc/>
        public override object GetValue(ILantariaDataItem dataItem)
        {
            // The direct cast requires an ILantariaOrbitDataItem and throws InvalidCastException
            // for anything else. Only the Y measured values are converted and published.
            return ConvertToPublished(((ILantariaOrbitDataItem)dataItem).YMeasuredValues);
        }

        /// <inheritdoc/>
        public override object GetInitialValue()
        {
            // Starts out as an empty float array, so the published value is an array from the
            // first read onward.
            return new System.Single[] { };
        }

        /// <inheritdoc/>
        public override object GetPropertyValue(int propertyId, ILantariaDataItem dataItem)
        {
            var orbit = GetConfigurationAs<IOrbitDataEntity>();
            // The as cast yields null for a null or non-orbit item, which each case below treats
            // as "no live data".
            var orbitData = dataItem as ILantariaOrbitDataItem;
            switch (propertyId)
            {
                case 5201:
                    // Live point count when an orbit item is present, otherwise the count held in
                    // the configuration.
                    return orbitData != null ? orbitData.PointCount : orbit.PointCount;
                case 5103:
                    // Reads the WaveformResolution meta data entry and formats it for this orbit
                    // and data item.
                    return orbit.MetaData[MetaDataProvider.WaveformResolution].GetFormatedValue(orbit, dataItem);
                case 5202:
                    {
                        if (orbitData != null && orbitData.CanGetTimeValues(SamplingMode.FixedFrequency))
                        {
                            float[] times = orbitData.GetTimeValues(SamplingMode.FixedFrequency);
                            // Span between the first and last fixed-frequency time values, e.g.
                            // times {0, 0.1, 0.2, 0.3} give 0.3.
                            return times[times.Length - 1] - times[0];
                        }
                        // Falls back to the not-applicable text resource when there is no orbit
                        // item or fixed-frequency times are unavailable, so the result type varies
                        // between float and that resource.
                        return Resources.Property_NotApplicable_Value;
                    }
                case 5203:
                    // Second unit symbol, the same for every dataItem.
                    return SystemUnitsProvider.Units.Second.Symbol;
                case 5204:
                    {
                        if (orbitData != null && orbitData.CanGetTimeValues(SamplingMode.OrderTracked))
                        {
                            float[] times = orbitData.GetTimeValues(SamplingMode.OrderTracked);
                            // Span between the first and last order-tracked time values, e.g. {2,
                            // 4, 6} gives 4.
                            return times[times.Length - 1] - times[0];
                        }
                        return Resources.Property_NotApplicable_Value;
                    }
                case 5205:
                    // Revolution unit symbol, the same for every dataItem.
                    return SystemUnitsProvider.Units.Revolution.Symbol;
            }
            // Ids not matched by the switch go to the base implementation.
            return base.GetPropertyValue(propertyId, dataItem);
        }

        #endregion public methods

        #region protected methods

        /// <inheritdoc/>
        protected override void BuildProperties(System.Collections.Generic.List<PropertyInfo> properties)
        {
            // Base properties first, so the ones below are appended after them.
            base.BuildProperties(properties);
            // The resolution property appears only when the configuration has waveform resolution
            // meta data.
            if (GetConfigurationAs<IDataEntity>().MetaData.Contains(MetaDataProvider.WaveformResolution))
            {
                properties.Add(PropertyInfo.Resolution);
            }
            // These five are added unconditionally, so the duration entries exist even when their
            // values resolve to not applicable.
            properties.Add(PropertyInfo.PointCount);
            properties.Add(PropertyInfo.TimeDurationValue);
            properties.Add(PropertyInfo.TimeDurationUnit);
            properties.Add(PropertyInfo.RevolutionDurationValue);
            properties.Add(PropertyInfo.RevolutionDurationUnit);
        }

        #endregion protected methods
    }
}

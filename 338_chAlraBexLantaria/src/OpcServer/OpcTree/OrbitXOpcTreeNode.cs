/*
 * Publishes the X axis of an orbit data entity as one OPC tree node, built on a measurement node
 * base that receives the tag name "X". Rectifiers, physical quantity and display range come from
 * the node's IOrbitDataEntity configuration, with the X-specific minimum and maximum as the
 * display range. GetValue turns the X measured values of each orbit data item into the published
 * value. GetPropertyValue answers the orbit property ids and passes any other id to the base
 * class. BuildProperties lists the extra properties this node offers, and adds resolution only
 * when the configuration carries waveform resolution meta data.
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
	public class OrbitXOpcTreeNode : MeasurementOpcTreeNode
    {
        #region private constants

        /// <summary>
        /// Local tag name handed to the base constructor for this node.
        /// </summary>
        private const string LOCAL_TAG_NAME = "X";

        #endregion private constants

        #region constructors

        /// <inheritdoc/>
        protected internal OrbitXOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration)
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
            // The display bounds are the X-specific members of the orbit configuration, while the
            // quantity and rectifiers above come from members not tied to an axis.
            get { return GetConfigurationAs<IOrbitDataEntity>().XMaxFullDisplayValue; }
        }

        /// <inheritdoc/>
        public override PhysicalValue MinFullDisplayValue
        {
            get { return GetConfigurationAs<IOrbitDataEntity>().XMinFullDisplayValue; }
        }

        #endregion public properties

        #region public methods

        /// <inheritdoc/>
        public override object GetValue(ILantariaDataItem dataItem)
        {
            // dataItem must be an ILantariaOrbitDataItem, because this direct cast throws
            // InvalidCastException for any other item. GetPropertyValue uses an as cast instead.
            return ConvertToPublished(((ILantariaOrbitDataItem)dataItem).XMeasuredValues);
        }

        /// <inheritdoc/>
        public override object GetInitialValue()
        {
            // Before any data arrives the node publishes an empty float array, so even the initial
            // value is an array rather than a scalar.
            return new System.Single[] { };
        }

        /// <inheritdoc/>
        public override object GetPropertyValue(int propertyId, ILantariaDataItem dataItem)
        {
            var orbit = GetConfigurationAs<IOrbitDataEntity>();
            // orbitData is null when dataItem is null or is not orbit data, and each case below
            // then falls back to configuration values or the not-applicable resource.
            var orbitData = dataItem as ILantariaOrbitDataItem;
            switch (propertyId)
            {
                case 5201:
                    // Prefers the point count of the live item and uses the configured count only
                    // when no orbit item is given.
                    return orbitData != null ? orbitData.PointCount : orbit.PointCount;
                case 5103:
                    // Looks up the WaveformResolution entry in the orbit's meta data and formats
                    // it for this orbit and item.
                    return orbit.MetaData[MetaDataProvider.WaveformResolution].GetFormatedValue(orbit, dataItem);
                case 5202:
                    {
                        if (orbitData != null && orbitData.CanGetTimeValues(SamplingMode.FixedFrequency))
                        {
                            float[] times = orbitData.GetTimeValues(SamplingMode.FixedFrequency);
                            // Duration is the last time value minus the first, so fixed-frequency
                            // times {0, 0.25, 0.5} give 0.5.
                            return times[times.Length - 1] - times[0];
                        }
                        // With no orbit data, or when fixed-frequency time values cannot be
                        // produced, the text resource comes back instead of a number, so callers
                        // receive either a float or that resource.
                        return Resources.Property_NotApplicable_Value;
                    }
                case 5203:
                    // Returns the second unit symbol from the system units, independent of
                    // dataItem.
                    return SystemUnitsProvider.Units.Second.Symbol;
                case 5204:
                    {
                        if (orbitData != null && orbitData.CanGetTimeValues(SamplingMode.OrderTracked))
                        {
                            // Same last-minus-first duration, but over the order-tracked time
                            // values, e.g. {1, 3, 5} gives 4.
                            float[] times = orbitData.GetTimeValues(SamplingMode.OrderTracked);
                            return times[times.Length - 1] - times[0];
                        }
                        return Resources.Property_NotApplicable_Value;
                    }
                case 5205:
                    // Returns the revolution unit symbol, independent of dataItem.
                    return SystemUnitsProvider.Units.Revolution.Symbol;
            }
            // Any id not handled above, including unknown ones, is answered by the base class.
            return base.GetPropertyValue(propertyId, dataItem);
        }

        #endregion public methods

        #region protected methods

        /// <inheritdoc/>
        protected override void BuildProperties(System.Collections.Generic.List<PropertyInfo> properties)
        {
            // The base properties are added first, so the entries added here follow them in the
            // list.
            base.BuildProperties(properties);
            // Resolution is offered only when the configuration holds waveform resolution meta
            // data.
            if (GetConfigurationAs<IDataEntity>().MetaData.Contains(MetaDataProvider.WaveformResolution))
            {
                properties.Add(PropertyInfo.Resolution);
            }
            // Point count and the two duration value/unit pairs are always added, even when time
            // values cannot be produced, in which case the duration values read as not applicable.
            properties.Add(PropertyInfo.PointCount);
            properties.Add(PropertyInfo.TimeDurationValue);
            properties.Add(PropertyInfo.TimeDurationUnit);
            properties.Add(PropertyInfo.RevolutionDurationValue);
            properties.Add(PropertyInfo.RevolutionDurationUnit);
        }

        #endregion protected methods
    }
}

/*
 * Publishes a configured data entity as a measurement tag: it chooses the unit and rectifier that
 * values are published in and answers the tag's descriptive properties. The constructor takes the
 * unit and rectifier from a mapping exception keyed by Identifier, then from the entity's
 * defaults, and finally from server-wide defaults. Derived classes supply the measured rectifier
 * and the full display range, and they use ConvertToPublished to turn reference-unit readings into
 * that unit and rectifier. BuildProperties lists only the properties whose data exists for the
 * entity, and GetPropertyValue answers them by id from the configuration and the live data item.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.OpcServer.Configuration;
using ch.AlraBex.Lantaria.OpcServer.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.OpcServer.OpcTree
{
    public abstract class MeasurementOpcTreeNode : OpcTreeNode
    {
        private readonly Unit m_unit;
        private readonly Rectifier m_rectifier;

        /// <summary>
        /// Kept for derived classes; the constructor reads its mapping exceptions and per-quantity
        /// units.
        /// </summary>
        protected readonly OpcServerConfiguration OpcServerConfiguration;

        /// <summary>
        /// Gets the measured rectifier.
        /// </summary>
        protected abstract Rectifier MeasuredRectifier { get; }

        /// <summary>
        /// Gets the maximum full display range value.
        /// </summary>
        public abstract PhysicalValue MaxFullDisplayValue { get; }

        /// <summary>
        /// Gets the minimum full display range value.
        /// </summary>
        public abstract PhysicalValue MinFullDisplayValue { get; }

        public override string Identifier
        {
            // Joins the entity id and the local tag name, so id 42 with tag "Pump_1" gives
            // "42:Pump_1". This is the mapping-exception key, so renaming a tag changes which
            // exception applies. The cast throws InvalidCastException unless the configuration is
            // an IDataEntity.
            get { return $"{GetConfigurationAs<IDataEntity>().Id}:{LocalTagName}"; }
        }

        public override bool IsMeasurement
        {
            get { return true; }
        }

        public override Unit Unit
        {
            get { return m_unit; }
        }

        public override Rectifier Rectifier
        {
            get { return m_rectifier; }
        }

        protected internal MeasurementOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, string publishedName, OpcServerConfiguration opcServerConfiguration)
            : base(configuration, view, parent, publishedName)
        {
            OpcServerConfiguration = opcServerConfiguration;

            MappingExceptionConfiguration exceptionMap;
            // PhysicalQuantity and PreferredRectifier are abstract and are read in this
            // constructor, so a derived override runs before the derived constructor body and must
            // not rely on fields that body sets.
            if (opcServerConfiguration.MappingExceptions.TryGetValue(Identifier, out exceptionMap))
            {
                // Each half of a mapping exception applies on its own; a null unit or rectifier
                // falls through to the defaults below.
                if (exceptionMap.Unit != null)
                {
                    m_unit = exceptionMap.Unit;
                }
                if (exceptionMap.Rectifier != null)
                {
                    m_rectifier = exceptionMap.Rectifier;
                }
            }

            // Default unit and rectifier
            if (m_unit == null && configuration != null)
            {
                m_unit = (configuration as IDataEntity)?.DefaultUnit;
            }

            // A mapped or default unit is kept only if it belongs to the quantity's unit group.
            // Otherwise the server-wide unit configured under the quantity's system name is used,
            // so a unit of another quantity is never published.
            if (m_unit == null || !PhysicalQuantity.UnitsGroup.Units.Contains(m_unit))
            {
                m_unit = opcServerConfiguration.Units[PhysicalQuantity.SystemName].Unit;
            }

            // The chosen rectifier survives only if its compatible set contains the preferred one.
            // Otherwise, including when none was mapped, the preferred rectifier is used, and it
            // may itself be null.
            if (m_rectifier == null || !m_rectifier.CompatibleRectifiers.Contains(PreferredRectifier))
            {
                m_rectifier = PreferredRectifier;
            }
        }

        public override object GetPropertyValue(int propertyId, ILantariaDataItem dataItem)
        {
            // Cast up front, so every id, even one that only reads the unit, requires an
            // IDataEntity configuration.
            IDataEntity node = GetConfigurationAs<IDataEntity>();

            switch (propertyId)
            {
                case 100:
                    return Unit != null ? Unit.Symbol : string.Empty;
                case 101:
                    return node.Description;
                case 102:
                    // For phase, the range comes from the phase rectifier's limits converted to
                    // the published unit. Other quantities convert the derived class's display
                    // range.
                    return Equals(PhysicalQuantity, SystemUnitsProvider.PhysicalQuantities.Phase) ? SystemRectifierProvider.Phase.GetMaximumValue(Rectifier).ConvertTo(Unit).Value : GetNonPhaseFullDisplayRangeAsPublished(MaxFullDisplayValue);
                case 103:
                    return Equals(PhysicalQuantity, SystemUnitsProvider.PhysicalQuantities.Phase) ? SystemRectifierProvider.Phase.GetMinimumValue(Rectifier).ConvertTo(Unit).Value : GetNonPhaseFullDisplayRangeAsPublished(MinFullDisplayValue);
                case 108:
                    // Local offset from UTC at the moment of the call, in minutes: UTC+01:00 gives
                    // 60, and the result follows daylight saving.
                    return (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes;
                case 5001:
                    return PhysicalQuantity.Name;
                case 5002:
                    return Rectifier != null ? Rectifier.Abbreviation : string.Empty;
                case 5003:
                    // Joins what is present with a space: "mm/s" and "RMS" give "mm/s RMS", a unit
                    // alone gives "mm/s", and neither gives an empty string.
                    return Unit != null && Rectifier != null ? $"{Unit.Symbol} {Rectifier.Abbreviation}" : Unit != null ? Unit.Symbol : Rectifier != null ? Rectifier.Abbreviation : string.Empty;
                case 5004:
                    return node.IsActive ? OpcServer.Properties.Resources.Enabled : OpcServer.Properties.Resources.Disabled;
                case 5005:
                    return GetConfigurationFullPath(ConfigurationView.Machinery);
                case 5006:
                    return GetConfigurationFullPath(ConfigurationView.Hardware);
                case 5007:
                    return node.DataType.ToLocalizedString();
                case 5008:
                    return node.DeviceType.Name;
                case 5009:
                    return node.MetaData[MetaDataProvider.Sensitivity].GetFormatedValue(node, dataItem);
                case 5010:
                    return node.MetaData[MetaDataProvider.SignalOrigin].GetFormatedValue(node, dataItem);
                case 5011:
                    // Searched from the tree root, so this resolves only when the referenced
                    // configuration node is itself published in this tree.
                    OpcTreeNode speedRefNode = FindOpcTreeNode(node.SpeedReference);
                    return speedRefNode != null ? speedRefNode.FullTagName : string.Empty;
                case 5012:
                    {
                        OpcTreeNode speedReference = FindOpcTreeNode(node.SpeedReference);
                        if (speedReference != null && dataItem.IsSpeedAvailable)
                        {
                            // The speed arrives in the rotation-speed reference unit and is
                            // converted to the unit the referenced node publishes, then returned
                            // as text.
                            return new PhysicalValue(dataItem.Speed, SystemUnitsProvider.PhysicalQuantities.RotationSpeed.ReferenceUnit, true).ConvertTo(speedReference.Unit).ToString();
                        }
                        return string.Empty;
                    }
                case 5013:
                    // Only static data items carry a severity; other items yield 0 here and an
                    // empty name below.
                    return (dataItem as ILantariaStaticDataItem)?.SeverityLevel.Value ?? 0;
                case 5014:
                    return (dataItem as ILantariaStaticDataItem)?.SeverityLevel.GetName(false) ?? string.Empty;
                case 5101:
                    return node.MetaData[MetaDataProvider.SamplingMode].GetFormatedValue(node, dataItem);
                case 5102:
                    return node.MetaData[MetaDataProvider.Bandwidth].GetFormatedValue(node, dataItem);
                case 5303:
                    PhysicalValue start = ((MetaDataInfo<PhysicalValue>)node.MetaData[MetaDataProvider.BandStart]).GetValue(node, dataItem);
                    PhysicalValue stop = ((MetaDataInfo<PhysicalValue>)node.MetaData[MetaDataProvider.BandStop]).GetValue(node, dataItem);
                    // When start and stop share a unit, the symbol is written once after both
                    // numbers; otherwise each value is formatted with its own unit.
                    return start.Unit != stop.Unit ?
                        string.Format(OpcServer.Properties.Resources.Property_BandStartStop_ValueDiffUnit, start, stop) :
                        string.Format(OpcServer.Properties.Resources.Property_BandStartStop_ValueSameUnit, start.Value, stop.Value, start.Unit.Symbol);
                default:
                    // Ids not handled above are not answered by this node type.
                    throw new NotSupportedException();
            }
        }

        protected override void BuildProperties(List<PropertyInfo> properties)
        {
            // Base properties come first. Optional entries below are added only when
            // GetPropertyValue has data for them.
            base.BuildProperties(properties);

            IDataEntity dataEntity = GetConfigurationAs<IDataEntity>();
            properties.Add(PropertyInfo.EngineeringUnit);
            properties.Add(PropertyInfo.TagDescription);
            // GetNonPhaseFullDisplayRangeAsPublished dereferences the value, so a range is listed
            // only when the derived class supplies it.
            if (MaxFullDisplayValue != null)
            {
                properties.Add(PropertyInfo.FullDisplayRangeMax);
            }
            if (MinFullDisplayValue != null)
            {
                properties.Add(PropertyInfo.FullDisplayRangeMin);
            }
            properties.Add(PropertyInfo.TimeZone);
            properties.Add(PropertyInfo.PhysicalQuantity);
            properties.Add(PropertyInfo.Qualifier);
            properties.Add(PropertyInfo.UnitQualifier);
            properties.Add(PropertyInfo.ActivationState);
            properties.Add(PropertyInfo.MachineryFullPath);
            properties.Add(PropertyInfo.HardwareFullPath);
            properties.Add(PropertyInfo.DataType);
            properties.Add(PropertyInfo.DeviceType);

            if (dataEntity.MetaData.Contains(MetaDataProvider.Sensitivity))
            {
                properties.Add(PropertyInfo.Sensitivity);
            }
            if (dataEntity.MetaData.Contains(MetaDataProvider.SignalOrigin))
            {
                properties.Add(PropertyInfo.SignalOrigin);
            }
            // The speed value is listed whenever a reference is configured, even if its node is
            // absent from the tree, and then reads as empty. The reference tag name is listed only
            // when the node is found.
            if (dataEntity.SpeedReference != null)
            {
                if (FindOpcTreeNode(dataEntity.SpeedReference) != null)
                {
                    properties.Add(PropertyInfo.SpeedReference);
                }
                properties.Add(PropertyInfo.SpeedValue);
            }
            properties.Add(PropertyInfo.SeverityLevel);
            properties.Add(PropertyInfo.SeverityName);
            if (dataEntity.MetaData.Contains(MetaDataProvider.SamplingMode))
            {
                properties.Add(PropertyInfo.SamplingMode);
            }
            if (dataEntity.MetaData.Contains(MetaDataProvider.Bandwidth))
            {
                properties.Add(PropertyInfo.Bandwidth);
            }
            // Both ends are required because the band is formatted from start and stop together.
            if (dataEntity.MetaData.Contains(MetaDataProvider.BandStart) &&
                dataEntity.MetaData.Contains(MetaDataProvider.BandStop))
            {
                properties.Add(PropertyInfo.BandStartStop);
            }
        }

        /// <summary>
        /// Expects a reference-unit value with the measured rectifier. It moves the value to the
        /// published rectifier when both rectifiers exist, then converts it from the reference unit
        /// into the published unit.
        /// </summary>
        protected float ConvertToPublished(float value)
        {
            if (MeasuredRectifier != null && Rectifier != null)
            {
                value = MeasuredRectifier.ConvertTo(Rectifier, value);
            }

            return Unit.ConvertFromReference(value);
        }

        protected float[] ConvertToPublished(float[] value)
        {
            // A null array passes through unchanged; otherwise the array goes through the same two
            // steps as a single value.
            if (value == null)
            {
                return null;
            }

            if (MeasuredRectifier != null && Rectifier != null)
            {
                value = MeasuredRectifier.ConvertTo(Rectifier, value);
            }

            return Unit.ConvertFromReference(value);
        }

        private float GetNonPhaseFullDisplayRangeAsPublished(PhysicalValue value)
        {
            // The range value is taken as expressed with the preferred rectifier. If that is also
            // the published rectifier and the value is already in the published unit, the number
            // is returned unchanged.
            if (Equals(Rectifier, PreferredRectifier) && Equals(Unit, value.Unit))
            {
                return value.Value;
            }

            // Otherwise the value goes through the reference unit, changes from the preferred to
            // the published rectifier, and is converted to the published unit.
            float valueAsReference = value.ConvertToReference().Value;

            if (PreferredRectifier != null && Rectifier != null)
            {
                valueAsReference = PreferredRectifier.ConvertTo(Rectifier, valueAsReference);
            }

            return Unit.ConvertFromReference(valueAsReference);
        }
    }
}

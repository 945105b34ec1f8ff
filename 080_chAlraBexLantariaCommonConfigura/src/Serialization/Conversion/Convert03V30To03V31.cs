/*
 * Upgrades a standard-package XML configuration from 3.30 to 3.31 by rewriting transducer range
 * properties on sensor chains. DoUpdate finds each sensor chain object, skips those whose sensor
 * family is the tachometer GUID, and needs output offset, input offset, output range and
 * sensitivity all present. For those it queues two sub-object property changes: a new input range
 * string, and a new output range computed by GetPhysicalValueRange. That method maps each end of
 * the output range back to the input side through GetInputValue, RemoveOutputOffset and
 * AddInputOffset, and returns the lower result. All queued changes are applied together once the
 * loop ends.
 */
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using static ch.AlraBex.Lantaria.FormulaDefinition.Sensor;
using static ch.AlraBex.Lantaria.FormulaDefinition.SensorChain;
using static ch.AlraBex.Lantaria.FormulaDefinition.SensorChainComponent;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
    public class Convert03V30To03V31 : GenericXmlUpgrade
    {
        private const string SENSOR_FAMILY_PROPERTY_NAME = "SensorFamily";
        private const string SENSOR_FAMILY_TACHOMETERS_GUID = "D7BCC2B4-5AC9-400C-9ADD-C3726D985A6B";

        private const string PARAMETERS_OBJECT_NAME = "Parameters";

        private const string INPUT_OFFSET_PROPERTY_NAME = "Parameters.InputOffsetValue";
        private const string OUTPUT_OFFSET_PROPERTY_NAME = "Parameters.OutputOffsetValue";
        private const string OUTPUT_RANGE_PROPERTY_NAME = "Parameters.OutputRange";

        private const string SENSITIVITY_PROPERTY_NAME = "Parameters.Sensitivity";

        private const string GENERIC_SENSOR_CHAIN_NODE_TYPE = "Lantaria.Common.Configuration.Sensors.CustomGenericTransducerSensorChain";
        /// <summary>
        /// Property names requested from GetObjects for each sensor chain; these are the entries
        /// DoUpdate later looks up in PropertyValuesByName.
        /// </summary>
        private static readonly List<string> SensorChainPropertiesToInclude = new List<string>
                    {
                        SerializationConstants.SERIALIZATION_OBJECT_IDENTIFIER_ATTRIBUTE_NAME,
                        PARAMETERS_OBJECT_NAME,
                        SENSOR_FAMILY_PROPERTY_NAME,
                        SensorChainComponentPath.TransducerConfigurationParameters.OutputOffsetValue,
                        SensorChainComponentPath.TransducerConfigurationParameters.InputOffsetValue
                    };
        public Convert03V30To03V31()
            : base(PackageIdentifier.Standard, new Version(3, 30), new Version(3, 31), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            List<XmlObjectModification> modifications = new List<XmlObjectModification>();

            List<XmlFoundObject> sensorChainNodesFound =
                SerializationConversionHelper.GetObjects(document, SensorChain.Name, SensorChainPropertiesToInclude, null, null, null);
            foreach (XmlFoundObject node in sensorChainNodesFound)
            {
                node.PropertyValuesByName.TryGetValue(SensorChainComponentPath.Parameters.SensorFamily, out XmlFoundProperty sensorFamilyProperty);
                // Guid.Equals here resolves to the static object.Equals on two strings, so this is
                // an ordinal string comparison; ToUpper lets a lowercase stored GUID match the
                // uppercase constant.
                if (!Guid.Equals(SENSOR_FAMILY_TACHOMETERS_GUID, sensorFamilyProperty.PropertyValue.ToUpper()))
                {
                    node.PropertyValuesByName.TryGetValue(SensorChainComponentPath.TransducerConfigurationParameters.OutputOffsetValue, out XmlFoundProperty singlePartPropertyWhichWillBeRemoved2);
                    node.PropertyValuesByName.TryGetValue(SensorChainComponentPath.TransducerConfigurationParameters.InputOffsetValue, out XmlFoundProperty singlePartPropertyWhichWillBeRemoved3);
                    node.PropertyValuesByName.TryGetValue(SensorChainComponentPath.TransducerConfigurationParameters.OutputRange, out XmlFoundProperty outputRangeProperty);
                    node.PropertyValuesByName.TryGetValue(SensorChainComponentPath.TransducerConfigurationParameters.Sensitivity, out XmlFoundProperty sensitivityProperty);

                    // The chain is rewritten only when all four properties were found; otherwise
                    // it is left as it was.
                    if (singlePartPropertyWhichWillBeRemoved2 != null && singlePartPropertyWhichWillBeRemoved3 != null && outputRangeProperty != null && sensitivityProperty != null)
                    {
                        PhysicalValueSerializer physicalValueSerializer = new PhysicalValueSerializer();
                        SensitivitySerializer sensitivitySerializer = new SensitivitySerializer();
                        PhysicalValueRangeSerializer physicalValueRangeSerializer = new PhysicalValueRangeSerializer();

                        var sensitivity = sensitivitySerializer.Parse(sensitivityProperty.PropertyValue);
                        var outputOffset = physicalValueSerializer.Parse(singlePartPropertyWhichWillBeRemoved2.PropertyValue);
                        var inputOffset = physicalValueSerializer.Parse(singlePartPropertyWhichWillBeRemoved3.PropertyValue);
                        PhysicalValueRange outputRange =
                            physicalValueRangeSerializer.Parse(outputRangeProperty.PropertyValue);
                        // DoUpdate reads index 2 of this split, so the output range string must
                        // contain at least three ';'-separated parts.
                        string[] values = GetValues(outputRangeProperty);
                        // A negative output sensitivity reverses the mapping, so the maximum
                        // becomes the input minimum; e.g. a range of 4 to 20 with
                        // OutputSensitivity -2 gives 20, and with 2 gives 4.
                        float minOfInputRange = sensitivity.OutputSensitivity >= 0 ? outputRange.MinimumValue : outputRange.MaximumValue;

                        // Queues the InputRange change on this node's TransducerConfiguration. It
                        // passes the raw input offset string and the new "minimum;third segment"
                        // value built from the output range string.
                        modifications.Add(new XmlObjectSubObjectPropertyValueModification(
                            SensorChain.Name,
                            SensorChainComponentPath.TransducerConfiguration,
                            TransducerConfigurationParameters.InputRange,
                            singlePartPropertyWhichWillBeRemoved3.PropertyValue,
                            $"{minOfInputRange};{values[2]}",
                            node.NodeIdentifier
                            ));

                        // Only the lower mapped end is used; whether the ends were swapped is
                        // discarded.
                        PhysicalValue absoluteValuePhysicalValueRange = GetPhysicalValueRange(outputRange, outputOffset, inputOffset, sensitivity, out bool _);
                        // A zero OutputSensitivity makes the ratio in GetInputValue infinite, so
                        // any non-zero offset-free value becomes infinite; such a result is
                        // written as 0 in the same unit.
                        float val = float.IsInfinity(absoluteValuePhysicalValueRange.Value) ? 0 : absoluteValuePhysicalValueRange.Value;
                        PhysicalValue absoluteValuePhysicalValue = new PhysicalValue(val, absoluteValuePhysicalValueRange.Unit, true);
                        string absoluteValuePhysicalValueRangeSerialized = physicalValueSerializer.Export(absoluteValuePhysicalValue);

                        modifications.Add(new XmlObjectSubObjectPropertyValueModification(
                            SensorChain.Name,
                            SensorChainComponentPath.TransducerConfiguration,
                            TransducerConfigurationParameters.OutputRange,
                            singlePartPropertyWhichWillBeRemoved2.PropertyValue,
                            absoluteValuePhysicalValueRangeSerialized,
                            node.NodeIdentifier
                        ));
                    }
                }
            }

            // Every modification is collected first and applied in one call after all chains have
            // been examined.
            SerializationConversionHelper.ApplyObjectModifications(document, modifications);
            return document;
        }
        private static string[] GetValues(XmlFoundProperty xmlFoundProperty)
        {
            return xmlFoundProperty.PropertyValue.Split(';');
        }

        /// <summary>
        /// Gets transducer range of the physical part
        /// </summary>
        /// <param name="minMaxSwitched"> whether the minimum and maximum values were switched in order to guarantee that minimum is always lower than maximum</param>
        public static PhysicalValue GetPhysicalValueRange(PhysicalValueRange outputRange, PhysicalValue outputOffsetValue, PhysicalValue inputOffsetValue, Sensitivity sensitivity, out bool minMaxSwitched)
        {
            // A missing range yields null and reports no swap.
            if (outputRange == null)
            {
                minMaxSwitched = false;
                return null;
            }

            // Both ends go through the same mapping independently, so their order can flip when
            // the sensitivity ratio is negative.
            var minValue = GetInputValue(outputRange.MinimumPhysicalValue, outputOffsetValue, inputOffsetValue, sensitivity);
            var maxValue = GetInputValue(outputRange.MaximumPhysicalValue, outputOffsetValue, inputOffsetValue, sensitivity);

            // If either end cannot be mapped, the result is null and no swap is reported.
            if (minValue == null || maxValue == null)
            {
                minMaxSwitched = false;
                return null;
            }

            // Both ends must come out in the same unit; otherwise the method throws instead of
            // comparing them.
            if (minValue.Unit != maxValue.Unit)
            {
                throw new NotSupportedException("output range phsycial values does not have the same unit");
            }
            else
            {
                // Example: if the minimum maps to 10 and the maximum to -5, the method returns -5
                // and sets minMaxSwitched to true.
                if (minValue.Value > maxValue.Value)
                {
                    minMaxSwitched = true;
                    return maxValue;
                }
                else
                {
                    minMaxSwitched = false;
                    return minValue;
                }
            }
        }

        /// <summary>
        /// Converts the output to the sensitivity's output unit, subtracts the output offset,
        /// scales by InputSensitivity/OutputSensitivity, then adds the input offset. Example: 12
        /// with offset 2, sensitivities 10 in and 2 out, and input offset 3 gives (12-2)*5+3 = 53,
        /// in InputSensitivityUnit.
        /// </summary>
        private static PhysicalValue GetInputValue(PhysicalValue output, PhysicalValue outputOffsetValue, PhysicalValue inputOffsetValue, Sensitivity sensitivity)
        {
            var outputWithoutOffset = RemoveOutputOffset(output.ConvertTo(sensitivity.OutputSensitivityUnit), outputOffsetValue);
            float inputValue = outputWithoutOffset.Value * (sensitivity.InputSensitivity / sensitivity.OutputSensitivity);
            PhysicalValue inputWithoutOffset = new PhysicalValue(inputValue, sensitivity.InputSensitivityUnit, true);
            return AddInputOffset(inputWithoutOffset, inputOffsetValue);
        }

        /// <summary>
        /// A null offset returns the value unchanged; otherwise the offset is converted to the
        /// value's unit before it is added.
        /// </summary>
        internal static PhysicalValue AddInputOffset(PhysicalValue value, PhysicalValue inputOffsetValue)
        {
            var newValue = value;
            if (inputOffsetValue != null)
            {
                var offsetValue = inputOffsetValue.ConvertTo(value.Unit);
                newValue = newValue + offsetValue;
            }
            return newValue;
        }
        /// <summary>
        /// Mirrors AddInputOffset by subtracting; a null offset leaves the value as it is.
        /// </summary>
        internal static PhysicalValue RemoveOutputOffset(PhysicalValue value, PhysicalValue outputOffsetValue)
        {
            var newValue = value;
            if (outputOffsetValue != null)
            {
                var offsetValue = outputOffsetValue.ConvertTo(value.Unit);
                newValue = newValue - offsetValue;
            }
            return newValue;
        }
    }
}

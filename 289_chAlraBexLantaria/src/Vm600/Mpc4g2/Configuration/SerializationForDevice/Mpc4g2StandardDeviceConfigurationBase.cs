/*
 * Serializes MPC4G2 configuration objects into device XML, checks device and CymeDor XML, and
 * reads the configuration id back out of device XML. Concrete subclasses supply the two namespaces
 * and the top-level WriteForDevice and WriteForCymeDor. Those methods presumably drive the
 * protected static helpers with one shared XmlWriter. Every element helper opens its element,
 * writes attributes and then child elements, and closes it again, so each leaves the writer at the
 * same depth it found it. The one exception is WriteOrderTrackingAttributes, which writes
 * attributes only. It must therefore run while the caller's element is still open and before any
 * child content is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.Xml;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
    /// <summary>
    /// Implements both the split and the plain XNP device configuration interfaces, so one subclass
    /// can serve both. The shared XML shapes live here as static helpers that keep no state between
    /// calls.
    /// </summary>
    public abstract class Mpc4g2StandardDeviceConfigurationBase : Mpc4g2DeviceConfigurationBase, ISplitXnpDeviceConfiguration, IXnpDeviceConfiguration
    {
        /// <summary>
        /// Exposed through the MinSchemaWithNewPersistance property, so every subclass reports the
        /// same value.
        /// </summary>
        public const int MIN_SCHEMA_WITH_NEW_PERSISTANCE = 1;
        public const int DEVICE_SERIALIZATION_VERSION = 1;

        /// <summary>
        /// Sensor-ok regions store a boolean status. WriteSensorOkCheck maps true to 0 and false to
        /// 1, so "OK" is the zero code on the device side.
        /// </summary>
        protected const int SENSOR_OK_REGION_STATUS_OK = 0;
        protected const int SENSOR_OK_REGION_STATUS_NOK = 1;

        #region SchemaNamespace

        /// <summary>
        /// Bound to the "mpc4g2" prefix in GetConfigId's namespace manager.
        /// </summary>
        public abstract string SchemaNamespace { get; }

        #endregion

        #region FileNamespace

        /// <summary>
        /// Handed to the schema validator together with Assembly.GetExecutingAssembly(). That call
        /// returns the assembly containing this base class, even when the subclass lives elsewhere.
        /// </summary>
        public abstract string FileNamespace { get; }

        #endregion

        #region MinSchemaWithNewPersistance

        public int MinSchemaWithNewPersistance
        {
            get { return MIN_SCHEMA_WITH_NEW_PERSISTANCE; }
        }

        #endregion

        #region WriteForDevice

        /// <summary>
        /// configId is optional and defaults to null. How null is handled is left to each
        /// implementation.
        /// </summary>
        public abstract string WriteForDevice(IXnpDevice module, DateTime activationDateTime, int? configId = null);

        #endregion

        #region WriteForCymeDor

        public abstract string WriteForCymeDor(IXnpDevice module, DateTime activationDateTime);

        #endregion

        #region ValidateDeviceConfiguration

        /// <summary>
        /// Returns the validator's own verdict. The message of every entry in ValidationResults is
        /// copied into errorsList, whatever that verdict is.
        /// </summary>
        public bool ValidateDeviceConfiguration(XDocument deviceConfiguration, out IEnumerable<string> errorsList)
        {
            List<string> errorsListStrings = new List<string>();

            LantariaXmlSchemaValidator lantariaXmlSchemaValidator = new LantariaXmlSchemaValidator(Assembly.GetExecutingAssembly(), FileNamespace);
            bool valid = lantariaXmlSchemaValidator.Validate(deviceConfiguration);
            errorsListStrings.AddRange(lantariaXmlSchemaValidator.ValidationResults.Select(r => r.Message));

            errorsList = errorsListStrings;
            return valid;
        }

        #endregion

        #region ValidateCymeDorConfiguration

        /// <summary>
        /// Produces at most one message. A null document gets the null-configuration message
        /// without calling the persistence manager. Otherwise the ConfigurationPersistanceManager
        /// singleton decides. A valid document returns true with an empty list.
        /// </summary>
        public bool ValidateCymeDorConfiguration(XDocument cymeDorConfiguration, out IEnumerable<string> errorsList)
        {
            List<string> errorsListStrings = new List<string>();

            bool valid = true;
            if (cymeDorConfiguration == null)
            {
                errorsListStrings.Add(global::ch.AlraBex.Lantaria.Vm600.Properties.Resources.NullConfigurationString);
                valid = false;
            }
            else if (!ConfigurationPersistanceManager.Instance.IsValid(cymeDorConfiguration))
            {
                errorsListStrings.Add(global::ch.AlraBex.Lantaria.Vm600.Properties.Resources.MPC4G2_INVALID_VS_CONFIGURATION);
                valid = false;
            }

            errorsList = errorsListStrings;
            return valid;
        }

        #endregion

        #region GetConfigId

        /// <summary>
        /// Parses the whole string with LoadXml, so malformed XML throws XmlException before any
        /// check runs. The root element is matched by LocalName only, so its namespace is not
        /// compared. For example, a root of mpc-4g2-configuration with ConfigId="42" returns 42.
        /// </summary>
        public int GetConfigId(string moduleConfiguration)
        {
            var deviceConfiguration = new XmlDocument();
            deviceConfiguration.LoadXml(moduleConfiguration);

            var namespaceManager = new XmlNamespaceManager(deviceConfiguration.NameTable);
            namespaceManager.AddNamespace("mpc4g2", SchemaNamespace);

            XmlElement? mpc4g2InputElement = deviceConfiguration.DocumentElement;
            if (mpc4g2InputElement == null || mpc4g2InputElement.LocalName != "mpc-4g2-configuration")
            {
                throw new ArgumentException("The 'mpc-4g2-configuration' root element is missing from the configuration.", nameof(moduleConfiguration));
            }

            // A ConfigId attribute that is absent makes the indexer yield null, and this line then
            // fails. A non-integer value makes int.Parse throw FormatException.
            return int.Parse(deviceConfiguration.DocumentElement!.Attributes["ConfigId"].InnerXml);
        }

        #endregion

        #region WriteSensorOkCheck

        /// <summary>
        /// Writes one SensorOkCheck element whose DelaySeconds is the delay's TotalSeconds, so a
        /// 1.5 s delay is written as 1.5. It then writes one RegionOfValidity child per region, in
        /// the order GetSensorOkRegions yields them. With no regions the element carries only
        /// DelaySeconds.
        /// </summary>
        protected static void WriteSensorOkCheck(IMpc4g2InputChannel inputChannel, XmlWriter writer)
        {
            writer.WriteStartElement("SensorOkCheck");
            writer.WriteAttributeString("DelaySeconds", inputChannel.SensorOkCheckDelay.TotalSeconds);

            foreach (var sensorOkRegion in inputChannel.GetSensorOkRegions())
            {
                writer.WriteStartElement("RegionOfValidity");
                writer.WriteAttributeString("RegionId", sensorOkRegion.Index);
                writer.WriteAttributeString("LowerLimitInEu", sensorOkRegion.LowerLimit);
                writer.WriteAttributeString("UpperLimitInEu", sensorOkRegion.UpperLimit);
                // Inverted mapping: a region whose Status is true is written as 0, and a region
                // whose Status is false as 1.
                writer.WriteAttributeString("StatusOfSensor", sensorOkRegion.Status ? SENSOR_OK_REGION_STATUS_OK : SENSOR_OK_REGION_STATUS_NOK);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        #endregion

        #region WriteBandPassFilterForDevice

        /// <summary>
        /// Writes a BandPassFilter wrapper whose children are each optional, in a fixed order: high
        /// pass, then digital low pass, then notch. If neither filter is enabled and no notch
        /// applies, an empty BandPassFilter element is still written. Every frequency is converted
        /// to hertz, attenuation to decibels and slope to decibels per octave before writing.
        /// </summary>
        protected static void WriteBandPassFilterForDevice(Common.Configuration.FrequencySpan.FrequencySpanParameters frequencySpanParameters, bool includeNotch, XmlWriter writer)
        {
            writer.WriteStartElement("BandPassFilter");

            if (frequencySpanParameters.HighPassEnabled)
            {
                writer.WriteStartElement("HighPassFilter");
                writer.WriteAttributeString("CutOffFrequencyHzValue", frequencySpanParameters.HighPassCutOffFrequency.ConvertValueTo(SystemUnitsProvider.Units.Hertz));
                writer.WriteAttributeString("CutOffFrequencyAttenuation", frequencySpanParameters.HighPassCutOffFrequencyAttenuation.ConvertValueTo(SystemUnitsProvider.Units.Decibel));
                writer.WriteAttributeString("TransitionBandSlopeDpOValue", frequencySpanParameters.HighPassTransitionBandwidthSlope.ConvertValueTo(SystemUnitsProvider.Units.DecibelPerOctave));
                // The low-latency flag exists only on the high-pass side. The digital low-pass
                // element has no such attribute.
                writer.WriteAttributeString("LowLatencyModeEnabled", frequencySpanParameters.HighPassCutOffFrequencyLowLatencyModeEnabled);
                writer.WriteEndElement();
            }

            if (frequencySpanParameters.LowPassEnabled)
            {
                // The enabled check is done here, because WriteDigitalLowPassFilterForDevice
                // writes its element unconditionally.
                WriteDigitalLowPassFilterForDevice(frequencySpanParameters, writer);
            }

            // A notch is written only when the caller asks for it and a frequency is set. A null
            // frequency is skipped silently rather than rejected.
            if (includeNotch && (frequencySpanParameters.NotchFilterFrequency != null))
            {
                writer.WriteStartElement("NotchFilter");
                var frequency = frequencySpanParameters.NotchFilterFrequency.ConvertToReference().Value;
                // The frequency is compared in its reference unit against 50 and 60 within
                // float.Epsilon, which is effectively an exact match. A value of 50 writes
                // Frequency="50". A value of 55 throws, leaving both BandPassFilter and
                // NotchFilter open on the writer.
                if (Math.Abs(frequency - 50.0f) < float.Epsilon)
                {
                    writer.WriteAttributeString("Frequency", 50);
                } else if (Math.Abs(frequency - 60.0f) < float.Epsilon)
                {
                    writer.WriteAttributeString("Frequency", 60);
                }
                else
                {
                    throw new NotSupportedException("Only 50Hz and 60Hz are supported as notch filter.");
                }

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        #endregion

        #region WriteDigitalLowPassFilterForDevice

        /// <summary>
        /// Always writes the element with cut-off, attenuation and slope. Callers decide whether
        /// low pass is enabled, as WriteBandPassFilterForDevice does.
        /// </summary>
        protected static void WriteDigitalLowPassFilterForDevice(Common.Configuration.FrequencySpan.FrequencySpanParameters frequencySpanParameters, XmlWriter writer)
        {
            writer.WriteStartElement("DigitalLowPassFilter");

            writer.WriteAttributeString("CutOffFrequencyHzValue", frequencySpanParameters.LowPassCutOffFrequency.ConvertValueTo(SystemUnitsProvider.Units.Hertz));
            writer.WriteAttributeString("CutOffFrequencyAttenuation", frequencySpanParameters.LowPassCutOffFrequencyAttenuation.ConvertValueTo(SystemUnitsProvider.Units.Decibel));
            writer.WriteAttributeString("TransitionBandSlopeDpOValue", frequencySpanParameters.LowPassTransitionBandwidthSlope.ConvertValueTo(SystemUnitsProvider.Units.DecibelPerOctave));

            writer.WriteEndElement();
        }

        #endregion

        #region WriteOrderTrackingAttributes

        /// <summary>
        /// Adds attributes to whatever element the caller currently has open. It writes no element
        /// of its own, so it must run before that element gets any child content; XmlWriter rejects
        /// attributes after content.
        /// </summary>
        protected static void WriteOrderTrackingAttributes(IMpc4g2OrderTrackedSamplingSettingsOwner orderTrackedSamplingSettingsOwner, XmlWriter writer)
        {
            // Both speed limits are written in the reference unit of their physical values, not in
            // the unit the user entered.
            float mininumSpeedInDeviceUnit = orderTrackedSamplingSettingsOwner.SpeedLimit.MinimumPhysicalValue.ConvertToReference().Value;
            writer.WriteAttributeString("MinimumSpeedInDeviceUnit", mininumSpeedInDeviceUnit);

            float maximumSpeedInDeviceUnit = orderTrackedSamplingSettingsOwner.SpeedLimit.MaximumPhysicalValue.ConvertToReference().Value;
            writer.WriteAttributeString("MaximumSpeedInDeviceUnit", maximumSpeedInDeviceUnit);

            // Enabled is always written as true. Callers emit these attributes only when order
            // tracking applies.
            writer.WriteAttributeString("Enabled", true);

            writer.WriteAttributeString("NumberOfPointsPerRotation", orderTrackedSamplingSettingsOwner.PointsPerRotation);
            writer.WriteAttributeString("NumberOfWaveformAverages", orderTrackedSamplingSettingsOwner.WaveformAverageNumber);
        }

        #endregion WriteOrderTrackingAttributes

        #region CalculateOffset

        /// <summary>
        /// Returns the engineering-unit gap converted to its reference value. When there is no gap
        /// the offset is 0.
        /// </summary>
        protected static float CalculateOffset(Common.Configuration.DataEntities.DcDomainParameters dcDomainParameters)
        {
            PhysicalValue? gap = dcDomainParameters.GetGapInEngineeringUnit();

            return gap != null ? gap.ConvertToReference(false).Value : 0;
        }

        #endregion

        #region ToDeviceValue

        /// <summary>
        /// Matches the family by Equals against four known families in turn. Any other family
        /// throws NotSupportedException.
        /// </summary>
        protected static string ToDeviceValue(RectifierFamily rectifierFamily)
        {
            if (SystemRectifierProvider.Family.Rms.Equals(rectifierFamily))
            {
                return "Rms";
            }

            if (SystemRectifierProvider.Family.Peak.Equals(rectifierFamily))
            {
                return "Peak";
            }

            if (SystemRectifierProvider.Family.PeakPeak.Equals(rectifierFamily))
            {
                return "PeakPeak";
            }

            if (SystemRectifierProvider.Family.Average.Equals(rectifierFamily))
            {
                return "Average";
            }

            throw new NotSupportedException("This rectifier family is not supported for dynamic input channel");
        }

        /// <summary>
        /// The enum spells the subtraction members "Substraction", while the device strings use
        /// "Subtraction". Undefined is rejected explicitly. Any value outside the enum falls to the
        /// default branch and throws ArgumentOutOfRangeException.
        /// </summary>
        protected static string ToDeviceValue(MathematicalFunction function)
        {
            switch (function)
            {
                case MathematicalFunction.Sum:
                    return "Sum";
                case MathematicalFunction.Substraction:
                    return "Subtraction";
                case MathematicalFunction.RmsSum:
                    return "RmsSum";
                case MathematicalFunction.RmsSubstraction:
                    return "RmsSubtraction";
                case MathematicalFunction.Min:
                    return "Min";
                case MathematicalFunction.Max:
                    return "Max";
                case MathematicalFunction.Undefined:
                    throw new NotSupportedException("Math function Undefined is a non supported value.");
                default:
                    throw new ArgumentOutOfRangeException(nameof(function), function, null);
            }
        }

        #endregion

        #region WriteForDevice

        /// <summary>
        /// Checks for the sensor system output offset before anything is written. A missing offset
        /// therefore throws with the writer untouched, instead of leaving a half-written Dynamic
        /// element.
        /// </summary>
        protected static void WriteForDevice(Mpc4g2DynamicInputChannel inputChannel, XmlWriter writer)
        {
            if (!inputChannel.SensorChain.TryGetSensorSystemOutputOffset(out var sensorOutputOffset))
            {
                throw new InvalidOperationException("Cannot write a dynamic input channel configuration without sensor system output offset.");
            }

            // Converted once here, so only the reference value is written further down.
            sensorOutputOffset = sensorOutputOffset.ConvertToReference();

            writer.WriteStartElement("Dynamic");
            writer.WriteAttributeString("InputID", inputChannel.InputId.GetDeviceValue());
            writer.WriteAttributeString("Sensitivity", inputChannel.SensorChain.Sensitivity);
            writer.WriteAttributeString("SignalTransmissionMode", Mpc4g2DeviceReference.ToDeviceValue(inputChannel.SignalTransmissionMode));
            // A channel without an analog high-pass filter is passed as 0 Hz.
            // ExtractAnalogHpFilterSelection maps that to "Undefined" instead of throwing.
            writer.WriteAttributeString("AnalogHighPassFilterSelection",
                ExtractAnalogHpFilterSelection(
                    inputChannel.HasHighPassAnalogFilter
                    ? inputChannel.HighPassAnalogFilter
                    : new PhysicalValue(0.0f, SystemUnitsProvider.Units.Hertz).Normalize()));
            writer.WriteAttributeString("AcInputRange", ExtractInputRange(inputChannel.AcInputRange));
            writer.WriteAttributeString("SensorPowerSupply", Mpc4g2DeviceReference.GetSensorPowerSupplyDeviceValue(inputChannel));
            // A null input offset is written as 0.0 in engineering units.
            writer.WriteAttributeString("OffsetInEu", inputChannel.SensorChain.SensorSystemInputOffset?.ConvertToReference().Value ?? 0.0f);
            writer.WriteAttributeString("SensorSystemOutputOffsetInEu", sensorOutputOffset.Value);

            // SensorOkCheck is written as the last child, after all attributes. An attribute added
            // after this call would make the writer throw.
            WriteSensorOkCheck(inputChannel, writer);

            writer.WriteEndElement();
        }

        #endregion

        #region WriteForDevice

        /// <summary>
        /// Writes a Tacho element nested in TachoInput, and the two end calls at the bottom close
        /// them inner first. A rising edge writes RunDownToZeroEnabled false and a falling edge
        /// writes true. Any other edge value writes no such attribute.
        /// </summary>
        protected static void WriteForDevice(Mpc4g2TachoInputChannel inputChannel, XmlWriter writer)
        {
            writer.WriteStartElement("TachoInput");
            writer.WriteStartElement("Tacho");

            switch (inputChannel.EdgeDetection)
            {
                case Common.Configuration.EdgeOfDetection.Rising:
                    writer.WriteAttributeString("RunDownToZeroEnabled", "false");
                    break;
                case Common.Configuration.EdgeOfDetection.Falling:
                    writer.WriteAttributeString("RunDownToZeroEnabled", "true");
                    break;
            }

            WriteDebounceTimeAttributeIfRequired(writer, inputChannel);

            writer.WriteAttributeString("InputID", inputChannel.InputId.GetDeviceValue());
            writer.WriteAttributeString("SensorPowerSupply", Mpc4g2DeviceReference.GetSensorPowerSupplyDeviceValue(inputChannel));

            writer.WriteAttributeString("SignalTransmissionMode", Mpc4g2DeviceReference.ToDeviceValue(inputChannel.SignalTransmissionMode));
            writer.WriteAttributeString("SignalType", Mpc4g2DeviceReference.GetTachoInputChannelSharedSignal(inputChannel));
            writer.WriteAttributeString("PulsesPerRevolution", inputChannel.PulsesPerRevolution);
            // Written as the negation of WatchSpeedInputDcSaturation: watching saturation gives
            // false here, and not watching gives true.
            writer.WriteAttributeString("EnableSpeedSensorAlarms", !inputChannel.WatchSpeedInputDcSaturation);

            WriteSensorOkCheck(inputChannel, writer);

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        #endregion

        #region WriteForDevice

        /// <summary>
        /// Writes something only when the reference belongs to a different device than the tacho
        /// channel it points to. When both are on the same device, nothing is written. Unlike the
        /// local tacho writer, it omits SensorPowerSupply, SignalTransmissionMode,
        /// EnableSpeedSensorAlarms and SensorOkCheck.
        /// </summary>
        protected static void WriteForDevice(Mpc4g2TachoInputChannelReference inputChannel, XmlWriter writer)
        {


            if (inputChannel.Device != inputChannel.Mpc4g2InputChannel.Device)
            {
                writer.WriteStartElement("ReferenceTachoInput");
                writer.WriteStartElement("Tacho");

                switch (inputChannel.EdgeDetection)
                {
                    case Common.Configuration.EdgeOfDetection.Rising:
                        writer.WriteAttributeString("RunDownToZeroEnabled", "false");
                        break;
                    case Common.Configuration.EdgeOfDetection.Falling:
                        writer.WriteAttributeString("RunDownToZeroEnabled", "true");
                        break;
                }

                WriteDebounceTimeAttributeIfRequired(writer, inputChannel);

                writer.WriteAttributeString("InputID", inputChannel.InputId.GetDeviceValue());
                // The signal type is taken from the referenced tacho channel, not from the
                // reference object itself.
                writer.WriteAttributeString("SignalType", Mpc4g2DeviceReference.GetTachoInputChannelSharedSignal(inputChannel.Mpc4g2TachoInputChannel));
                writer.WriteAttributeString("PulsesPerRevolution", inputChannel.PulsesPerRevolution);

                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        #endregion

        #region ExtractAnalogHpFilterSelection

        /// <summary>
        /// Both sides are converted to reference units before comparing. A null value, or any value
        /// of zero or below, yields "Undefined". Only 100 mHz, 1 Hz and 3 Hz map to device strings,
        /// so 3 Hz gives "3Hz". Any other positive value, such as 10 Hz, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected static string ExtractAnalogHpFilterSelection(PhysicalValue value)
        {
            if (value != null)
            {
                if (value.ConvertToReference().Equals(new PhysicalValue(100f, SystemUnitsProvider.Units.Millihertz).Normalize().ConvertToReference()))
                    return "100mHz";
                if (value.ConvertToReference().Equals(new PhysicalValue(1f, SystemUnitsProvider.Units.Hertz).Normalize().ConvertToReference()))
                    return "1Hz";
                if (value.ConvertToReference().Equals(new PhysicalValue(3f, SystemUnitsProvider.Units.Hertz).Normalize().ConvertToReference()))
                    return "3Hz";

                if (value.ConvertToReference() > new PhysicalValue(0f, SystemUnitsProvider.Units.Hertz).Normalize().ConvertToReference())
                    throw new ArgumentOutOfRangeException(nameof(value), "The value as analog high pass filter selction is not supported.");
            }

            return "Undefined";
        }

        #endregion

        #region ExtractInputRange

        /// <summary>
        /// Accepts exactly four ranges, two voltages and two currents, compared in reference units.
        /// A 24 V range gives "24V". Any other value throws with the value in the message.
        /// </summary>
        protected static string ExtractInputRange(PhysicalValue acInputRange)
        {
            if (acInputRange.ConvertToReference().Equals(new PhysicalValue(2.4f, SystemUnitsProvider.Units.Volt).Normalize().ConvertToReference()))
                return "2.4V";
            if (acInputRange.ConvertToReference().Equals(new PhysicalValue(24f, SystemUnitsProvider.Units.Volt).Normalize().ConvertToReference()))
                return "24V";
            if (acInputRange.ConvertToReference().Equals(new PhysicalValue(3.5f, SystemUnitsProvider.Units.Milliampere).Normalize().ConvertToReference()))
                return "3.5mA";
            if (acInputRange.ConvertToReference().Equals(new PhysicalValue(35f, SystemUnitsProvider.Units.Milliampere).Normalize().ConvertToReference()))
                return "35mA";

            throw new ArgumentOutOfRangeException(nameof(acInputRange), $"{acInputRange} is not suported for dynamic input acInputRange values");
        }


        #endregion

        #region WriteAdaptiveMonitoringLimits

        /// <summary>
        /// Limits are sorted ascending by LowerLimit. Index is the position after sorting, so
        /// limits with lower bounds 20 and 10 are written with Index 0 for the 10 limit and Index 1
        /// for the 20 limit. OrderBy is stable, so ties keep their original order.
        /// </summary>
        protected static void WriteAdaptiveMonitoringLimits(Mpc4g2FixedLimitsAlarm alarm, XmlWriter writer)
        {
            writer.WriteStartElement("AdaptiveMonitoringLimits");
            var limits = alarm.AdaptiveMonitoringLimits.OrderBy(l => l.LowerLimit).ToArray();

            // DynamicDataType in the configuration requires that the elements appear in the expected order
            for (int index = 0; index < limits.Length; ++index)
            {
                writer.WriteStartElement("Limit");
                writer.WriteAttributeString("Index", index);
                writer.WriteAttributeString("KFactor", limits[index].Coefficient);
                writer.WriteAttributeString("UpperLimitInEu", limits[index].UpperLimit.ConvertToReference().Value);
                writer.WriteAttributeString("LowerLimitInEu", limits[index].LowerLimit.ConvertToReference().Value);
                writer.WriteEndElement();
            }

            // The limiting-input identifier follows all Limit children inside the same element.
            WriteOutputIdentifier("LimitsSetLimitingInput", alarm.AdaptiveMonitoringInput, writer);

            writer.WriteEndElement();
        }

        #endregion

        #region WriteAdaptiveMonitoringTripMultiplierMatrixLimits

        /// <summary>
        /// Turns n breakpoints per axis into n-1 indexed bands, where each band spans one
        /// breakpoint to the next. For example, frequency limits 0, 100 and 200 give band 0 from 0
        /// to 100 and band 1 from 100 to 200. With fewer than two breakpoints, the axis element is
        /// written empty.
        /// </summary>
        protected static void WriteAdaptiveMonitoringTripMultiplierMatrixLimits(Mpc4g2FixedLimitsAlarm alarm, XmlWriter writer)
        {
            writer.WriteStartElement("AdaptiveMonitoringLimits");

            // Breakpoints are taken in XLimitsInfo order as given, unlike
            // WriteAdaptiveMonitoringLimits, which sorts first.
            var freqs = alarm.AdaptiveMonitoringTripMultiplierMatrix.XLimitsInfo.Select(xli => xli.Limit).ToArray();
            writer.WriteStartElement("FrequenciesLimits");
            // DynamicDataType in the configuration requires that the elements appear in the expected order
            for (int index = 0; index < freqs.Length - 1; ++index)
            {
                writer.WriteStartElement("IndexFrequency");
                writer.WriteAttributeString("Index", index);
                writer.WriteAttributeString("LowerLimitInEu", freqs[index].ConvertToReference().Value);
                writer.WriteAttributeString("UpperLimitInEu", freqs[index + 1].ConvertToReference().Value);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            var loads = alarm.AdaptiveMonitoringTripMultiplierMatrix.YLimitsInfo.Select(yli => yli.Limit).ToArray();
            writer.WriteStartElement("LoadsLimits");
            // DynamicDataType in the configuration requires that the elements appear in the expected order
            for (int index = 0; index < loads.Length - 1; ++index)
            {
                writer.WriteStartElement("IndexLoads");
                writer.WriteAttributeString("Index", index);
                writer.WriteAttributeString("LowerLimitInEu", loads[index].ConvertToReference().Value);
                writer.WriteAttributeString("UpperLimitInEu", loads[index + 1].ConvertToReference().Value);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();


            var coefficientMatrix = alarm.AdaptiveMonitoringTripMultiplierMatrix.MultipliersMatrix.ToArray();
            // DynamicDataType in the configuration requires that the elements appear in the expected order
            writer.WriteStartElement("WeightValueList");
            // Each MultipliersMatrix row is one loads index, and each coefficient in that row is
            // one frequency index. Weights are therefore written row by row, with load outer and
            // frequency inner.
            for (int loadsIndex = 0; loadsIndex < coefficientMatrix.Length; ++loadsIndex)
            {
                var coefficients = coefficientMatrix[loadsIndex].CoefficientsInfo.Select(ci => ci.Coefficient).ToArray();
                for (int frequencyIndex = 0; frequencyIndex < coefficients.Length; ++frequencyIndex)
                {
                    writer.WriteStartElement("Weight");
                    writer.WriteAttributeString("IndexLoads", loadsIndex);
                    writer.WriteAttributeString("IndexFrequency", frequencyIndex);
                    writer.WriteAttributeString("Value", coefficients[frequencyIndex]);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();

            // The load input is written before the frequency input, so the Y axis comes ahead of
            // the X axis here.
            WriteOutputIdentifier("LoadsInput", alarm.AdaptiveMonitoringTripMultiplierMatrix.YAdaptiveMonitoringInput, writer);
            WriteOutputIdentifier("FrequencyInput", alarm.AdaptiveMonitoringTripMultiplierMatrix.XAdaptiveMonitoringInput, writer);

            writer.WriteEndElement();
        }

        #endregion

        #region WriteOutputIdentifier

        /// <summary>
        /// Writes an element named by the caller, identifying one scalar output. Three attributes
        /// come from its data entity: processing channel, output number and variable name. The
        /// fourth, the measurement dimension, comes from the component itself.
        /// </summary>
        protected static void WriteOutputIdentifier(string name, Mpc4g2ScalarComponent scalarComponent, XmlWriter writer)
        {
            writer.WriteStartElement(name);
            writer.WriteAttributeString("ProcessingChannelID", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(scalarComponent.DataEntity));
            writer.WriteAttributeString("MeasurementOutputNumber", scalarComponent.DataEntity.MeasurementOutputNumber);
            writer.WriteAttributeString("VariableName", scalarComponent.DataEntity.Name);
            writer.WriteAttributeString("MeasurementDimension", Mpc4g2DeviceReference.GetScalarComponentDimensionDeviceValue(scalarComponent.Dimension));

            writer.WriteEndElement();
        }

        #endregion

    }
}

/*
 * Turns MPC4G2 module settings into device XML, checks device and CymeDor XML documents, and reads
 * the configuration version from a module document. Its static helpers each take an XmlWriter that
 * already has a parent element open. Most of them first write an XML comment with readable values
 * and units, then write elements whose attributes hold the numbers converted to reference units.
 * The mapping helpers turn settings into device tokens and throw on any value the device cannot
 * take, so writing stops instead of emitting an unknown token. Subclasses supply the schema
 * namespaces and the two top-level write methods that put these helpers together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Xml;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;
using ch.AlraBex.Lantaria.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Xml;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice;

public abstract class Mpc4g2SilDeviceConfigurationBase : Mpc4g2DeviceConfigurationBase, ISplitXnpDeviceConfiguration
{
    /// <summary>
    /// Exposed through MinSchemaWithNewPersistance so callers reach the value through the
    /// ISplitXnpDeviceConfiguration instance.
    /// </summary>
    public const int MIN_SCHEMA_WITH_NEW_PERSISTANCE = 1;
    public const int DEVICE_SERIALIZATION_VERSION = 1;
    /// <summary>
    /// Device codes for a sensor-OK region's status: a region whose Status is true is written as 0,
    /// a false one as 1.
    /// </summary>
    protected const int SENSOR_OK_REGION_STATUS_OK = 0;
    protected const int SENSOR_OK_REGION_STATUS_NOK = 1;
    private const string COMMENT_VALUES_SEPARATOR = ", ";
    private const string COMMENT_NAME_VALUE_FORMAT = "{0} {1}";

    public int MinSchemaWithNewPersistance => MIN_SCHEMA_WITH_NEW_PERSISTANCE;

    /// <summary>
    /// Checks the document against schemas embedded in the executing assembly, which is the
    /// assembly holding this base class and not the subclass's. FileNamespace picks the schema. The
    /// return value comes from the validator. errorsList holds every validation message, even when
    /// the result is true.
    /// </summary>
    public bool ValidateDeviceConfiguration(System.Xml.Linq.XDocument deviceConfiguration,
        out IEnumerable<string> errorsList)
    {
        List<string> errorsToFill = new List<string>();

        var validator = new LantariaXmlSchemaValidator(Assembly.GetExecutingAssembly(), FileNamespace);

        var result = validator.Validate(deviceConfiguration);

        errorsToFill.AddRange(validator.ValidationResults.Select(r => r.Message));
        errorsList = errorsToFill;

        return result;
    }

    /// <summary>
    /// errorsList is never null. It is an empty list on success and holds one message on either
    /// failure path.
    /// </summary>
    public bool ValidateCymeDorConfiguration(System.Xml.Linq.XDocument cymeDorConfiguration,
        out IEnumerable<string> errorsList)
    {
        var errorsToFill = new List<string>();

        var result = true;

        // A null document is reported as an error instead of being passed to the persistence
        // manager.
        if (cymeDorConfiguration == null)
        {
            errorsToFill.Add("The configuration file in parameter is null.");
            result = false;
        }
        else if(!Lantaria.Common.Configuration.Serialization.ConfigurationPersistanceManager.Instance.IsValid(cymeDorConfiguration))
        {
            errorsToFill.Add("The configuration file in parameter is not valid regarding its schema version.");
            result=false;
        }

        errorsList = errorsToFill;
        return result;
    }

    /// <summary>
    /// Parses the module XML string, checks only that the root's local name is Vm600Configuration,
    /// and returns its configurationVersion attribute as an integer. Malformed XML makes LoadXml
    /// throw XmlException. A non-integer attribute value makes int.Parse throw.
    /// </summary>
    public int GetConfigId(string moduleConfiguration)
    {
        var doc = new XmlDocument();
        doc.LoadXml(moduleConfiguration);
        var mgr = new XmlNamespaceManager(doc.NameTable);
        mgr.AddNamespace("s", SchemaNamespace);
        var root = doc.DocumentElement;
        // LocalName ignores the namespace, so a Vm600Configuration root in any namespace passes
        // this check.
        if (root == null || root.LocalName != "Vm600Configuration")
        {
            throw new ArgumentException("Invalid data. This doesn't seem to be a valid MPC4G2 configuration.",
                nameof(moduleConfiguration));
        }

        return int.Parse(doc.DocumentElement.Attributes["configurationVersion"].InnerXml);
    }

    /// <summary>
    /// Joins a name and a value with its unit into text for the readable comments, for example
    /// "delay" followed by the seconds value and its unit.
    /// </summary>
    protected static string GetValueText(string name, PhysicalValue physicalValue)
    {
        return GetValueText(name, physicalValue.Value, physicalValue.Unit);
    }

    protected static string GetValueText(string name, float value, Unit unit)
    {
        // XmlConvert.ToString gives culture-invariant text, so the decimal separator is always a
        // dot, whatever the thread culture.
        return string.Format("{0} {1}", name,
            ValueTextHelper.GetValueAndUnitText(XmlConvert.ToString(value), unit));
    }

    protected static string GetValueText(string name, double value, Unit unit)
    {
        return string.Format("{0} {1}", name,
            ValueTextHelper.GetValueAndUnitText(XmlConvert.ToString(value), unit));
    }

    /// <summary>
    /// Writes one XML comment that joins the values with the separator. An empty array writes
    /// nothing. For example, ["a", "b"] gives the comment text " a, b ".
    /// </summary>
    protected static void WriteValuesInComment(string[] values, XmlWriter writer,
        string separator = COMMENT_VALUES_SEPARATOR)
    {
        if (!values.Any())
        {
            return;
        }

        var builder = new StringBuilder();
        // The spaces before and after the values keep them apart from the comment markers. The
        // trailing space also stops text ending in '-' from touching the closing marker, which
        // XmlWriter rejects.
        builder.Append(" ");

        for (var i = 0; i < values.Length; i++)
        {
            builder.Append(values[i]);

            // A separator goes only between items, so no separator follows the last value.
            if (i < values.Length - 1)
            {
                builder.Append(separator);
            }
        }

        builder.Append(" ");

        writer.WriteComment(builder.ToString());
    }

    /// <summary>
    /// Writes a comment with the sensor-OK delay, then a SensorOkRegions element with the delay in
    /// seconds and one Region child per region from Mpc4g2SensorOkRegionHelper. Each Region is
    /// preceded by its own limits comment.
    /// </summary>
    protected static void WriteSensorOkCheck(
        IMpc4g2InputChannel inputChannel,
        XmlWriter writer)
    {
        // TotalSeconds keeps fractions, so a delay of 1500 ms is written as 1.5.
        var totalSeconds = inputChannel.SensorOkCheckDelay.TotalSeconds;
        WriteValuesInComment(new[] { GetValueText("delay", totalSeconds, SystemUnitsProvider.Units.Second) }, writer,
            ", ");
        writer.WriteStartElement("SensorOkRegions");

        writer.WriteAttributeString("delay", totalSeconds);
        var sensorOkRegions = Mpc4g2SensorOkRegionHelper.GetSensorOkRegions(inputChannel);
        foreach (var region in sensorOkRegions)
        {
            WriteValuesInComment(
                new[] { GetValueText("lowerLimit", region.LowerLimit, region.LimitsUnit), GetValueText("upperLimit", region.UpperLimit, region.LimitsUnit) },
                writer, ", ");

            writer.WriteStartElement("Region");
            writer.WriteAttributeString("index", region.Index);
            writer.WriteAttributeString("lowerLimit", region.LowerLimit);
            writer.WriteAttributeString("upperLimit", region.UpperLimit);
            // The boolean Status is mapped to the device codes: true becomes 0 (OK) and false
            // becomes 1 (not OK).
            writer.WriteAttributeString("status", region.Status ? SENSOR_OK_REGION_STATUS_OK : SENSOR_OK_REGION_STATUS_NOK);

            writer.WriteEndElement();
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Always writes a Filters element. It may have no children when both passes are off and no
    /// notch is written. The high-pass, low-pass and notch children follow in that fixed order, and
    /// each is written only when enabled.
    /// </summary>
    protected static void WriteBandPassFilterForDevice(FrequencySpanParameters frequencySpanParameters, bool includeNotch, XmlWriter writer)
    {
        writer.WriteStartElement("Filters");
        
        if (frequencySpanParameters.HighPassEnabled)
        {
            // The three high-pass values are converted to Hz, dB and dB/octave before they are
            // written, so the numbers in the attributes are in those units whatever units the user
            // picked.
            var highPassFilterCutOffFrequency =
                frequencySpanParameters.HighPassCutOffFrequency.ConvertTo(SystemUnitsProvider.Units.Hertz);
            var highPassFilterAttenuation =
                frequencySpanParameters.HighPassCutOffFrequencyAttenuation.ConvertTo(SystemUnitsProvider.Units.Decibel);
            var highPassTransitionBandwithSlope =
                frequencySpanParameters.HighPassTransitionBandwidthSlope.ConvertTo(SystemUnitsProvider.Units.DecibelPerOctave);

            WriteValuesInComment(new[] {
                    GetValueText("highPassFilterCutOffFrequency", highPassFilterCutOffFrequency),
                    GetValueText("highPassFilterAttenuation", highPassFilterAttenuation),
                    GetValueText("highPassTransitionBandwithSlope", highPassTransitionBandwithSlope)
                },
                writer, ", ");

            writer.WriteStartElement("HighPassCutOffFrequency");
            writer.WriteAttributeString("highPassFilterCutOffFrequency", highPassFilterCutOffFrequency.Value);
            writer.WriteAttributeString("highPassFilterAttenuation", highPassFilterAttenuation.Value);
            writer.WriteAttributeString("highPassTransitionBandwithSlope", highPassTransitionBandwithSlope.Value);
            // The low-latency flag is written only inside HighPassCutOffFrequency. The low-pass
            // element has no matching attribute.
            writer.WriteAttributeString("useLowLatencyFilter", frequencySpanParameters.HighPassCutOffFrequencyLowLatencyModeEnabled);
            writer.WriteEndElement();

        }

        if (frequencySpanParameters.LowPassEnabled)
        {
            WriteDigitalLowPassFilterForDevice(frequencySpanParameters, writer);
        }

        // A notch is written only when the caller asks for it and a notch frequency is set. A null
        // frequency skips it even if includeNotch is true.
        if (includeNotch && frequencySpanParameters.NotchFilterFrequency != null)
        {
            writer.WriteStartElement("Notch");
            // The frequency is compared in reference units against 50 and 60. The tolerance is
            // float.Epsilon, so only an exact match is accepted.
            float cutOffFrequency = frequencySpanParameters.NotchFilterFrequency.ConvertToReference().Value;
            if (Math.Abs(cutOffFrequency - 50f) < float.Epsilon)
            {
                // Written as a whole number, so a 50.0 setting becomes the integer 50 in the
                // attribute.
                writer.WriteAttributeString("notchFilterCutOffFrequency", 50);
            }
            else if (Math.Abs(cutOffFrequency - 60f) < float.Epsilon)
            {
                writer.WriteAttributeString("notchFilterCutOffFrequency", 60);
            }
            else
            {
                // Any other notch frequency, such as 55, aborts serialization with
                // NotSupportedException.
                throw new NotSupportedException("Cut off notch frequency is not supported.");
            }
            writer.WriteEndElement();
        }
        
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a comment and a LowPassCutOffFrequency element with the cut-off in Hz, the
    /// attenuation in dB and the transition slope in dB/octave. The band-pass writer calls it when
    /// low-pass is enabled, and it can also be called on its own.
    /// </summary>
    protected static void WriteDigitalLowPassFilterForDevice(FrequencySpanParameters frequencySpanParameters, XmlWriter writer)
    {

        var lowPassFilterCutOffFrequency = frequencySpanParameters.LowPassCutOffFrequency.ConvertTo(SystemUnitsProvider.Units.Hertz);
        var lowPassFilterAttenuation =
            frequencySpanParameters.LowPassCutOffFrequencyAttenuation.ConvertTo(SystemUnitsProvider.Units.Decibel);
        var lowPassTransitionBandwithSlope =
            frequencySpanParameters.LowPassTransitionBandwidthSlope.ConvertTo(SystemUnitsProvider.Units.DecibelPerOctave);

        WriteValuesInComment(new[] {
                GetValueText("lowPassFilterCutOffFrequency", lowPassFilterCutOffFrequency),
                GetValueText("lowPassFilterAttenuation", lowPassFilterAttenuation),
                GetValueText("lowPassTransitionBandwithSlope", lowPassTransitionBandwithSlope)
            },
            writer, ", ");

        writer.WriteStartElement("LowPassCutOffFrequency");
        writer.WriteAttributeString("lowPassFilterCutOffFrequency", lowPassFilterCutOffFrequency.Value);
        writer.WriteAttributeString("lowPassFilterAttenuation", lowPassFilterAttenuation.Value);
        writer.WriteAttributeString("lowPassTransitionBandwithSlope", lowPassTransitionBandwithSlope.Value);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Returns the minimum and maximum speed limits in reference units, paired with the attribute
    /// names that WriteOrderTrackingAttributes uses, in that order.
    /// </summary>
    protected static (string Name, PhysicalValue Value)[] GetOrderTrackingAttributePhysicalValues(
        IMpc4g2OrderTrackedSamplingSettingsOwner orderTrackedSamplingSettingsOwner)
        => new[]
        {
            ("minimumSpeed",
                orderTrackedSamplingSettingsOwner.SpeedLimit.MinimumPhysicalValue.ConvertToReference()),
            ("maximumSpeed",
                orderTrackedSamplingSettingsOwner.SpeedLimit.MaximumPhysicalValue.ConvertToReference())
        };

    /// <summary>
    /// Adds the order-tracking attributes to the element the caller has open, so it must be called
    /// before any child element is started.
    /// </summary>
    protected static void WriteOrderTrackingAttributes(
        IMpc4g2OrderTrackedSamplingSettingsOwner orderTrackedSamplingSettingsOwner,
        XmlWriter writer)
    {
        foreach (var pair in GetOrderTrackingAttributePhysicalValues(orderTrackedSamplingSettingsOwner))
        {
            var name = pair.Name;
            var physicalValue = pair.Value;
            writer.WriteAttributeString(name, physicalValue.ConvertToReference().Value);
        }

        // autoComputeSpeedLimits is always written as true, whatever the owner's settings.
        writer.WriteAttributeString("autoComputeSpeedLimits", true);
        writer.WriteAttributeString("pointsPerRotation", orderTrackedSamplingSettingsOwner.PointsPerRotation);
        writer.WriteAttributeString("waveformAverageNumber", orderTrackedSamplingSettingsOwner.WaveformAverageNumber);
    }

    /// <summary>
    /// Returns the gap converted to reference units. If the DC domain reports no gap, the
    /// null-conditional makes the result null.
    /// </summary>
    protected static PhysicalValue CalculateOffset(DcDomainParameters dcDomainParameters) =>
        dcDomainParameters.GetGapInEngineeringUnit()?.ConvertToReference(false);

    /// <summary>
    /// Maps a rectifier family to its device token by checking the rms, peak, peak-peak and average
    /// families in turn. Any other family throws NotSupportedException.
    /// </summary>
    protected static string ToDeviceValue(RectifierFamily rectifierFamily)
    {
        if (SystemRectifierProvider.Family.Rms.Equals(rectifierFamily))
        {
            return "rms";
        }

        if (SystemRectifierProvider.Family.Peak.Equals(rectifierFamily))
        {
            return "peak";
        }
        
        if (SystemRectifierProvider.Family.PeakPeak.Equals(rectifierFamily))
        {
            return "peakPeak";
        }
        
        if (SystemRectifierProvider.Family.Average.Equals(rectifierFamily))
        {
            return "avg";
        }

        throw new NotSupportedException("Rectifier family not supported");
    }
    
    /// <summary>
    /// Maps a mathematical function to its device token. The enum's Substraction spelling becomes
    /// "subtraction" on the device. Undefined throws NotSupportedException, and a value outside the
    /// enum throws ArgumentOutOfRangeException.
    /// </summary>
    protected static string ToDeviceValue(MathematicalFunction function)
    {
        switch (function)
        {
            case MathematicalFunction.Sum:
                return "sum";
            case MathematicalFunction.Substraction:
                return "subtraction";
            case MathematicalFunction.RmsSum:
                return "rmsSum";
            case MathematicalFunction.RmsSubstraction:
                return "rmsSubtraction";
            case MathematicalFunction.Min:
                return "min";
            case MathematicalFunction.Max:
                return "max";
            case MathematicalFunction.Undefined:
                throw new NotSupportedException("Cannot serialize a mathematical function which is undefined.");
            default:
                throw new ArgumentOutOfRangeException("function",function,null);
        }
    }

    /// <summary>
    /// Writes one Dynamics element for a dynamic input channel, preceded by an offsets comment. Its
    /// attributes hold the sensor chain settings, and a nested SensorOkRegions element holds the
    /// sensor-OK check.
    /// </summary>
    protected static void WriteForDevice(Mpc4g2DynamicInputChannel inputChannel, XmlWriter writer)
    {
        var sensorInputOffset =
            inputChannel.SensorChain.SensorSystemInputOffset?.ConvertToReference();

        // The output offset is required. If it is missing, the method throws before anything is
        // written, so the writer is left untouched.
        if (!inputChannel.SensorChain.TryGetSensorSystemOutputOffset(out var sensorOutputOffset))
            throw new InvalidOperationException("Sensor system output offset is not set.");
        sensorOutputOffset = sensorOutputOffset.ConvertToReference();

        var commentValues=new List<string>();
        // Only offsets that are present go into the comment. The attribute below still writes 0
        // for a missing input offset.
        sensorInputOffset.DoIfNotNull(value => commentValues.Add(GetValueText("SensorSystemInputOffset", value)));
        sensorOutputOffset.DoIfNotNull(value => commentValues.Add(GetValueText("SensorSystemOutputOffset", value)));
        
        WriteValuesInComment(commentValues.ToArray(), writer, ", ");
        writer.WriteStartElement("Dynamics");
        writer.WriteAttributeString("id",
            inputChannel.InputId.GetDeviceValue());
        writer.WriteAttributeString("sensitivity", inputChannel.SensorChain.Sensitivity);
        writer.WriteAttributeString("signalTransmissionMode",
            Mpc4g2DeviceReference.ToDeviceValue(inputChannel.SignalTransmissionMode));

        // A channel without an analog high-pass filter is given 0 Hz, which
        // ExtractAnalogHpFilterSelection maps to "Bypassed".
        writer.WriteAttributeString("analogDcHpFilterSelection",
            ExtractAnalogHpFilterSelection(inputChannel.HasHighPassAnalogFilter
                ? inputChannel.HighPassAnalogFilter
                : new PhysicalValue(0, SystemUnitsProvider.Units.Hertz, true)));

        writer.WriteAttributeString("inputRange",
            ExtractInputRange(inputChannel.AcInputRange));

        writer.WriteAttributeString("sensorPowerSupplyVoltage",
            Mpc4g2DeviceReference.GetSensorPowerSupplyDeviceValue(inputChannel));

        writer.WriteAttributeString("sensorSystemInputOffset",
            sensorInputOffset?.Value ?? 0);
        writer.WriteAttributeString("sensorSystemOutputOffset",
            sensorOutputOffset.Value);

        WriteSensorOkCheck(inputChannel, writer);

        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the same tacho channel twice, each time in its own Speeds wrapper. AuxInput1 gets the
    /// shared signal from Mpc4g2DeviceReference, and AuxInput2 always gets "none".
    /// </summary>
    protected static void WriteForDevice(Mpc4g2TachoInputChannel inputChannel, XmlWriter writer)
    {
        WriteTachoInputChannel(inputChannel, writer, Mpc4g2InputId.AuxInput1,
            Mpc4g2DeviceReference.GetTachoInputChannelSharedSignal(inputChannel));
        WriteTachoInputChannel(inputChannel, writer, Mpc4g2InputId.AuxInput2,
            "none");
    }

    /// <summary>
    /// Writes one Speeds element holding one Speed element. The Speed element carries the edge,
    /// debounce, sensor and signal attributes, followed by its SensorOkRegions child.
    /// </summary>
    private static void WriteTachoInputChannel(Mpc4g2TachoInputChannel inputChannel,
        XmlWriter writer, Mpc4g2InputId inputId, string sharedSignal)
    {
        writer.WriteStartElement("Speeds");
        writer.WriteStartElement("Speed");
        // Only rising and falling are mapped. Any other edge value leaves out the edgeOfDetection
        // attribute.
        switch (inputChannel.EdgeDetection)
        {
            case EdgeOfDetection.Rising:
                writer.WriteAttributeString("edgeOfDetection", "rising");
                break;
            case EdgeOfDetection.Falling:
                writer.WriteAttributeString("edgeOfDetection", "falling");
                break;
        }

        // The debounce attribute has to be written here, while Speed is still open and before any
        // child element, because attributes cannot be added after a child has started.
        Mpc4g2DeviceConfigurationBase.WriteDebounceTimeAttributeIfRequired(writer, inputChannel);

        writer.WriteAttributeString("sensorId",
            inputId.GetDeviceValue());
        writer.WriteAttributeString("sensorPowerSupplyVoltage",
            Mpc4g2DeviceReference.GetSensorPowerSupplyDeviceValue(inputChannel));
        writer.WriteAttributeString("signalTransmissionMode",
            Mpc4g2DeviceReference.ToDeviceValue(inputChannel.SignalTransmissionMode));
        writer.WriteAttributeString("sharedSignal", sharedSignal);
        writer.WriteAttributeString("pulsesPerRevolution", inputChannel.PulsesPerRevolution);
        // The device flag is the inverse of the model flag. When WatchSpeedInputDcSaturation is
        // true, monitorTimeInputSignal is written as false.
        writer.WriteAttributeString("monitorTimeInputSignal", !inputChannel.WatchSpeedInputDcSaturation);

        WriteSensorOkCheck(inputChannel, writer);

        writer.WriteEndElement();
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the speed reference for both auxiliary inputs. Each call adds its own SpeedReferences
    /// wrapper, or nothing when the reference is on the same device.
    /// </summary>
    protected static void WriteForDevice(Mpc4g2TachoInputChannelReference inputChannel, XmlWriter writer)
    {
        WriteForDevice(inputChannel, Mpc4g2InputId.AuxInput1, writer);
        WriteForDevice(inputChannel, Mpc4g2InputId.AuxInput2, writer);
    }

    /// <summary>
    /// Writes a SpeedReferences element only when the referenced tacho channel is on another device
    /// than the reference. A reference to a channel on the same device writes nothing.
    /// </summary>
    protected static void WriteForDevice(Mpc4g2TachoInputChannelReference inputChannel,
        Mpc4g2InputId inputId, XmlWriter writer)
    {
        if (inputChannel.Device != inputChannel.Mpc4g2InputChannel.Device)
        {
            writer.WriteStartElement("SpeedReferences");
            writer.WriteStartElement("SpeedReference");
            switch (inputChannel.EdgeDetection)
            {
                case EdgeOfDetection.Rising:
                    writer.WriteAttributeString("edgeOfDetection", "rising");
                    break;
                case EdgeOfDetection.Falling:
                    writer.WriteAttributeString("edgeOfDetection", "falling");
                    break;
            }

            Mpc4g2DeviceConfigurationBase.WriteDebounceTimeAttributeIfRequired(writer, inputChannel);

            writer.WriteAttributeString("referenceId", inputId.GetDeviceValue());
            // The shared signal comes from the referenced tacho channel, so both auxiliary inputs
            // get the same referenceSharedSignal.
            writer.WriteAttributeString("referenceSharedSignal",
                Mpc4g2DeviceReference.GetTachoInputChannelSharedSignal(inputChannel.Mpc4g2TachoInputChannel));
            writer.WriteAttributeString("pulsesPerRevolution",inputChannel.PulsesPerRevolution);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }

    // 0.1Hz = 100mHz
    // 1 Hz
    // 3 Hz
    protected static string ExtractAnalogHpFilterSelection(PhysicalValue value)
    {
        if (value != null)
        {
            if (value.ConvertToReference().Equals(new PhysicalValue(100, SystemUnitsProvider.Units.Millihertz, true).ConvertToReference()))
            {
                return "HpFilter_100mHz";
            }

            if (value.ConvertToReference().Equals(new PhysicalValue(1, SystemUnitsProvider.Units.Hertz, true).ConvertToReference()))
            {
                return "HpFilter_1Hz";
            }

            if (value.ConvertToReference().Equals(new PhysicalValue(3, SystemUnitsProvider.Units.Hertz, true).ConvertToReference()))
            {
                return "HpFilter_3Hz";
            }

            if (value.ConvertToReference() > new PhysicalValue(0, SystemUnitsProvider.Units.Hertz, true).ConvertToReference())
            {
                throw new ArgumentOutOfRangeException(nameof(value),
                    "Invalid AC high-pass filter value, is not supported.");
            }
        }

        return "Bypassed";
    }

    /// <summary>
    /// Maps the AC input range to one of four device tokens by exact comparison in reference units:
    /// 2.4 V, 24 V, 3.5 mA or 35 mA. Any other range throws ArgumentOutOfRangeException, and the
    /// message includes the value.
    /// </summary>
    protected static string ExtractInputRange(PhysicalValue acInputRange)
    {
        if (acInputRange.ConvertToReference().Equals(new PhysicalValue(2.4f, SystemUnitsProvider.Units.Volt, true).ConvertToReference()))
        {
            return "VoltageInputRange2V4";
        }

        if (acInputRange.ConvertToReference().Equals(new PhysicalValue(24, SystemUnitsProvider.Units.Volt, true).ConvertToReference()))
        {
            return "VoltageInputRange24V0";
        }

        if (acInputRange.ConvertToReference()
            .Equals(new PhysicalValue(3.5f, SystemUnitsProvider.Units.Milliampere, true).ConvertToReference()))
        {
            return "CurrentInputRange3mA5";
        }

        if (acInputRange.ConvertToReference()
            .Equals(new PhysicalValue(35, SystemUnitsProvider.Units.Milliampere, true).ConvertToReference()))
        {
            return "CurrentInputRange35mA0";
        }

        throw new ArgumentOutOfRangeException(nameof(acInputRange), $"Input range value {acInputRange} is not supported");
    }

    /// <summary>
    /// Writes an AdaptiveMonitoringLimits element with one AdaptiveMonitoringLimit per band, then
    /// the element that identifies the input driving the adaptation.
    /// </summary>
    protected static void WriteAdaptiveMonitoringLimits(Mpc4g2FixedLimitsAlarm alarm, XmlWriter writer)
    {
        writer.WriteStartElement("AdaptiveMonitoringLimits");

        // The bands are sorted by lower limit, and the index attribute is the band's position
        // after sorting, not its position in the model. Limits of (10–20) and (0–10) get index 0
        // for the 0–10 band.
        var limits = alarm.AdaptiveMonitoringLimits
            .OrderBy(l => l.LowerLimit)
            .ToArray();

        for (var i = 0; i < limits.Length; i++)
        {
            var upper = limits[i].UpperLimit.ConvertToReference();
            var lower = limits[i].LowerLimit.ConvertToReference();

            WriteValuesInComment(new[]
            {
                GetValueText("upperLimit", upper),
                GetValueText("lowerLimit", lower)
            }, writer, ", ");

            writer.WriteStartElement("AdaptiveMonitoringLimit");

            // The comment lists the upper limit first, but the attributes write coefficient, then
            // upper, then lower. The values are the same ones converted to reference units.
            writer.WriteAttributeString("index", i);
            writer.WriteAttributeString("coefficient", limits[i].Coefficient);
            writer.WriteAttributeString("upperLimit", upper.Value);
            writer.WriteAttributeString("lowerLimit", lower.Value);

            writer.WriteEndElement();
        }


        WriteOutputIdentifier("AdaptiveMonitoringInput", alarm.AdaptiveMonitoringInput, writer);

        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes an AdaptiveMonitoringTripMultiplierMatrix element. It holds the X and Y interval
    /// lists, a flat list of multipliers, and the two elements that identify the inputs driving the
    /// matrix axes.
    /// </summary>
    protected static void WriteAdaptiveMonitoringTripMultiplierMatrixLimits(Mpc4g2FixedLimitsAlarm alarm, XmlWriter writer)
    {
        writer.WriteStartElement("AdaptiveMonitoringTripMultiplierMatrix");

        PhysicalValue[] xlimits = alarm.AdaptiveMonitoringTripMultiplierMatrix.XLimitsInfo.Select(xli => xli.Limit).ToArray();

        writer.WriteStartElement("XLimits");
        // N boundary values make N−1 intervals, each running from one boundary to the next. For
        // example, X limits [0, 10, 20] give XLimit 0 (0 to 10) and XLimit 1 (10 to 20). Zero or
        // one boundary leaves XLimits empty.
        for (var i = 0; i < xlimits.Length-1; i++)
        {
            PhysicalValue start = xlimits[i].ConvertToReference();
            PhysicalValue end = xlimits[i+1].ConvertToReference();

            WriteValuesInComment(new[]
            {
                GetValueText("start", start),
                GetValueText("end", end)
            }, writer, ", ");

            writer.WriteStartElement("XLimit");

            writer.WriteAttributeString("index", i);
            writer.WriteAttributeString("start", start.Value);
            writer.WriteAttributeString("end", end.Value);

            writer.WriteEndElement();
        }
        writer.WriteEndElement();
        
        PhysicalValue[] ylimits = alarm.AdaptiveMonitoringTripMultiplierMatrix.YLimitsInfo.Select(yli => yli.Limit).ToArray();

        writer.WriteStartElement("YLimits");
        // The Y axis uses the same boundary-to-interval rule as the X axis, with its own indexes
        // starting at 0.
        for (var i = 0; i < ylimits.Length-1; i++)
        {
            PhysicalValue start = ylimits[i].ConvertToReference();
            PhysicalValue end = ylimits[i+1].ConvertToReference();

            WriteValuesInComment(new[]
            {
                GetValueText("start", start),
                GetValueText("end", end)
            }, writer, ", ");

            writer.WriteStartElement("YLimit");

            writer.WriteAttributeString("index", i);
            writer.WriteAttributeString("start", start.Value);
            writer.WriteAttributeString("end", end.Value);

            writer.WriteEndElement();
        }
        writer.WriteEndElement();

        IAdaptiveMonitoringTripMultiplierMatrixRow[] matrix = alarm.AdaptiveMonitoringTripMultiplierMatrix.MultipliersMatrix.ToArray();

        writer.WriteStartElement("MultiplierMatrix");

        // The matrix is written as a flat list. Row position i becomes the YLimit index, and the
        // coefficient's position j within that row becomes the XLimit index. A 2×3 matrix gives
        // six Multiplier elements, from (Y 0, X 0) to (Y 1, X 2).
        for (var i = 0; i < matrix.Length; i++)
        {
            decimal[] coefficients = matrix[i].CoefficientsInfo.Select(ci => ci.Coefficient).ToArray();

            for (int j = 0; j < coefficients.Length; j++)
            {
                writer.WriteStartElement("Multiplier");

                writer.WriteAttributeString("YLimit", i);
                writer.WriteAttributeString("XLimit", j);
                writer.WriteAttributeString("coefficient", coefficients[j]);

                writer.WriteEndElement();
            }
        }

        writer.WriteEndElement();

        WriteOutputIdentifier("MultiplierMatrixYInput", alarm.AdaptiveMonitoringTripMultiplierMatrix.YAdaptiveMonitoringInput, writer);
        WriteOutputIdentifier("MultiplierMatrixXInput", alarm.AdaptiveMonitoringTripMultiplierMatrix.XAdaptiveMonitoringInput, writer);
        
        writer.WriteEndElement();
    }
    
    /// <summary>
    /// Writes an element named by the caller that identifies a scalar output. It holds the
    /// processing channel id, the data item number, the name, and the dimension token taken from
    /// the component's data entity.
    /// </summary>
    protected static void WriteOutputIdentifier(string name, Mpc4g2ScalarComponent scalarComponent, XmlWriter writer)
    {
        writer.WriteStartElement(name);

        writer.WriteAttributeString("processingChannelId", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(scalarComponent.DataEntity));
        writer.WriteAttributeString("dataItem", scalarComponent.DataEntity.MeasurementOutputNumber);
        writer.WriteAttributeString("name", scalarComponent.DataEntity.Name);
        writer.WriteAttributeString("dimension", Mpc4g2DeviceReference.GetScalarComponentDimensionDeviceValue(scalarComponent.Dimension));
        
        writer.WriteEndElement();
    }
    
    /// <summary>
    /// Used as the namespace bound to prefix "s" when GetConfigId parses a module document.
    /// </summary>
    public abstract string SchemaNamespace { get; }
    /// <summary>
    /// Selects which embedded schema ValidateDeviceConfiguration validates against.
    /// </summary>
    public abstract string FileNamespace { get; }
    public abstract string WriteForDevice(IXnpDevice module, DateTime activationDateTime, int? configId);
    public abstract string WriteForCymeDor(IXnpDevice module, DateTime activationDateTime);
}

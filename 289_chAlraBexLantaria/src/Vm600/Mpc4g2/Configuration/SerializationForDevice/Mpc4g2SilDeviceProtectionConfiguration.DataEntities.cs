/*
 * Serializes the protection parts of SIL processing blocks into the device's XML configuration
 * through a shared XmlWriter, each method writing one element and its children. The block writers
 * (shaft relative, shaft eccentricity, speed) write the block's own attributes, then an optional
 * speed-reference measurement, then one measurement element per data entity, dispatched by domain
 * or calculation method. Physical values are converted to their reference unit before writing, and
 * many are also echoed in an XML comment just before the element that uses them. Inactive entities
 * produce no output, and unsupported domains, rectifiers or calculation methods throw
 * ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice;

public partial class Mpc4g2SilDeviceProtectionConfiguration : Mpc4g2SilDeviceConfigurationBase
{
	/// <summary>
	/// Writes one shaft-relative processing element: channel, window type, line count, optional
	/// speed reference and pulse input as attributes, then order-tracking attributes, the external
	/// speed measurement, the static-domain measurements and, in fixed-frequency sampling, a
	/// band-pass filter.
	/// </summary>
	private static void WriteForDevice(Mpc4g2SilShaftRelativeProcessingBlock processingBlock, XmlWriter writer)
	{
		// The order-tracking values are echoed as a comment placed before the element's start tag,
		// so it appears as a sibling preceding the element rather than inside it.
		if (processingBlock.Protection.Sampling.Mode == SamplingMode.OrderTracked)
		{
			WriteValuesInComment(GetOrderTrackingAttributePhysicalValues(processingBlock.Protection).Select<(string, PhysicalValue), string?>(((string AttributeName, PhysicalValue AttributeValue) v) => GetValueText(v.AttributeName, v.AttributeValue)).ToArray(), writer, "ShaftRelavitveProcessing");
		}
		writer.WriteStartElement("ShaftRelavitveProcessing");
		writer.WriteAttributeString("channel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
		writer.WriteAttributeString("measureMethod", Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Protection.WindowType));
		writer.WriteAttributeString("numberOfLines", processingBlock.Protection.LineCount);
		// The speed reference is optional; when it is null, neither the speedReferenceChannel
		// attribute nor the nested external Speed measurement is written.
		IMpc4g2ScalarDataEntity? speedReference = processingBlock.Protection.SpeedReference;
		if (speedReference != null)
		{
			writer.WriteAttributeString("speedReferenceChannel", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
		}
		writer.WriteAttributeString("pulseInputId", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));
		// Order-tracking attributes must be written here, before any child element, because
		// XmlWriter rejects attributes once element content has started.
		if (processingBlock.Protection.Sampling.Mode == SamplingMode.OrderTracked)
		{
			WriteOrderTrackingAttributes(processingBlock.Protection, writer);
		}
		if (speedReference != null)
		{
			WriteSpeedMeasurement(speedReference, isExternal: true, writer);
		}
		// This sequence is filtered three times so that DC measurements come first, then
		// time-domain, then frequency-domain ones, whatever order GetDataEntities returns them in.
		IEnumerable<Mpc4g2StaticDomainDataEntity> source = processingBlock.Protection.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();
		// Entities with null DomainParameters, or with any other domain such as External, match
		// none of the three filters and are not written under this element.
		foreach (Mpc4g2StaticDomainDataEntity item in from e in source
			where e.DomainParameters?.DataEntityDomain == DataEntityDomain.DcDomain
			select e)
		{
			WriteForDevice(item, writer);
		}
		foreach (Mpc4g2StaticDomainDataEntity item2 in from e in source
			where e.DomainParameters?.DataEntityDomain == DataEntityDomain.TimeDomain
			select e)
		{
			WriteForDevice(item2, writer);
		}
		foreach (Mpc4g2StaticDomainDataEntity item3 in from e in source
			where e.DomainParameters?.DataEntityDomain == DataEntityDomain.FrequencyDomain
			select e)
		{
			WriteForDevice(item3, writer);
		}
		// Only fixed-frequency sampling gets a band-pass filter, without notch; order-tracked
		// sampling instead carries its settings in the attributes above.
		if (processingBlock.Protection.Sampling.Mode == SamplingMode.FixedFrequency)
		{
			WriteBandPassFilterForDevice(processingBlock.Protection.FrequencySpanParameters, includeNotch: false, writer);
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes one shaft-eccentricity processing element: input channel, optional speed reference
	/// and pulse channel as attributes, then a digital low-pass filter, the external speed
	/// measurement if a reference exists, and every eccentricity measurement of the section.
	/// </summary>
	private static void WriteForDevice(Mpc4g2SilShaftEccentricityProcessingBlock processingBlock, XmlWriter writer)
	{
		writer.WriteStartElement("ShaftEccentricityProcessing");
		writer.WriteAttributeString("shaftRelativeChannel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
		IMpc4g2ScalarDataEntity? speedReference = processingBlock.Protection.SpeedReference;
		if (speedReference != null)
		{
			writer.WriteAttributeString("speedReferenceChannel", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
		}
		writer.WriteAttributeString("pulseChannel", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));
		// The filter child is written before the speed and measurement children, which fixes their
		// order in the output.
		WriteDigitalLowPassFilterForDevice(processingBlock.Protection.FrequencySpanParameters, writer);
		if (speedReference != null)
		{
			WriteSpeedMeasurement(speedReference, isExternal: true, writer);
		}
		foreach (Mpc4g2EccentricityDomainDataEntity item in processingBlock.Protection.GetDataEntities().OfType<Mpc4g2EccentricityDomainDataEntity>())
		{
			WriteForDevice(item, writer);
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Dispatches a static-domain entity to the writer for its domain; each target writer skips
	/// inactive entities itself.
	/// </summary>
	private static void WriteForDevice(Mpc4g2StaticDomainDataEntity dataEntity, XmlWriter writer)
	{
		switch (dataEntity.DataEntityDomain)
		{
		case DataEntityDomain.TimeDomain:
			WriteTimeDomainEntityForDevice(dataEntity, writer);
			break;
		case DataEntityDomain.FrequencyDomain:
			WriteFrequencyDomainEntityForDevice(dataEntity, writer);
			break;
		case DataEntityDomain.DcDomain:
			WriteDcDomainEntityForDevice(dataEntity, writer);
			break;
		case DataEntityDomain.External:
			// External-domain entities are written as a Speed measurement using their own output
			// number, unlike speed references, which pass isExternal true.
			WriteSpeedMeasurement(dataEntity, isExternal: false, writer);
			break;
		default:
			throw new ArgumentOutOfRangeException(dataEntity.DataEntityDomain.ToString(), "Unsupported entity domain for device configuration");
		}
	}

	/// <summary>
	/// Writes a FrequencyDomain element for an active entity, holding one child chosen by
	/// calculation method; inactive entities produce nothing.
	/// </summary>
	private static void WriteFrequencyDomainEntityForDevice(Mpc4g2StaticDomainDataEntity entity, XmlWriter writer)
	{
		if (entity.IsActive)
		{
			// The cast assumes DomainParameters is frequency-domain; each case below casts again
			// to the concrete type it needs, so a mismatched parameter type throws
			// InvalidCastException.
			FrequencyDomainParameters frequencyDomainParameters = (FrequencyDomainParameters)entity.DomainParameters;
			writer.WriteStartElement("FrequencyDomain");
			writer.WriteAttributeString("measurementName", entity.Name);
			writer.WriteAttributeString("outputEntityNumber", entity.MeasurementOutputNumber);
			// The device attribute is named averageNumber here, while the time-domain writer puts
			// the same converted IntegrationCount into integrationCount.
			writer.WriteAttributeString("averageNumber", Mpc4g2DeviceReference.ConvertIntegrationToDeviceValue(entity.IntegrationCount));
			switch (frequencyDomainParameters.CalculationMethod)
			{
			case FrequencyDomainCalculationMethod.SingleFrequency:
			{
				// The side-bin count is computed once and shared by both the inverted and the
				// normal variants.
				int sideBinsNumber = Mpc4g2DeviceConfigurationBase.GetSideBinsNumber(entity);
				FrequencyDomainFrequencyParameters range = (FrequencyDomainFrequencyParameters)frequencyDomainParameters;
				// The inverted variant writes no inputRectification attribute; only the normal
				// FrequencyValue carries the measured-data rectifier.
				if (range.IsInverted)
				{
					writer.WriteStartElement("FrequencyValueInverted");
					writer.WriteAttributeString("frequency", range.Frequency.ConvertToReference().Value);
					writer.WriteAttributeString("sideBins", sideBinsNumber);
					WriteOutputs(entity.ScalarComponents, writer);
					writer.WriteEndElement();
				}
				else
				{
					writer.WriteStartElement("FrequencyValue");
					writer.WriteAttributeString("frequency", range.Frequency.ConvertToReference().Value);
					writer.WriteAttributeString("sideBins", sideBinsNumber);
					writer.WriteAttributeString("inputRectification", Mpc4g2DeviceReference.ConvertToDeviceValue(entity.MeasuredDataRectifier));
					WriteOutputs(entity.ScalarComponents, writer);
					writer.WriteEndElement();
				}
				break;
			}
			case FrequencyDomainCalculationMethod.Band:
				WriteFrequencyDomainCalculationBand(entity, writer, (FrequencyDomainBandsParameters)frequencyDomainParameters);
				break;
			case FrequencyDomainCalculationMethod.HighestPeak:
				WriteFrequencyDomainCalculationHighestPeak(entity, writer, (FrequencyDomainBandsParameters)frequencyDomainParameters);
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}
			// Closes the FrequencyDomain element opened above, after the single calculation-method
			// child.
			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// Writes a FrequencyBand child whose from and to are the band range limits converted to the
	/// reference unit; the same converted values feed both the comment and the attributes, so they
	/// always agree.
	/// </summary>
	private static void WriteFrequencyDomainCalculationBand(IMpc4g2StaticDataEntity entity, XmlWriter writer, FrequencyDomainBandsParameters bandsParameters)
	{
		PhysicalValue physicalValue = bandsParameters.BandRange.MinimumPhysicalValue.ConvertToReference();
		PhysicalValue physicalValue2 = bandsParameters.BandRange.MaximumPhysicalValue.ConvertToReference();
		WriteValuesInComment(new string[2]
		{
			GetValueText("from", physicalValue),
			GetValueText("to", physicalValue2)
		}, writer, "FrequencyBand");
		writer.WriteStartElement("FrequencyBand");
		writer.WriteAttributeString("from", physicalValue.Value);
		writer.WriteAttributeString("to", physicalValue2.Value);
		WriteOutputs(entity.ScalarComponents, writer);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Same shape as the band writer, but with fromFrequency and toFrequency attribute names and an
	/// added inputRectification attribute taken from the entity's rectifier.
	/// </summary>
	private static void WriteFrequencyDomainCalculationHighestPeak(IMpc4g2StaticDataEntity entity, XmlWriter writer, FrequencyDomainBandsParameters bandsParameters)
	{
		PhysicalValue physicalValue = bandsParameters.BandRange.MinimumPhysicalValue.ConvertToReference();
		PhysicalValue physicalValue2 = bandsParameters.BandRange.MaximumPhysicalValue.ConvertToReference();
		WriteValuesInComment(new string[2]
		{
			GetValueText("fromFrequency", physicalValue),
			GetValueText("toFrequency", physicalValue2)
		}, writer, "FrequencyHighestPeak");
		writer.WriteStartElement("FrequencyHighestPeak");
		writer.WriteAttributeString("fromFrequency", physicalValue.Value);
		writer.WriteAttributeString("toFrequency", physicalValue2.Value);
		writer.WriteAttributeString("inputRectification", Mpc4g2DeviceReference.ConvertToDeviceValue(entity.MeasuredDataRectifier));
		WriteOutputs(entity.ScalarComponents, writer);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes a TimeDomain element for an active entity with one child chosen by context: an AirGap
	/// child when the parent section is an air-gap section, otherwise a child chosen by the
	/// measured-data rectifier.
	/// </summary>
	private static void WriteTimeDomainEntityForDevice(Mpc4g2StaticDomainDataEntity entity, XmlWriter writer)
	{
		if (!entity.IsActive)
		{
			return;
		}
		writer.WriteStartElement("TimeDomain");
		writer.WriteAttributeString("measurementName", entity.Name);
		writer.WriteAttributeString("outputEntityNumber", entity.MeasurementOutputNumber);
		writer.WriteAttributeString("integrationCount", Mpc4g2DeviceReference.ConvertIntegrationToDeviceValue(entity.IntegrationCount));
		TimeDomainParameters timeDomainParameters = (TimeDomainParameters)entity.DomainParameters;
		// Response time and decay time are both converted up front, but each child uses at most
		// one of them, depending on the rectifier.
		PhysicalValue physicalValue = timeDomainParameters.ResponseTime.ConvertToReference();
		PhysicalValue decayTime = timeDomainParameters.DecayTime.ConvertToReference();
		// An air-gap parent takes precedence over the rectifier: its child writes the section's
		// sensor thickness and observation period instead of a response or decay time.
		Mpc4g2SilAirGapProcessingBlockProtectionSection mpc4g2SilAirGapProcessingBlockProtectionSection = entity.Parent as Mpc4g2SilAirGapProcessingBlockProtectionSection;
		if (mpc4g2SilAirGapProcessingBlockProtectionSection != null)
		{
			PhysicalValue physicalValue2 = mpc4g2SilAirGapProcessingBlockProtectionSection.SensorThickness.ConvertToReference();
			WriteValuesInComment(new string[1]
			{
				GetValueText("sensorThickness", physicalValue2)
			}, writer, "AirGap");
			writer.WriteStartElement("AirGap");
			writer.WriteAttributeString("sensorThickness", physicalValue2.Value);
			Mpc4g2DeviceConfigurationBase.WriteObservationPeriod(writer, mpc4g2SilAirGapProcessingBlockProtectionSection);
			WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer, isExternal: false);
			writer.WriteEndElement();
		}
		else if (SystemRectifierProvider.TimeDomain.TrueRms.Rms.Definition.Group.Equals(entity.MeasuredDataRectifier.Definition.Group))
		{
			// RMS is matched by rectifier group, so any rectifier in that group yields a Vibration
			// child typed by its family; Peak, Average and PeakPeak below are matched by exact
			// rectifier identity.
			WriteValuesInComment(new string[1]
			{
				GetValueText("responseTime", physicalValue)
			}, writer, "AirGap");
			writer.WriteStartElement("Vibration");
			writer.WriteAttributeString("responseTime", physicalValue.Value);
			writer.WriteAttributeString("vibrationType", ToDeviceValue(entity.MeasuredDataRectifier.Family));
			WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer, isExternal: false);
			writer.WriteEndElement();
		}
		else if (entity.MeasuredDataRectifier == SystemRectifierProvider.TimeDomain.TruePeak.Peak)
		{
			WriteValuesInComment(new string[1]
			{
				GetValueText("decayTime", decayTime)
			}, writer, "AirGap");
			// Peak and PeakPeak use decay time, while Vibration and Average use response time.
			writer.WriteStartElement("PeakValue");
			writer.WriteAttributeString("decayTime", decayTime.Value);
			WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer, isExternal: false);
			writer.WriteEndElement();
		}
		else if (entity.MeasuredDataRectifier == SystemRectifierProvider.TimeDomain.TrueAverage.Average)
		{
			WriteValuesInComment(new string[1]
			{
				GetValueText("responseTime", physicalValue)
			}, writer, "AirGap");
			writer.WriteStartElement("AverageValue");
			writer.WriteAttributeString("responseTime", physicalValue.Value);
			WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer, isExternal: false);
			writer.WriteEndElement();
		}
		else if (entity.MeasuredDataRectifier == SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak)
		{
			WriteValuesInComment(new string[1]
			{
				GetValueText("decayTime", decayTime)
			}, writer, "AirGap");
			writer.WriteStartElement("MaxPeakValue");
			writer.WriteAttributeString("decayTime", decayTime.Value);
			WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer, isExternal: false);
			writer.WriteEndElement();
		}
		else
		{
			// Reached for any rectifier outside the four handled ones when the parent is not an
			// air-gap section; by then the TimeDomain start tag has already been written.
			throw new ArgumentOutOfRangeException("entity.MeasuredDatumRectifier", "Unsupported entity domain for device configuration");
		}
		// Closes the TimeDomain element after its single child.
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes a ShaftEccentricityMeasurement element with one child for the calculation method;
	/// unlike the static-domain writers it has no IsActive check.
	/// </summary>
	private static void WriteForDevice(Mpc4g2EccentricityDomainDataEntity entity, XmlWriter writer)
	{
		writer.WriteStartElement("ShaftEccentricityMeasurement");
		writer.WriteAttributeString("measurementName", entity.Name);
		writer.WriteAttributeString("outputEntityNumber", entity.MeasurementOutputNumber);
		switch (entity.CalculationMethod)
		{
		case Mpc4g2EccentricityCalculationMethod.PerRevolution:
			// The per-revolution child carries only the amplitude output and needs no time
			// parameter.
			writer.WriteStartElement("EveryRevolution");
			WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer, isExternal: false);
			writer.WriteEndElement();
			break;
		case Mpc4g2EccentricityCalculationMethod.Continuous:
		{
			// Continuous calculation reads its decay time from the entity's domain parameters,
			// which are cast to TimeDomainParameters.
			PhysicalValue physicalValue = ((TimeDomainParameters)entity.DomainParameters).DecayTime.ConvertToReference();
			WriteValuesInComment(new string[1]
			{
				GetValueText("decayTime", physicalValue)
			}, writer, "Continuous");
			writer.WriteStartElement("Continuous");
			writer.WriteAttributeString("decayTime", physicalValue.Value);
			WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer, isExternal: false);
			writer.WriteEndElement();
			break;
		}
		default:
			throw new ArgumentOutOfRangeException();
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes a Speed element for an active entity; inactive entities produce nothing.
	/// </summary>
	private static void WriteSpeedMeasurement(IMpc4g2StaticDataEntity dataEntity, bool isExternal, XmlWriter writer)
	{
		if (!dataEntity.IsActive)
		{
			return;
		}
		writer.WriteStartElement("Speed");
		writer.WriteAttributeString("measurementName", ((IConfigurationNode)(object)dataEntity).Name);
		// An external speed reference always gets output entity number 63 instead of its own
		// MeasurementOutputNumber, and isExternal is also passed on to WriteOutput.
		writer.WriteAttributeString("outputEntityNumber", isExternal ? (ushort)63 : dataEntity.MeasurementOutputNumber);
		WriteOutput(dataEntity.AmplitudeScalarComponent, dataEntity.AmplitudeFixedLimitsAlarm, writer, isExternal);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes a PositionDistance element for an active DC-domain entity with its null-position
	/// reference, inversion flag and amplitude output.
	/// </summary>
	private static void WriteDcDomainEntityForDevice(Mpc4g2StaticDomainDataEntity entity, XmlWriter writer)
	{
		if (entity.IsActive)
		{
			DcDomainParameters dcDomainParameters = (DcDomainParameters)entity.DomainParameters;
			// CalculateOffset may return null; then no comment is written and the attribute falls
			// back to 0.
			PhysicalValue physicalValue = Mpc4g2SilDeviceConfigurationBase.CalculateOffset(dcDomainParameters);
			if (physicalValue != null)
			{
				WriteValuesInComment(new string[1]
				{
					GetValueText("nullPositionReference", physicalValue)
				}, writer, "PositionDistance");
			}
			writer.WriteStartElement("PositionDistance");
			writer.WriteAttributeString("measurementName", entity.Name);
			writer.WriteAttributeString("outputEntityNumber", entity.MeasurementOutputNumber);
			writer.WriteAttributeString("nullPositionReference", physicalValue?.Value ?? 0f);
			writer.WriteAttributeString("inverted", dcDomainParameters.IsInverted);
			WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer, isExternal: false);
			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// Writes a FrequencyRangeFilter wrapper holding either an empty Filter2900 marker, when the
	/// span is flagged ISO 2954 compatible, or a band-pass filter without notch.
	/// </summary>
	private static void WriteForDevice(FrequencySpanParameters frequencySpanParameters, XmlWriter writer)
	{
		writer.WriteStartElement("FrequencyRangeFilter");
		if (frequencySpanParameters.Iso2954Compatible)
		{
			writer.WriteStartElement("Filter2900");
			writer.WriteEndElement();
		}
		else
		{
			WriteBandPassFilterForDevice(frequencySpanParameters, includeNotch: false, writer);
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes one SpeedProcessing element per gear ratio, all sharing the block's input channel; a
	/// block with no gear ratios writes nothing.
	/// </summary>
	private static void WriteForDevice(Mpc4g2SilSpeedProcessingBlock speedProcessingBlock, XmlWriter writer)
	{
		foreach (Mpc4g2GearRatio gearRatio in speedProcessingBlock.Protection.GearRatios)
		{
			IMpc4g2ScalarDataEntity speedDataEntity = gearRatio.SpeedDataEntity;
			writer.WriteStartElement("SpeedProcessing");
			writer.WriteAttributeString("speedCaptorChannel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(speedProcessingBlock.InputChannel));
			writer.WriteAttributeString("pulseProcessingId", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedDataEntity));
			// The multiplier and divider come from each gear ratio, so several ratios on one input
			// produce separate elements with their own pulse processing ids.
			writer.WriteAttributeString("tachoRatioMultiplicator", gearRatio.TachoRatioMultiplier);
			writer.WriteAttributeString("tachoRatioDivisor", gearRatio.TachoRatioDivider);
			// An inactive speed entity still gets its SpeedProcessing element with channel and
			// ratio attributes, but without a nested Speed measurement.
			if (speedDataEntity.IsActive)
			{
				WriteSpeedMeasurement(speedDataEntity, isExternal: false, writer);
			}
			writer.WriteEndElement();
		}
	}
}

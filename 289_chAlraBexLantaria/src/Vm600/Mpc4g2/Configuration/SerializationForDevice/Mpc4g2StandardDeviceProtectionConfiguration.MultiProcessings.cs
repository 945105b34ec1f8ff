/*
 * Writes protection processing blocks into device XML through an XmlWriter the caller supplies and
 * keeps positioned. WriteMultiProcessings opens one wrapping element and walks fifteen
 * processing-block types in a fixed order, writing each matching block and taking it out of the
 * caller's collection. Each WriteForDevice overload opens an element, writes its attributes, then
 * its child content (filters, data entities, speed measurements), and closes the element, so start
 * and end calls stay balanced. Element and attribute names come from EmbeddedStrings lookups, and
 * device values come from Mpc4g2DeviceReference conversions.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.AirGap;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.BearingAbsoluteVibration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.CombustionDynamics;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DeltaQuasiStaticPressure;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DeltaQuasiStaticTemperature;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionDualTaper;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionSingleTaper;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialHousingExpansion;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualBearingAbsolute;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualDifferentialExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualMathematicalFunction;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualRotorExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAbsolute;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionShaftEnd;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftRelative;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionDualTaper;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionSingleTaper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice;

public partial class Mpc4g2StandardDeviceProtectionConfiguration : Mpc4g2StandardDeviceConfigurationBase
{
	/// <summary>
	/// Changes the caller's collection: every block this method writes is removed, so blocks of
	/// other types stay behind for the caller to handle. The order of the type queries below sets
	/// the order of the child elements in the XML. If the collection is empty, or holds none of
	/// these types, the wrapping element is still written, with no children.
	/// </summary>
	private static void WriteMultiProcessings(XmlWriter writer, ICollection<ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2ProcessingBlock> activeProcessingBlocks)
	{
		writer.WriteStartElement(EmbeddedStrings.GetString(198117));
		// ToArray takes a snapshot before the loop, because removing items while the lazy OfType
		// query is still reading the collection would break the enumeration. The snapshot is taken
		// after the earlier types' removals, so a block already written under an earlier type that
		// also matches this type is not written twice.
		Mpc4g2StandardDualShaftAbsoluteProcessingBlock[] array = activeProcessingBlocks.OfType<Mpc4g2StandardDualShaftAbsoluteProcessingBlock>().ToArray();
		foreach (Mpc4g2StandardDualShaftAbsoluteProcessingBlock processingBlock in array)
		{
			WriteForDevice(processingBlock, writer);
			// Removal makes the caller's collection show only the blocks this method did not
			// write.
			activeProcessingBlocks.Remove(processingBlock);
		}
		// Each following query repeats the same snapshot, write and remove pattern for the next
		// block type in the fixed order.
		Mpc4g2StandardDualShaftRelativeProcessingBlock[] array2 = activeProcessingBlocks.OfType<Mpc4g2StandardDualShaftRelativeProcessingBlock>().ToArray();
		foreach (Mpc4g2StandardDualShaftRelativeProcessingBlock processingBlock2 in array2)
		{
			WriteForDevice(processingBlock2, writer);
			activeProcessingBlocks.Remove(processingBlock2);
		}
		Mpc4g2StandardDualBearingAbsoluteProcessingBlock[] array3 = activeProcessingBlocks.OfType<Mpc4g2StandardDualBearingAbsoluteProcessingBlock>().ToArray();
		foreach (Mpc4g2StandardDualBearingAbsoluteProcessingBlock processingBlock3 in array3)
		{
			WriteForDevice(processingBlock3, writer);
			activeProcessingBlocks.Remove(processingBlock3);
		}
		Mpc4g2StandardDualMathematicalFunctionProcessingBlock[] array4 = activeProcessingBlocks.OfType<Mpc4g2StandardDualMathematicalFunctionProcessingBlock>().ToArray();
		foreach (Mpc4g2StandardDualMathematicalFunctionProcessingBlock processingBlock4 in array4)
		{
			WriteForDevice(processingBlock4, writer);
			activeProcessingBlocks.Remove(processingBlock4);
		}
		Mpc4g2StandardDifferentialHousingExpansionProcessingBlock[] array5 = activeProcessingBlocks.OfType<Mpc4g2StandardDifferentialHousingExpansionProcessingBlock>().ToArray();
		foreach (Mpc4g2StandardDifferentialHousingExpansionProcessingBlock processingBlock5 in array5)
		{
			WriteForDevice(processingBlock5, writer);
			activeProcessingBlocks.Remove(processingBlock5);
		}
		Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlock[] array6 = activeProcessingBlocks.OfType<Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlock>().ToArray();
		foreach (Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlock processingBlock6 in array6)
		{
			WriteForDevice(processingBlock6, writer);
			activeProcessingBlocks.Remove(processingBlock6);
		}
		Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlock[] array7 = activeProcessingBlocks.OfType<Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlock>().ToArray();
		foreach (Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlock processingBlock7 in array7)
		{
			WriteForDevice(processingBlock7, writer);
			activeProcessingBlocks.Remove(processingBlock7);
		}
		Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlock[] array8 = activeProcessingBlocks.OfType<Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlock>().ToArray();
		foreach (Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlock processingBlock8 in array8)
		{
			WriteForDevice(processingBlock8, writer);
			activeProcessingBlocks.Remove(processingBlock8);
		}
		Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlock[] array9 = activeProcessingBlocks.OfType<Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlock>().ToArray();
		foreach (Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlock processingBlock9 in array9)
		{
			WriteForDevice(processingBlock9, writer);
			activeProcessingBlocks.Remove(processingBlock9);
		}
		Mpc4g2StandardRotorExpansionDualTaperProcessingBlock[] array10 = activeProcessingBlocks.OfType<Mpc4g2StandardRotorExpansionDualTaperProcessingBlock>().ToArray();
		foreach (Mpc4g2StandardRotorExpansionDualTaperProcessingBlock processingBlock10 in array10)
		{
			WriteForDevice(processingBlock10, writer);
			activeProcessingBlocks.Remove(processingBlock10);
		}
		Mpc4g2StandardRotorExpansionSingleTaperProcessingBlock[] array11 = activeProcessingBlocks.OfType<Mpc4g2StandardRotorExpansionSingleTaperProcessingBlock>().ToArray();
		foreach (Mpc4g2StandardRotorExpansionSingleTaperProcessingBlock processingBlock11 in array11)
		{
			WriteForDevice(processingBlock11, writer);
			activeProcessingBlocks.Remove(processingBlock11);
		}
		Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlock[] array12 = activeProcessingBlocks.OfType<Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlock>().ToArray();
		foreach (Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlock processingBlock12 in array12)
		{
			WriteForDevice(processingBlock12, writer);
			activeProcessingBlocks.Remove(processingBlock12);
		}
		Mpc4g2StandardDualRotorExpansionCollarProcessingBlock[] array13 = activeProcessingBlocks.OfType<Mpc4g2StandardDualRotorExpansionCollarProcessingBlock>().ToArray();
		foreach (Mpc4g2StandardDualRotorExpansionCollarProcessingBlock processingBlock13 in array13)
		{
			WriteForDevice(processingBlock13, writer);
			activeProcessingBlocks.Remove(processingBlock13);
		}
		Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlock[] array14 = activeProcessingBlocks.OfType<Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlock>().ToArray();
		foreach (Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlock processingBlock14 in array14)
		{
			WriteForDevice(processingBlock14, writer);
			activeProcessingBlocks.Remove(processingBlock14);
		}
		Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock[] array15 = activeProcessingBlocks.OfType<Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock>().ToArray();
		foreach (Mpc4g2StandardDeltaQuasiStaticTemperatureProcessingBlock processingBlock15 in array15)
		{
			WriteForDevice(processingBlock15, writer);
			activeProcessingBlocks.Remove(processingBlock15);
		}
		// Closes the wrapping element opened at the top. This runs even when no block was written.
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes one quasi-static input channel as two nested elements, with all channel attributes on
	/// the inner one. The output offset is required; the input offset is optional.
	/// </summary>
	private static void WriteForDevice(Mpc4g2QuasiStaticInputChannel inputChannel, XmlWriter writer)
	{
		// The check runs before any element is started, so a missing output offset throws and
		// leaves no half-written element in the writer.
		if (!inputChannel.SensorChain.TryGetSensorSystemOutputOffset(out PhysicalValue sensorSystemOutputOffset))
		{
			throw new InvalidOperationException(EmbeddedStrings.GetString(200333));
		}
		// The offset is converted to its reference unit, so the device always receives the value
		// in one unit, whatever unit the configuration used.
		PhysicalValue physicalValue = sensorSystemOutputOffset.ConvertToReference();
		writer.WriteStartElement(EmbeddedStrings.GetString(200285));
		writer.WriteStartElement(EmbeddedStrings.GetString(200267));
		writer.WriteAttributeString(EmbeddedStrings.GetString(200243), inputChannel.InputId.GetDeviceValue());
		writer.WriteAttributeString(EmbeddedStrings.GetString(200238), Mpc4g2DeviceReference.ToDeviceValue(inputChannel.SignalTransmissionMode));
		writer.WriteAttributeString(EmbeddedStrings.GetString(200213), inputChannel.SensorChain.Sensitivity);
		writer.WriteAttributeString(EmbeddedStrings.GetString(200201), Mpc4g2DeviceReference.GetSensorPowerSupplyDeviceValue(inputChannel));
		// A missing input offset is written as 0 rather than leaving the attribute out. A present
		// one is converted to its reference unit, like the output offset.
		writer.WriteAttributeString(EmbeddedStrings.GetString(200699), inputChannel.SensorChain.SensorSystemInputOffset?.ConvertToReference().Value ?? 0f);
		writer.WriteAttributeString(EmbeddedStrings.GetString(200677), physicalValue.Value);
		// This call comes after the attribute writes and before both end calls, so anything it
		// writes lands inside the inner element.
		WriteSensorOkCheck(inputChannel, writer);
		writer.WriteEndElement();
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes the channel attributes first, then the sampling-dependent part, then the data
	/// entities. Amplitude entities come before the external speed measurement, and spectrum
	/// entities come after it.
	/// </summary>
	private static void WriteForDevice(Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock processingBlock, XmlWriter writer)
	{
		writer.WriteStartElement(EmbeddedStrings.GetString(200662));
		writer.WriteAttributeString(EmbeddedStrings.GetString(200622), Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
		writer.WriteAttributeString(EmbeddedStrings.GetString(200605), Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Protection.WindowType));
		writer.WriteAttributeString(EmbeddedStrings.GetString(200596), processingBlock.Protection.LineCount);
		// The speed reference is optional. When it is null, both its attribute and its speed
		// measurement are left out.
		IMpc4g2ScalarDataEntity speedReference = processingBlock.Protection.SpeedReference;
		if (speedReference != null)
		{
			writer.WriteAttributeString(EmbeddedStrings.GetString(200594), Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
		}
		writer.WriteAttributeString(EmbeddedStrings.GetString(200570), Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));
		// Only FixedFrequency and OrderTracked write anything here; any other sampling mode adds
		// nothing. This step comes before any data entity is written, so it still follows directly
		// on this element's attributes.
		switch (processingBlock.Protection.Sampling.Mode)
		{
		case SamplingMode.FixedFrequency:
			WriteForDevice(processingBlock.Protection.FrequencySpanParameters, writer);
			break;
		case SamplingMode.OrderTracked:
			WriteOrderTrackingAttributes(processingBlock.Protection, writer);
			break;
		}
		// The query is lazy and is run twice below, once per domain filter, over the entities that
		// GetDataEntities returned.
		IEnumerable<Mpc4g2StaticDomainDataEntity> source = processingBlock.Protection.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();
		// Entities whose DomainParameters is null match neither filter, so they are never written.
		foreach (Mpc4g2StaticDomainDataEntity item in source.Where((Mpc4g2StaticDomainDataEntity e) => e.DomainParameters?.DataEntityDomain == DataEntityDomain.Amplitude))
		{
			WriteForDevice(item, writer);
		}
		if (speedReference != null)
		{
			// The speed measurement is marked external and placed between the amplitude and
			// spectrum entities. This order is part of the XML layout.
			WriteSpeedMeasurement(speedReference, isExternal: true, writer);
		}
		foreach (Mpc4g2StaticDomainDataEntity item2 in source.Where((Mpc4g2StaticDomainDataEntity e) => e.DomainParameters?.DataEntityDomain == DataEntityDomain.Spectrum))
		{
			WriteForDevice(item2, writer);
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Follows the same layout as the bearing absolute vibration block, except that the
	/// sampling-mode switch is replaced by an unconditional band-pass filter that includes the
	/// notch.
	/// </summary>
	private static void WriteForDevice(Mpc4g2StandardCombustionDynamicsProcessingBlock processingBlock, XmlWriter writer)
	{
		writer.WriteStartElement(EmbeddedStrings.GetString(200554));
		writer.WriteAttributeString(EmbeddedStrings.GetString(200533), Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
		writer.WriteAttributeString(EmbeddedStrings.GetString(200475), Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Protection.WindowType));
		writer.WriteAttributeString(EmbeddedStrings.GetString(199927), processingBlock.Protection.LineCount);
		IMpc4g2ScalarDataEntity speedReference = processingBlock.Protection.SpeedReference;
		if (speedReference != null)
		{
			writer.WriteAttributeString(EmbeddedStrings.GetString(199917), Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
		}
		writer.WriteAttributeString(EmbeddedStrings.GetString(199893), Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));
		// The filter is written whatever the sampling mode is, after all attributes and before the
		// data entities.
		WriteBandPassFilterForDevice(processingBlock.Protection.FrequencySpanParameters, includeNotch: true, writer);
		IEnumerable<Mpc4g2StaticDomainDataEntity> source = processingBlock.Protection.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();
		foreach (Mpc4g2StaticDomainDataEntity item in source.Where((Mpc4g2StaticDomainDataEntity e) => e.DomainParameters?.DataEntityDomain == DataEntityDomain.Amplitude))
		{
			WriteForDevice(item, writer);
		}
		if (speedReference != null)
		{
			WriteSpeedMeasurement(speedReference, isExternal: true, writer);
		}
		foreach (Mpc4g2StaticDomainDataEntity item2 in source.Where((Mpc4g2StaticDomainDataEntity e) => e.DomainParameters?.DataEntityDomain == DataEntityDomain.Spectrum))
		{
			WriteForDevice(item2, writer);
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// The air-gap block has no custom layout here: WriteProcessing writes it under its own element
	/// name.
	/// </summary>
	private static void WriteForDevice(Mpc4g2StandardAirGapProcessingBlock processingBlock, XmlWriter writer)
	{
		WriteProcessing(EmbeddedStrings.GetString(199877), processingBlock, writer);
	}

	/// <summary>
	/// Uses a different order from the other spectral blocks. The block's own channel id comes
	/// before the window type, the speed measurement follows its attribute right away, spectrum
	/// entities come before amplitude entities, and the fixed-frequency span parameters come last.
	/// </summary>
	private static void WriteForDevice(Mpc4g2StandardMagneticFluxProcessingBlock processingBlock, XmlWriter writer)
	{
		writer.WriteStartElement(EmbeddedStrings.GetString(199853));
		writer.WriteAttributeString(EmbeddedStrings.GetString(199820), Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
		writer.WriteAttributeString(EmbeddedStrings.GetString(199811), Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));
		writer.WriteAttributeString(EmbeddedStrings.GetString(199795), Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Protection.WindowType));
		writer.WriteAttributeString(EmbeddedStrings.GetString(199786), processingBlock.Protection.LineCount);
		// Order-tracking output is written before the speed-reference attribute below. XmlWriter
		// refuses attributes after child content, so this call must add attributes only.
		if (processingBlock.Protection.Sampling.Mode == SamplingMode.OrderTracked)
		{
			WriteOrderTrackingAttributes(processingBlock.Protection, writer);
		}
		IMpc4g2ScalarDataEntity speedReference = processingBlock.Protection.SpeedReference;
		if (speedReference != null)
		{
			writer.WriteAttributeString(EmbeddedStrings.GetString(199776), Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
			// The speed measurement is written here, before any data entity, unlike the bearing
			// and combustion blocks, which place it between the two entity groups.
			WriteSpeedMeasurement(speedReference, isExternal: true, writer);
		}
		IEnumerable<Mpc4g2StaticDomainDataEntity> source = processingBlock.Protection.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();
		foreach (Mpc4g2StaticDomainDataEntity item in source.Where((Mpc4g2StaticDomainDataEntity e) => e.DomainParameters?.DataEntityDomain == DataEntityDomain.Spectrum))
		{
			WriteForDevice(item, writer);
		}
		foreach (Mpc4g2StaticDomainDataEntity item2 in source.Where((Mpc4g2StaticDomainDataEntity e) => e.DomainParameters?.DataEntityDomain == DataEntityDomain.Amplitude))
		{
			WriteForDevice(item2, writer);
		}
		// For FixedFrequency sampling, the span parameters go after all data entities. The bearing
		// block writes them before its entities.
		if (processingBlock.Protection.Sampling.Mode == SamplingMode.FixedFrequency)
		{
			WriteForDevice(processingBlock.Protection.FrequencySpanParameters, writer);
		}
		// Closes the magnetic flux element opened at the start of this method.
		writer.WriteEndElement();
	}
}

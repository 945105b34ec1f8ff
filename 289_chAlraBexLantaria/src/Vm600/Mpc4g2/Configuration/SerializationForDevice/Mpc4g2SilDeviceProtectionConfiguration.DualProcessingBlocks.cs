/*
 * Converts each kind of dual-input protection processing block into the XML the device reads, with
 * one WriteForDevice overload per block type. Each overload opens an outer element for its block
 * type. It writes the processing-channel reference and, for most types, the X and Y input
 * references as attributes, then nests a measurement element holding name, output number,
 * parameters and the outputs written by WriteOutput. Because XmlWriter is forward-only, every
 * attribute must be written before any child content, and each WriteStartElement is paired with a
 * WriteEndElement in the same method. The exception is the shared single-taper section writer,
 * whose outer element its caller opens and closes. Several overloads also pass GetValueText
 * entries to WriteValuesInComment just before the element that carries those values, using the
 * same computed values for both.
 */
using System;
using System.Xml;
using ch.AlraBex.Lantaria.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionDualTaper;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	public partial class Mpc4g2SilDeviceProtectionConfiguration : Mpc4g2SilDeviceConfigurationBase
	{
		/// <summary>
		/// Writes a dual-shaft vibration block. The SMax child is written only when SMax is active,
		/// and its layout depends on protection.Method.
		/// </summary>
		private static void WriteForDevice(Mpc4g2SilDualShaftRelativeProcessingBlock dualShaftProcessingBlock, XmlWriter writer)
		{
			var protection = dualShaftProcessingBlock.Protection;
			writer.WriteStartElement(XmlProtectionAbsoluteDualShaftVibrationDto.XElementName);
			// Degrees become radians here: for example 90 gives 90 / 180 * π ≈ 1.5708. The bearing
			// overload writes the same value under a different attribute name.
			writer.WriteAttributeString(XmlProtectionAbsoluteDualShaftVibrationDto.ShaftDirectionTowardsKeyPhasorReference, protection.SensorOrientationDeltaInDegrees / 180f * Math.PI);
			// The vibration overloads reference inputs through GetReferenceDeviceValue, while the
			// expansion overloads further down use GetDeviceValue.
			writer.WriteAttributeString(XmlProtectionAbsoluteDualShaftVibrationDto.InputXDataReference, protection.XProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());
			writer.WriteAttributeString(XmlProtectionAbsoluteDualShaftVibrationDto.InputYDataReference, protection.YProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());
			writer.WriteAttributeString(XmlProtectionAbsoluteDualShaftVibrationDto.ProcessingChannelReference, dualShaftProcessingBlock.GetProcessingChannelIdDeviceValue());

			var smax = protection.SElteToEntity;

			// When SMax is inactive, the outer element is closed with only its attributes and no
			// child element.
			if (smax.IsActive)
			{
				writer.WriteStartElement(XmlProtectionSMaxDto.XElementName);
				writer.WriteAttributeString(XmlNumberedStaticDtoBase.NameAttributeName, smax.Name);
				writer.WriteAttributeString(XmlNumberedStaticDtoBase.MeasurementOutputNumberAttributeName, smax.MeasurementOutputNumber);

				// TotalSeconds keeps fractions, so a decay time of 1.5 s is written as 1.5. The
				// same number feeds both the value text and the attribute.
				var decayTimeInSeconds = smax.DecayTime.TotalSeconds;

				// XyMaxDiscriminator nests a discriminator element with one amplitude output.
				// MeasurementOfSmax nests an SMax element with a rectifier and two outputs. Any
				// other method throws while the outer and SMax elements are still open.
				switch (protection.Method)
				{
					case Mpc4g2SMaxMethod.XyMaxDiscriminator:
						WriteValuesInComment(
							new[]
							{
								GetValueText(XmlProtectionSMaxDto.DecayTimeAttributeName, decayTimeInSeconds, ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Second)
							}, writer, XmlProtectionXMaxYMaxDiscriminatorDto.XElementName);
						writer.WriteStartElement(XmlProtectionXMaxYMaxDiscriminatorDto.XElementName);
						writer.WriteAttributeString(XmlProtectionSMaxDto.DecayTimeAttributeName, decayTimeInSeconds);
						WriteOutput(smax.AmplitudeScalarComponent, smax.AmplitudeFixedLimitsAlarm, writer);
						writer.WriteEndElement();
						break;

					case Mpc4g2SMaxMethod.MeasurementOfSmax:
						// MeasurementOfSmax needs the vector entity, because only it exposes
						// MeasuredDataRectifier and OrientationScalarComponent. Any other entity
						// type throws NotSupportedException after the SMax element has been
						// opened.
						var smaxVectorDataEntity = smax as Mpc4g2SMaxVectorDataEntity;
						if (smaxVectorDataEntity == null) throw new NotSupportedException();
						WriteValuesInComment(
							new[]
							{
								GetValueText(XmlProtectionSMaxDto.DecayTimeAttributeName, decayTimeInSeconds, ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Second)
							}, writer, XmlProtectionSMaxDto.XElementName);
						writer.WriteStartElement(XmlProtectionSMaxDto.XElementName);
						writer.WriteAttributeString(XmlProtectionSMaxDto.DecayTimeAttributeName, decayTimeInSeconds);
						// The rectifier setting is turned into its device representation by
						// Mpc4g2DeviceReference.ConvertToDeviceValue before being written.
						writer.WriteAttributeString(XmlProtectionSMaxDto.MeasuredDataRectifierAttributeName, Mpc4g2DeviceReference.ConvertToDeviceValue(smaxVectorDataEntity.MeasuredDataRectifier));
						WriteOutput(smaxVectorDataEntity.AmplitudeScalarComponent, smaxVectorDataEntity.AmplitudeFixedLimitsAlarm, writer);
						// The orientation output is written with no fixed-limits alarm argument;
						// only the amplitude output carries one.
						WriteOutput(smaxVectorDataEntity.OrientationScalarComponent, null, writer);
						writer.WriteEndElement();
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}

				// Closes the SMax element. The closing call below ends the outer dual-shaft
				// element.
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes a dual-bearing vibration block. It mirrors the dual-shaft overload with VMax in
		/// place of SMax, using the same method switch and the same active check.
		/// </summary>
		private static void WriteForDevice(Mpc4g2SilDualBearingAbsoluteProcessingBlock dualBearingProcessingBlock, XmlWriter writer)
		{
			writer.WriteStartElement(XmlProtectionAbsoluteDualBearingVibrationDto.XElementName);
			var protection = dualBearingProcessingBlock.Protection;
			writer.WriteAttributeString(XmlProtectionAbsoluteDualBearingVibrationDto.SensorOrientationDeltaInRadiansAttributeName, protection.SensorOrientationDeltaInDegrees / 180f * Math.PI);
			writer.WriteAttributeString(XmlProtectionAbsoluteDualBearingVibrationDto.InputXDataReference, protection.XProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());
			writer.WriteAttributeString(XmlProtectionAbsoluteDualBearingVibrationDto.InputYDataReference, protection.YProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());
			writer.WriteAttributeString(XmlProtectionAbsoluteDualBearingVibrationDto.ProcessingChannelReference, dualBearingProcessingBlock.GetProcessingChannelIdDeviceValue());

			var vmax = protection.VElteToEntity;
			// The decay time is read before the IsActive check, so it is computed even when VMax
			// is inactive and nothing uses it.
			var decayTimeInSeconds = vmax.DecayTime.TotalSeconds;

			if (vmax.IsActive)
			{
				writer.WriteStartElement(XmlProtectionVMaxDto.XElementName);
				writer.WriteAttributeString(XmlNumberedStaticDtoBase.NameAttributeName, vmax.Name);
				writer.WriteAttributeString(XmlNumberedStaticDtoBase.MeasurementOutputNumberAttributeName, vmax.MeasurementOutputNumber);

				switch (protection.Method)
				{
					// The discriminator layout writes the decay time and only the amplitude output
					// with its alarm.
					case Mpc4g2VMaxMethod.XyMaxDiscriminator:
						WriteValuesInComment(
							new[]
							{
								GetValueText(XmlProtectionVMaxDto.DecayTimeAttributeName, decayTimeInSeconds, ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Second)
							}, writer, XmlProtectionXMaxYMaxDiscriminatorDto.XElementName);
						writer.WriteStartElement(XmlProtectionXMaxYMaxDiscriminatorDto.XElementName);
						writer.WriteAttributeString(XmlProtectionVMaxDto.DecayTimeAttributeName, decayTimeInSeconds);
						WriteOutput(vmax.AmplitudeScalarComponent, vmax.AmplitudeFixedLimitsAlarm, writer);
						writer.WriteEndElement();
						break;

					case Mpc4g2VMaxMethod.MeasurementOfVmax:
						// As with SMax, the measurement layout requires the vector entity and
						// throws NotSupportedException for any other entity type.
						var vmaxVectorDataEntity = vmax as Mpc4g2VMaxVectorDataEntity;
						if (vmaxVectorDataEntity == null) throw new NotSupportedException();
						WriteValuesInComment(
							new[]
							{
								GetValueText(XmlProtectionVMaxDto.DecayTimeAttributeName, decayTimeInSeconds, ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Second)
							}, writer, XmlProtectionVMaxDto.XElementName);
						writer.WriteStartElement(XmlProtectionVMaxDto.XElementName);
						writer.WriteAttributeString(XmlProtectionVMaxDto.DecayTimeAttributeName, decayTimeInSeconds);
						writer.WriteAttributeString(XmlProtectionVMaxDto.MeasuredDataRectifierAttributeName, Mpc4g2DeviceReference.ConvertToDeviceValue(vmaxVectorDataEntity.MeasuredDataRectifier));
						WriteOutput(vmaxVectorDataEntity.AmplitudeScalarComponent, vmaxVectorDataEntity.AmplitudeFixedLimitsAlarm, writer);
						// The orientation output has no alarm argument, matching the SMax branch.
						WriteOutput(vmaxVectorDataEntity.OrientationScalarComponent, null, writer);
						writer.WriteEndElement();
						break;

					default:
						// An unknown method throws with the outer and VMax elements still open.
						throw new ArgumentOutOfRangeException();
				}

				// Closes VMax when it was written. The next call closes the outer bearing element
				// in every case.
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes a dual mathematical-function block. It adds only the channel reference and
		/// delegates the measurement to WriteDmfMeasurement, passing the result entity, the
		/// amplitude components of operands A and B, and the configured function.
		/// </summary>
		private static void WriteForDevice(Mpc4g2SilDualMathematicalFunctionProcessingBlock mathematicalFunctionProcessingBlock, XmlWriter writer)
		{
			writer.WriteStartElement(XmlProtectionDualMathematicalFunctionDto.XElementName);
			writer.WriteAttributeString(XmlProtectionDualMathematicalFunctionDto.ProcessingChannelReference, mathematicalFunctionProcessingBlock.GetProcessingChannelIdDeviceValue());

			WriteDmfMeasurement(
				mathematicalFunctionProcessingBlock.Protection.ResultDataEntity,
				mathematicalFunctionProcessingBlock.Protection.DataEntityA.AmplitudeScalarComponent,
				mathematicalFunctionProcessingBlock.Protection.DataEntityB.AmplitudeScalarComponent,
				mathematicalFunctionProcessingBlock.Protection.Function,
				writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes a differential housing expansion block through the same WriteDmfMeasurement path.
		/// The X amplitude is the first operand, the Y amplitude the second, and the function is
		/// fixed to Substraction instead of read from configuration.
		/// </summary>
		private static void WriteForDevice(Mpc4g2SilDifferentialHousingExpansionProcessingBlock differentialHousingExpansionProcessingBlock, XmlWriter writer)
		{
			writer.WriteStartElement(XmlProtectionDifferentialHousingExpansionDto.XElementName);
			writer.WriteAttributeString(XmlProtectionDifferentialHousingExpansionDto.ProcessingChannelReference, differentialHousingExpansionProcessingBlock.GetProcessingChannelIdDeviceValue());

			WriteDmfMeasurement(
				differentialHousingExpansionProcessingBlock.Protection.DataEntity,
				differentialHousingExpansionProcessingBlock.Protection.XProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent,
				differentialHousingExpansionProcessingBlock.Protection.YProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent,
				ch.AlraBex.Lantaria.Configuration.Mpc4g2.MathematicalFunction.Substraction,
				writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes a differential-expansion dual-taper block. Both gaps are converted to the
		/// reference unit and both ramp angles to radians once; these values feed the value texts
		/// and then the attributes.
		/// </summary>
		private static void WriteForDevice(Mpc4g2SilDifferentialExpansionDualTaperProcessingBlock dualTaperProcessingBlock, XmlWriter writer)
		{
			writer.WriteStartElement(XmlProtectionDifferentialExpansionDualTaperDto.XElementName);
			writer.WriteAttributeString(XmlProtectionDifferentialExpansionDualTaperDto.ProcessingChannelReference, dualTaperProcessingBlock.GetProcessingChannelIdDeviceValue());
			writer.WriteAttributeString(XmlProtectionDifferentialExpansionDualTaperDto.XDataReference, dualTaperProcessingBlock.ProcessingBlockX.InputChannel.InputId.GetDeviceValue());
			writer.WriteAttributeString(XmlProtectionDifferentialExpansionDualTaperDto.YDataReference, dualTaperProcessingBlock.ProcessingBlockY.InputChannel.InputId.GetDeviceValue());

			// ConvertToReference yields a quantity whose Value is written below. GetValueText
			// receives the whole quantity, which also carries the unit.
			var gap1Reference = dualTaperProcessingBlock.Protection.DcDomainParameters1.GetGapInEngineeringUnit().ConvertToReference();
			var gap2Reference = dualTaperProcessingBlock.Protection.DcDomainParameters2.GetGapInEngineeringUnit().ConvertToReference();
			// RampAngle maps to TaperAngle1 and RampAngleY to TaperAngle2. For example, 2 degrees
			// becomes about 0.0349 radians.
			var xRampAngleReference = dualTaperProcessingBlock.Protection.RampAngle.ConvertTo(ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Radian);
			var yRampAngleReference = dualTaperProcessingBlock.Protection.RampAngleY.ConvertTo(ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Radian);
			WriteValuesInComment(new[]
			{
				GetValueText(XmlProtectionDifferentialExpansionDualTaperDto.GaugeCalibrationGap1AttributeName, gap1Reference),
				GetValueText(XmlProtectionDifferentialExpansionDualTaperDto.GaugeCalibrationGap2AttributeName, gap2Reference),
				GetValueText(XmlProtectionDifferentialExpansionDualTaperDto.TaperAngle1AttributeName, xRampAngleReference),
				GetValueText(XmlProtectionDifferentialExpansionDualTaperDto.TaperAngle2AttributeName, yRampAngleReference)
			}, writer, XmlProtectionDifferentialExpansionDualTaperDto.XElementName);
			// The nested element uses the same element name as the outer element opened above.
			writer.WriteStartElement(XmlProtectionDifferentialExpansionDualTaperDto.XElementName);
			writer.WriteAttributeString(XmlNumberedDynamicDtoBase.NameAttributeName, dualTaperProcessingBlock.Protection.DataEntity.Name);
			writer.WriteAttributeString(XmlNumberedDynamicDtoBase.MeasurementOutputNumberAttributeName, dualTaperProcessingBlock.Protection.DataEntity.MeasurementOutputNumber);
			writer.WriteAttributeString(XmlProtectionDifferentialExpansionDualTaperDto.GaugeCalibrationGap1AttributeName, gap1Reference.Value);
			writer.WriteAttributeString(XmlProtectionDifferentialExpansionDualTaperDto.GaugeCalibrationGap2AttributeName, gap2Reference.Value);
			writer.WriteAttributeString(XmlProtectionDifferentialExpansionDualTaperDto.TaperAngle1AttributeName, xRampAngleReference.Value);
			writer.WriteAttributeString(XmlProtectionDifferentialExpansionDualTaperDto.TaperAngle2AttributeName, yRampAngleReference.Value);
			// RangeInverted is written as an attribute of the nested element, after the gaps and
			// angles.
			writer.WriteAttributeString(XmlProtectionDifferentialExpansionDualTaperDto.RangeInvertedAttributeName, dualTaperProcessingBlock.Protection.RangeInverted);
			WriteOutput(dualTaperProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent, dualTaperProcessingBlock.Protection.DataEntity.AmplitudeFixedLimitsAlarm, writer);
			// Closes the nested element; the following call closes the outer one.
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		/// <summary>
		/// Opens the single-taper outer element and lets the shared section writer fill it. That
		/// writer must run while this element is open, because it writes attributes onto it.
		/// </summary>
		private static void WriteForDevice(Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlock singleTaperProcessingBlock, XmlWriter writer)
		{
			writer.WriteStartElement(XmlProtectionDifferentialExpansionSingleTaperDto.XElementName);
			WriteForDevice(singleTaperProcessingBlock.Protection, writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes a rotor-expansion dual-taper block with the same nesting as the differential
		/// dual-taper overload. It emits no value texts, and it names the angle attributes
		/// XRampAngle1 and XRampAngle2.
		/// </summary>
		private static void WriteForDevice(Mpc4g2SilRotorExpansionDualTaperProcessingBlock dualTaperProcessingBlock, XmlWriter writer)
		{
			writer.WriteStartElement(XmlProtectionRotorExpansionDualTaperDto.XElementName);
			writer.WriteAttributeString(XmlProtectionRotorExpansionDualTaperDto.ProcessingChannelReference, dualTaperProcessingBlock.GetProcessingChannelIdDeviceValue());
			writer.WriteAttributeString(XmlProtectionRotorExpansionDualTaperDto.XDataReference, dualTaperProcessingBlock.ProcessingBlockX.InputChannel.InputId.GetDeviceValue());
			writer.WriteAttributeString(XmlProtectionRotorExpansionDualTaperDto.YDataReference, dualTaperProcessingBlock.ProcessingBlockY.InputChannel.InputId.GetDeviceValue());
			// The inner element again reuses the outer element's name.
			writer.WriteStartElement(XmlProtectionRotorExpansionDualTaperDto.XElementName);
			writer.WriteAttributeString(XmlNumberedDynamicDtoBase.NameAttributeName, dualTaperProcessingBlock.Protection.DataEntity.Name);
			writer.WriteAttributeString(XmlNumberedDynamicDtoBase.MeasurementOutputNumberAttributeName, dualTaperProcessingBlock.Protection.DataEntity.MeasurementOutputNumber);
			// Each gap and angle is cast to float before writing, unlike the differential
			// dual-taper overload, which writes the Value without a cast.
			writer.WriteAttributeString(XmlProtectionRotorExpansionDualTaperDto.GaugeCalibrationGap1AttributeName, (float)dualTaperProcessingBlock.Protection.DcDomainParameters1.GetGapInEngineeringUnit().ConvertToReference().Value);
			writer.WriteAttributeString(XmlProtectionRotorExpansionDualTaperDto.GaugeCalibrationGap2AttributeName, (float)dualTaperProcessingBlock.Protection.DcDomainParameters2.GetGapInEngineeringUnit().ConvertToReference().Value);
			writer.WriteAttributeString(XmlProtectionRotorExpansionDualTaperDto.XRampAngle1AttributeName, (float)dualTaperProcessingBlock.Protection.RampAngle.ConvertTo(ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Radian).Value);
			writer.WriteAttributeString(XmlProtectionRotorExpansionDualTaperDto.XRampAngle2AttributeName, (float)dualTaperProcessingBlock.Protection.RampAngleY.ConvertTo(ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Radian).Value);
			writer.WriteAttributeString(XmlProtectionRotorExpansionDualTaperDto.RangeInvertedAttributeName, dualTaperProcessingBlock.Protection.RangeInverted);
			WriteOutput(dualTaperProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent, dualTaperProcessingBlock.Protection.DataEntity.AmplitudeFixedLimitsAlarm, writer);
			// Closes the inner element, then the outer element is closed.
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		/// <summary>
		/// Shares the section writer with the differential single-taper overload; only the outer
		/// element name differs.
		/// </summary>
		private static void WriteForDevice(Mpc4g2SilRotorExpansionSingleTaperProcessingBlock singleTaperProcessingBlock, XmlWriter writer)
		{
			writer.WriteStartElement(XmlProtectionRotorExpansionSingleTaperDto.XElementName);
			WriteForDevice(singleTaperProcessingBlock.Protection, writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the channel and X/Y references onto the element the caller has open, then a value
		/// text and a nested single-taper element. The caller must open the outer element before
		/// this call and close it afterwards.
		/// </summary>
		private static void WriteForDevice(Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection protectionSection, XmlWriter writer)
		{
			// The direct cast throws InvalidCastException if the section belongs to a block that
			// is not an Mpc4g2DualQuasiStaticProcessingBlock.
			var processingBlock = (Mpc4g2DualQuasiStaticProcessingBlock)protectionSection.ProcessingBlock;

			writer.WriteAttributeString(XmlProtectionSingleTaperDto.ProcessingChannelReference, processingBlock.GetProcessingChannelIdDeviceValue());
			writer.WriteAttributeString(XmlProtectionSingleTaperDto.XDataReference, processingBlock.ProcessingBlockX.InputChannel.InputId.GetDeviceValue());
			writer.WriteAttributeString(XmlProtectionSingleTaperDto.YDataReference, processingBlock.ProcessingBlockY.InputChannel.InputId.GetDeviceValue());

			var gap1Reference = protectionSection.DcDomainParameters1.GetGapInEngineeringUnit().ConvertToReference();
			var gap2Reference = protectionSection.DcDomainParameters2.GetGapInEngineeringUnit().ConvertToReference();
			// A single taper has one ramp angle, converted to radians, against two gaps in the
			// reference unit.
			var rampAngleReference = protectionSection.RampAngle.ConvertTo(ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Radian);
			WriteValuesInComment(new[]
			{
				GetValueText(XmlProtectionSingleTaperDto.GaugeCalibrationGap1AttributeName, gap1Reference),
				GetValueText(XmlProtectionSingleTaperDto.GaugeCalibrationGap2AttributeName, gap2Reference),
				GetValueText(XmlProtectionSingleTaperDto.RampAngle1AttributeName, rampAngleReference)
			}, writer, XmlProtectionSingleTaperDto.XElementName);
			// Opens the nested element, which is closed at the end of this method. The outer
			// element is left for the caller to close.
			writer.WriteStartElement(XmlProtectionSingleTaperDto.XElementName);
			writer.WriteAttributeString(XmlNumberedDynamicDtoBase.NameAttributeName, protectionSection.DataEntity.Name);
			writer.WriteAttributeString(XmlNumberedDynamicDtoBase.MeasurementOutputNumberAttributeName, protectionSection.DataEntity.MeasurementOutputNumber);
			writer.WriteAttributeString(XmlProtectionSingleTaperDto.GaugeCalibrationGap1AttributeName, gap1Reference.Value);
			writer.WriteAttributeString(XmlProtectionSingleTaperDto.GaugeCalibrationGap2AttributeName, gap2Reference.Value);
			writer.WriteAttributeString(XmlProtectionSingleTaperDto.RampAngle1AttributeName, rampAngleReference.Value);
			writer.WriteAttributeString(XmlProtectionSingleTaperDto.RangeInvertedAttributeName, protectionSection.RangeInverted);
			WriteOutput(protectionSection.DataEntity.AmplitudeScalarComponent, protectionSection.DataEntity.AmplitudeFixedLimitsAlarm, writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes a dual differential-expansion collar block. Both gaps are converted here only for
		/// the value texts; WriteCollarMeasurementToDevice then writes the measurement for the
		/// whole block.
		/// </summary>
		private static void WriteForDevice(Mpc4g2SilDualDifferentialExpansionCollarProcessingBlock dualDifferentialExpansionCollarProcessingBlock, XmlWriter writer)
		{
			writer.WriteStartElement(XmlProtectionDualDifferentialExpansionCollarDto.XElementName);
			writer.WriteAttributeString(XmlProtectionDualDifferentialExpansionCollarDto.ProcessingChannelReference, dualDifferentialExpansionCollarProcessingBlock.GetProcessingChannelIdDeviceValue());
			writer.WriteAttributeString(XmlProtectionDualDifferentialExpansionCollarDto.XDataReference, dualDifferentialExpansionCollarProcessingBlock.ProcessingBlockX.InputChannel.InputId.GetDeviceValue());
			writer.WriteAttributeString(XmlProtectionDualDifferentialExpansionCollarDto.YDataReference, dualDifferentialExpansionCollarProcessingBlock.ProcessingBlockY.InputChannel.InputId.GetDeviceValue());

			var gap1Reference = dualDifferentialExpansionCollarProcessingBlock.Protection.DcDomainParameters1.GetGapInEngineeringUnit().ConvertToReference();
			var gap2Reference = dualDifferentialExpansionCollarProcessingBlock.Protection.DcDomainParameters2.GetGapInEngineeringUnit().ConvertToReference();
			WriteValuesInComment(new[]
			{
				GetValueText(XmlProtectionDualDifferentialExpansionCollarDto.GaugeCalibrationGap1AttributeName, gap1Reference),
				GetValueText(XmlProtectionDualDifferentialExpansionCollarDto.GaugeCalibrationGap2AttributeName, gap2Reference)
			}, writer, XmlProtectionDualDifferentialExpansionCollarDto.XElementName);

			// The value texts precede this call, so they appear before the collar measurement
			// content in the output.
			WriteCollarMeasurementToDevice(dualDifferentialExpansionCollarProcessingBlock, writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes a delta temperature block. The X and Y amplitude components are the two inputs,
		/// and the temperature-difference entity is the result.
		/// </summary>
		private static void WriteForDevice(Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlock processingBlock, XmlWriter writer)
		{
			writer.WriteStartElement(XmlProtectionDeltaQuasiStaticTemperatureDto.XElementName);
			writer.WriteAttributeString(XmlProtectionDeltaQuasiStaticTemperatureDto.ProcessingChannelReference, processingBlock.GetProcessingChannelIdDeviceValue());
			WriteDeltaMeasurement(processingBlock.Protection.TemperatureDifferenceDataEntity, processingBlock.Protection.XProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent, processingBlock.Protection.YProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent, writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Same shape as the temperature overload, using the pressure-difference entity as the
		/// result.
		/// </summary>
		private static void WriteForDevice(Mpc4g2SilDeltaQuasiStaticPressureProcessingBlock processingBlock, XmlWriter writer)
		{
			writer.WriteStartElement(XmlProtectionDeltaQuasiStaticPressureDto.XElementName);
			writer.WriteAttributeString(XmlProtectionDeltaQuasiStaticPressureDto.ProcessingChannelReference, processingBlock.GetProcessingChannelIdDeviceValue());
			WriteDeltaMeasurement(processingBlock.Protection.PressureDifferenceDataEntity, processingBlock.Protection.XProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent, processingBlock.Protection.YProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent, writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the delta measurement element only when the result entity is active; otherwise
		/// the caller's outer element stays empty. Unlike the other measurement elements it has no
		/// name attribute. It carries the output number, the result output with its alarm, and
		/// input identifiers for both inputs.
		/// </summary>
		private static void WriteDeltaMeasurement(IMpc4g2StaticDataEntity dataEntity, Mpc4g2ScalarComponent input1, Mpc4g2ScalarComponent input2, XmlWriter writer)
		{
			if (dataEntity.IsActive)
			{
				writer.WriteStartElement(XmlProtectionDeltaMeasurementDto.XElementName);
				writer.WriteAttributeString(XmlProtectionDeltaMeasurementDto.MeasurementOutputNumberAttributeName, dataEntity.MeasurementOutputNumber);
				WriteOutput(dataEntity.AmplitudeScalarComponent, dataEntity.AmplitudeFixedLimitsAlarm, writer);
				// Input1 comes from the first component passed in (X in both callers) and Input2
				// from the second (Y).
				WriteOutputIdentifier(XmlProtectionDeltaMeasurementDto.Input1AttributeName, input1, writer);
				WriteOutputIdentifier(XmlProtectionDeltaMeasurementDto.Input2AttributeName, input2, writer);
				writer.WriteEndElement();
			}
		}
	}
}

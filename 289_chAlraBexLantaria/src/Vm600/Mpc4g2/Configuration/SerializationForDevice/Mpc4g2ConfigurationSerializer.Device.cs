/*
 * Writes the device-form XML for expansion, collar, axial-position and dual-shaft processing
 * blocks, DMF measurements and logical functions, all as private static methods sharing one
 * XmlWriter. Each block overload opens its own element and writes the channel ids. It then writes
 * a sensor child itself or hands off to a section overload or WriteCollarMeasurementToDevice,
 * which add attributes to the element the caller has just opened. Because XmlWriter takes a
 * parent's attributes only before its first child, the order of calls matters.
 * WriteLogicalFunctions writes every first-level gate before any second-level gate, then closes an
 * element it did not open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Extension;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionDualTaper;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialExpansionSingleTaper;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionDualTaper;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionSingleTaper;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualDifferentialExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualRotorExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionShaftEnd;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAbsolute;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Mpc4g2;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	public partial class Mpc4g2StandardDeviceProtectionConfiguration : Mpc4g2StandardDeviceConfigurationBase
	{
		/// <summary>
		/// Writes a dual-taper differential expansion block as an outer element and a nested sensor
		/// element. The outer element holds the processing channel id and the X and Y input ids.
		/// The sensor element holds the name, output number, both gaps, both ramp angles in radians
		/// and the range-inverted flag, followed by the output section.
		/// </summary>
		private static void WriteForDevice(
			Mpc4g2StandardDifferentialExpansionDualTaperProcessingBlock dualTaperProcessingBlock,
			XmlWriter writer)
		{
			writer.WriteStartElement(RadialVibrationProcessingBlockTag);

			writer.WriteAttributeString(ProcessingChannelIdAttribute,
				Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(dualTaperProcessingBlock));

			// X takes its input id from ProcessingBlockX and Y from ProcessingBlockY, so swapping
			// these two lines swaps the channels on the device.
			writer.WriteAttributeString(XInputChannelIdAttribute, dualTaperProcessingBlock.ProcessingBlockX.InputChannel.InputId.GetDeviceValue());
			writer.WriteAttributeString(YInputChannelIdAttribute, dualTaperProcessingBlock.ProcessingBlockY.InputChannel.InputId.GetDeviceValue());

			// All of the outer element's attributes must already be written here, because
			// XmlWriter rejects attributes for a parent once a child element has started.
			writer.WriteStartElement(DualTaperSensorTag);

			writer.WriteAttributeString(NameTag, dualTaperProcessingBlock.Protection.DataEntity.Name);
			writer.WriteAttributeString(MeasurementOutputNumberTag, dualTaperProcessingBlock.Protection.DataEntity.MeasurementOutputNumber);

			//X
			writer.WriteAttributeString(SensorGapXTag,
				dualTaperProcessingBlock.Protection.DcDomainParameters1.GetGapInEngineeringUnit().ConvertToReference().Value);

			//Y
			writer.WriteAttributeString(SensorGapYTag,
				dualTaperProcessingBlock.Protection.DcDomainParameters2.GetGapInEngineeringUnit().ConvertToReference().Value);

			// Both ramp angles are converted to radians before writing, whatever unit they are
			// held in.
			writer.WriteAttributeString(RampAngleTag,
				dualTaperProcessingBlock.Protection.RampAngle.ConvertTo(SystemUnitsProvider.Units.Radian).Value);

			writer.WriteAttributeString(RampAngleYTag,
				dualTaperProcessingBlock.Protection.RampAngleY.ConvertTo(SystemUnitsProvider.Units.Radian).Value);

			writer.WriteAttributeString(RangeInvertedTag, 
				dualTaperProcessingBlock.Protection.RangeInverted);

			// WriteOutput runs while the sensor element is still open, so the amplitude component
			// and fixed-limit alarm become content of the sensor element.
			WriteOutput(
				dualTaperProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent,
				dualTaperProcessingBlock.Protection.DataEntity.AmplitudeFixedLimitsAlarm,
				writer);

			// The first call closes the sensor element and the second closes the block element, so
			// the two must stay paired with the two starts above.
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		/// <summary>
		/// Opens the single-taper differential element and leaves the attributes and sensor child
		/// to the section overload, which must run before anything else is written into this
		/// element.
		/// </summary>
		private static void WriteForDevice(
			Mpc4g2StandardDifferentialExpansionSingleTaperProcessingBlock
				singleTaperProcessingBlock,
			XmlWriter writer)
		{
			writer.WriteStartElement(RadialVibrationSingleProcessingBlockTag);

			WriteForDevice(singleTaperProcessingBlock.Protection, writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Uses the same layout as the dual-taper differential writer, but with rotor-expansion tag
		/// names for the outer and sensor elements.
		/// </summary>
		private static void WriteForDevice(
			Mpc4g2StandardRotorExpansionDualTaperProcessingBlock dualTaperProcessingBlock,
			XmlWriter writer)
		{
			writer.WriteStartElement(RotorExpansionRadialVibrationProcessingBlockTag);

			writer.WriteAttributeString(ProcessingChannelIdAttribute,
				Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(dualTaperProcessingBlock));

			writer.WriteAttributeString(XInputChannelIdAttribute, dualTaperProcessingBlock.ProcessingBlockX.InputChannel.InputId.GetDeviceValue());
			writer.WriteAttributeString(YInputChannelIdAttribute, dualTaperProcessingBlock.ProcessingBlockY.InputChannel.InputId.GetDeviceValue());

			writer.WriteStartElement(RotorExpansionDualTaperSensorTag);

			writer.WriteAttributeString(NameTag, dualTaperProcessingBlock.Protection.DataEntity.Name);
			writer.WriteAttributeString(MeasurementOutputNumberTag, dualTaperProcessingBlock.Protection.DataEntity.MeasurementOutputNumber);

			//X
			writer.WriteAttributeString(SensorGapXTag,
				dualTaperProcessingBlock.Protection.DcDomainParameters1.GetGapInEngineeringUnit().ConvertToReference().Value);

			//Y
			writer.WriteAttributeString(SensorGapYTag,
				dualTaperProcessingBlock.Protection.DcDomainParameters2.GetGapInEngineeringUnit().ConvertToReference().Value);

			writer.WriteAttributeString(RampAngleTag,
				dualTaperProcessingBlock.Protection.RampAngle.ConvertTo(SystemUnitsProvider.Units.Radian).Value);

			writer.WriteAttributeString(RampAngleYTag,
				dualTaperProcessingBlock.Protection.RampAngleY.ConvertTo(SystemUnitsProvider.Units.Radian).Value);

			writer.WriteAttributeString(RangeInvertedTag, 
				dualTaperProcessingBlock.Protection.RangeInverted);

			WriteOutput(
				dualTaperProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent,
				dualTaperProcessingBlock.Protection.DataEntity.AmplitudeFixedLimitsAlarm,
				writer);

			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		/// <summary>
		/// Works like the single-taper differential writer with a rotor-expansion tag, reusing the
		/// same section overload.
		/// </summary>
		private static void WriteForDevice(
			Mpc4g2StandardRotorExpansionSingleTaperProcessingBlock
				singleTaperProcessingBlock,
			XmlWriter writer)
		{
			writer.WriteStartElement(RotorExpansionRadialVibrationSingleProcessingBlockTag);

			WriteForDevice(singleTaperProcessingBlock.Protection, writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Shared by both single-taper block writers. It writes attributes onto the element its
		/// caller has just opened, then adds and closes its own sensor child. The cast of
		/// ProcessingBlock to Mpc4g2ExpansionTaperProcessingBlock throws InvalidCastException for
		/// any other block type. Unlike the dual-taper writers, only one ramp angle is written.
		/// </summary>
		private static void WriteForDevice(
			Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection
				protectionSection,
			XmlWriter writer)
		{
			Mpc4g2ExpansionTaperProcessingBlock processingBlock =
				(Mpc4g2ExpansionTaperProcessingBlock)protectionSection.ProcessingBlock;

			writer.WriteAttributeString(ProcessingChannelIdAttribute,
				Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));

			writer.WriteAttributeString(XInputChannelIdAttribute, processingBlock.ProcessingBlockX.InputChannel.InputId.GetDeviceValue());
			writer.WriteAttributeString(YInputChannelIdAttribute, processingBlock.ProcessingBlockY.InputChannel.InputId.GetDeviceValue());

			// Both gaps are converted to the reference unit up front. Only their Value is written
			// below.
			PhysicalValue sensorGapX =
				protectionSection.DcDomainParameters1.GetGapInEngineeringUnit().ConvertToReference();

			PhysicalValue sensorGapY =
				protectionSection.DcDomainParameters2.GetGapInEngineeringUnit().ConvertToReference();


			writer.WriteStartElement(SingleTaperSensorTag);

			writer.WriteAttributeString(NameTag, protectionSection.DataEntity.Name);
			writer.WriteAttributeString(MeasurementOutputNumberTag, protectionSection.DataEntity.MeasurementOutputNumber);

			writer.WriteAttributeString(SensorGapXTag, sensorGapX.Value);

			writer.WriteAttributeString(SensorGapYTag, sensorGapY.Value);

			writer.WriteAttributeString(RampAngleTag,
				protectionSection.RampAngle.ConvertTo(SystemUnitsProvider.Units.Radian).Value);

			writer.WriteAttributeString(RangeInvertedTag,
				protectionSection.RangeInverted);

			WriteOutput(
				protectionSection.DataEntity.AmplitudeScalarComponent,
				protectionSection.DataEntity.AmplitudeFixedLimitsAlarm,
				writer);

			// Closes only the sensor element. The block element stays open for the calling
			// overload to end.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the dual differential-expansion collar element with its channel and X/Y input
		/// ids. The sensor child comes from WriteCollarMeasurementToDevice, which must follow the
		/// attributes.
		/// </summary>
		private static void WriteForDevice(
			Mpc4g2StandardDualDifferentialExpansionCollarProcessingBlock
				dualDifferentialExpansionCollarProcessingBlock,
			XmlWriter writer)
		{
			writer.WriteStartElement(DualDifferentialExpansionCollarProcessingBlockTag);

			writer.WriteAttributeString(ProcessingChannelIdAttribute,
				Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(dualDifferentialExpansionCollarProcessingBlock));

			writer.WriteAttributeString(XInputChannelIdAttribute, dualDifferentialExpansionCollarProcessingBlock.ProcessingBlockX.InputChannel.InputId.GetDeviceValue());
			writer.WriteAttributeString(YInputChannelIdAttribute, dualDifferentialExpansionCollarProcessingBlock.ProcessingBlockY.InputChannel.InputId.GetDeviceValue());

			WriteCollarMeasurementToDevice(dualDifferentialExpansionCollarProcessingBlock, writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Works like the differential collar writer but under the rotor-expansion collar tag.
		/// </summary>
		private static void WriteForDevice(
			Mpc4g2StandardDualRotorExpansionCollarProcessingBlock
				dualRotorExpansionCollarProcessingBlock,
			XmlWriter writer)
		{
			writer.WriteStartElement(DualRotorExpansionCollarProcessingBlockTag);

			writer.WriteAttributeString(ProcessingChannelIdAttribute,
				Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue((dualRotorExpansionCollarProcessingBlock)));

			writer.WriteAttributeString(XInputChannelIdAttribute,
				dualRotorExpansionCollarProcessingBlock.ProcessingBlockX.InputChannel.InputId.GetDeviceValue());
			writer.WriteAttributeString(YInputChannelIdAttribute,
				dualRotorExpansionCollarProcessingBlock.ProcessingBlockY.InputChannel.InputId.GetDeviceValue());

			WriteCollarMeasurementToDevice(dualRotorExpansionCollarProcessingBlock, writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Adds the shared sensor child for both collar block types. It holds the name, output
		/// number, X and Y gaps in the reference unit, the range-inverted flag and the output
		/// section. No ramp angle is written. Only the child element is closed here.
		/// </summary>
		private static void WriteCollarMeasurementToDevice(
			Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock processingBlock,
			XmlWriter writer)
		{
			writer.WriteStartElement(DualSensorTag);

			writer.WriteAttributeString(NameTag, processingBlock.Protection.DataEntity.Name);
			writer.WriteAttributeString(MeasurementOutputNumberTag, processingBlock.Protection.DataEntity.MeasurementOutputNumber);

			writer.WriteAttributeString(SensorGapXTag,
				processingBlock.Protection.DcDomainParameters1.GetGapInEngineeringUnit().ConvertToReference().Value);

			writer.WriteAttributeString(SensorGapYTag,
				processingBlock.Protection.DcDomainParameters2.GetGapInEngineeringUnit().ConvertToReference().Value);

			writer.WriteAttributeString(RangeInvertedTag,
				processingBlock.Protection.RangeInverted);

			WriteOutput(
				processingBlock.Protection.DataEntity.AmplitudeScalarComponent,
				processingBlock.Protection.DataEntity.AmplitudeFixedLimitsAlarm,
				writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Opens the shaft-end axial position element. The shared axial-position section overload
		/// fills it, including its sensor child.
		/// </summary>
		private static void WriteForDevice(
			Mpc4g2StandardDualShaftAxialPositionShaftEndProcessingBlock
				dualShaftAxialPositionShaftEndProcessingBlock,
			XmlWriter writer)
		{
			writer.WriteStartElement(AxialPositionShaftEndProcessingBlockTag);

			WriteForDevice(dualShaftAxialPositionShaftEndProcessingBlock.Protection, writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Works like the shaft-end writer under the collar axial position tag, with the same
		/// section overload.
		/// </summary>
		private static void WriteForDevice(
			Mpc4g2StandardDualShaftAxialPositionCollarProcessingBlock
				dualShaftAxialPositionCollarProcessingBlock,
			XmlWriter writer)
		{
			writer.WriteStartElement(AxialPositionCollarProcessingBlockTag);

			WriteForDevice(dualShaftAxialPositionCollarProcessingBlock.Protection, writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes attributes onto the caller's open element, then adds and closes a
		/// DualSensorsAxialPositionTag child. Input ids come from
		/// Mpc4g2DeviceReference.GetInputChannelIdDeviceValue on the input channel, not from
		/// InputId.GetDeviceValue as in the taper writers.
		/// </summary>
		private static void WriteForDevice(
			Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase
				protectionSection, XmlWriter writer)
		{
			writer.WriteAttributeString(ProcessingChannelIdAttribute,
				Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(protectionSection.ProcessingBlock));

			writer.WriteAttributeString(XInputChannelIdAttribute,
				Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(protectionSection.XProcessingBlock
					.InputChannel));
			writer.WriteAttributeString(YInputChannelIdAttribute,
				Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(protectionSection.YProcessingBlock
					.InputChannel));

			Mpc4g2StaticDataEntity dataEntity = protectionSection.DataEntity;

			writer.WriteStartElement(DualSensorsAxialPositionTag);

			writer.WriteAttributeString(NameTag, dataEntity.Name);
			writer.WriteAttributeString(MeasurementOutputNumberTag, dataEntity.MeasurementOutputNumber);

			// The gaps use XDcDomainParameters and YDcDomainParameters here, rather than the
			// numbered DcDomainParameters1 and 2 used by the taper and collar writers.
			float xGap = protectionSection.XDcDomainParameters.GetGapInEngineeringUnit().ConvertToReference().Value;
			writer.WriteAttributeString(SensorGapXTag, xGap);

			float yGap = protectionSection.YDcDomainParameters.GetGapInEngineeringUnit().ConvertToReference().Value;
			writer.WriteAttributeString(SensorGapYTag, yGap);

			// The voting logic is written as its localized string, so the attribute text comes
			// from GetLocalizedString.
			writer.WriteAttributeString(VotingLogicTag, protectionSection.VotingLogic.GetLocalizedString());
			// The range-inverted attribute takes its value from the section's SignalInverted
			// property.
			writer.WriteAttributeString(RangeInvertedTag, protectionSection.SignalInverted);

			WriteOutput(
				dataEntity.AmplitudeScalarComponent,
				dataEntity.AmplitudeFixedLimitsAlarm,
				writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes one DMF measurement element, combining two scalar components through a
		/// mathematical function. When the data entity is not active, nothing is written at all,
		/// not even an empty element, because the whole start-to-end block sits inside the check.
		/// </summary>
		private static void WriteDmfMeasurement(IMpc4g2StaticDataEntity dataEntity,
			Mpc4g2ScalarComponent input1, Mpc4g2ScalarComponent input2,
			MathematicalFunction function, XmlWriter writer)
		{
			if (dataEntity.IsActive)
			{
				writer.WriteStartElement(DmfMeasurementCategoryTag);

				writer.WriteAttributeString(MeasurementOutputNumberTag, dataEntity.MeasurementOutputNumber);
				// The function id comes from the base class's ToDeviceValue conversion of the
				// MathematicalFunction value.
				writer.WriteAttributeString(FuctionIdAttribute, Mpc4g2StandardDeviceConfigurationBase.ToDeviceValue(function));

				//Output section
				WriteOutput(
					dataEntity.AmplitudeScalarComponent,
					dataEntity.AmplitudeFixedLimitsAlarm,
					writer);

				// input1 is always written as input A and input2 as input B, so the caller's
				// argument order decides which operand is which.
				WriteOutputIdentifier(InputAOutputIdAttribute, input1, writer);
				WriteOutputIdentifier(InputBOutputIdAttribute, input2, writer);
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes the dual-shaft absolute element: Y input id, integration count, sensor
		/// orientation match, X input id and processing channel id, then the time-domain entity as
		/// its content. Input ids here use GetReferenceDeviceValue rather than GetDeviceValue.
		/// </summary>
		private static void WriteForDevice(Mpc4g2StandardDualShaftAbsoluteProcessingBlock dualShaftAbsolute,
			XmlWriter writer)
		{
			writer.WriteStartElement(DmfDualShaftAbsoluteVibrationProcessingBlocktag);

			writer.WriteAttributeString(YInputChannelIdAttribute, dualShaftAbsolute.Protection.YProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());

			PhysicalQuantity physicalQuantity = dualShaftAbsolute.Protection.XProcessingBlock.InputChannel.SensorChain.PhysicalQuantity;
			// The Y channel's physical quantity is passed first and the X channel's second. The
			// integration count from PhysicalQuantitiesHelper is converted to its device value
			// before writing.
			int integrationCount = PhysicalQuantitiesHelper.GetIntegrationCount(
				dualShaftAbsolute.Protection.YProcessingBlock.InputChannel.SensorChain.PhysicalQuantity, physicalQuantity);
			writer.WriteAttributeString(IntegrationCountAttribute, Mpc4g2DeviceReference.ConvertIntegrationToDeviceValue(integrationCount));

			// The result is true only when the X and Y sensor orientations compare equal through
			// Equals, and it is written as a boolean attribute.
			bool isSameOrientation = dualShaftAbsolute.Protection.XProcessingBlock.InputChannel
				.SensorOrientation.Equals(dualShaftAbsolute.Protection.YProcessingBlock.InputChannel.SensorOrientation);

			writer.WriteAttributeString(SensorsSameOrientationTag, isSameOrientation);

			writer.WriteAttributeString(XInputChannelIdAttribute,
				dualShaftAbsolute.Protection.XProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());
			writer.WriteAttributeString(ProcessingChannelIdAttribute, Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(dualShaftAbsolute));

			// Single throws InvalidOperationException unless StaticDataEntities holds exactly one
			// entry. That entry must also be a Mpc4g2StaticDomainDataEntity, or the cast throws.
			WriteTimeDomainEntityForDevice((Mpc4g2StaticDomainDataEntity)dualShaftAbsolute.Protection.StaticDataEntities.Single(), writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Collects the gates of every active function first and writes them afterwards. All
		/// first-level gates of all functions come out before any second-level gate. For example,
		/// if function F1 has first-level gates A and B and second-level gate C, and F2 has
		/// first-level gate D and second-level gate E, the write order is A, B, D, C, E.
		/// </summary>
		private static void WriteLogicalFunctions(XmlWriter writer,
			List<Mpc4g2LogicalFunction> activeFunctions)
		{
			List<(int id, string categoryId, int voteNumber,
				List<(Mpc4g2BooleanEntity booleanEntity, bool inverted)>, XmlWriter writer)> firstLevelLogicalFunctions =
				new List<(int, string, int,
				List<(Mpc4g2BooleanEntity, bool)>, XmlWriter)>();

			List<(int id, string categoryId, int voteNumber, List<int> inputIds, XmlWriter writer)> secondLevelLogicalFunctions =
				new List<(int, string, int, List<int>, XmlWriter)>();

			foreach (Mpc4g2LogicalFunction function in activeFunctions)
			{
				// A new map is built for each function, so a second-level gate can only refer to
				// first-level gates of its own function.
				Dictionary<LogicalFunctionGate, int> logicalFunctionGateToIdMap =
					new Dictionary<LogicalFunctionGate, int>();

				foreach (LogicalFunctionGate firstLevelFunction in function.FirstLevelLogicalFunction)
				{
					List<(Mpc4g2BooleanEntity booleanEntity, bool inverted)> inputGates =
						new List<(Mpc4g2BooleanEntity, bool)>();

					foreach (LogicalFunctionInputGate inputGate in firstLevelFunction.InputGates)
					{
						// Each input keeps its Inverted flag beside the boolean entity. The cast
						// throws InvalidCastException if an input's entity is not a
						// Mpc4g2BooleanEntity.
						inputGates.Add(((Mpc4g2BooleanEntity)inputGate.BooleanEntity, inputGate.Inverted));
					}

					int id = Mpc4g2SerializationHelper.GetFirstLevelLogicalFunctionId(function.Device,
						firstLevelFunction);

					// Gates that are not LogicalFunctionVoteGate get a voting number of 0.
					firstLevelLogicalFunctions.Add((id, ToDeviceName(firstLevelFunction),
						(firstLevelFunction as LogicalFunctionVoteGate)?.VotingNumber ?? 0, inputGates, writer));

					// Dictionary.Add throws ArgumentException if the same gate appears twice in
					// FirstLevelLogicalFunction.
					logicalFunctionGateToIdMap.Add(firstLevelFunction, id);
				}

				foreach (LogicalFunctionGate secondLevelFunction in function.SecondLevelLogicalFunction)
				{
					List<int> inputIds = new List<int>();

					foreach (LogicalFunctionGate input in secondLevelFunction.Inputs)
					{
						// Second-level inputs are turned into first-level ids through the map. An
						// input not among this function's first-level gates throws
						// KeyNotFoundException.
						inputIds.Add(logicalFunctionGateToIdMap[input]);
					}

					// Second-level ids come from a separate helper than first-level ids, both
					// keyed on the function's device and the gate.
					int id = Mpc4g2SerializationHelper.GetSecondLevelLogicalFunctionId(function.Device,
						secondLevelFunction);

					secondLevelLogicalFunctions.Add((id, ToDeviceName(secondLevelFunction),
						(secondLevelFunction as LogicalFunctionVoteGate)?.VotingNumber ?? 0, inputIds, writer));
				}
			}

			// Item4 and Item5 are used below because the deconstructed tuple leaves its input-gate
			// list and writer unnamed.
			foreach ((int id, string categoryId, int voteNumber,
				List<(Mpc4g2BooleanEntity booleanEntity, bool inverted)>, XmlWriter writer) firstLevelLogicalFunction in
				firstLevelLogicalFunctions)
			{
				WriteFirstLevelLogicalFunction(firstLevelLogicalFunction.id, firstLevelLogicalFunction.categoryId,
					firstLevelLogicalFunction.voteNumber,
					firstLevelLogicalFunction.Item4,
					firstLevelLogicalFunction.Item5);
			}

			// Runs only after every first-level gate has been written, which gives the device all
			// first-level ids before the second-level entries that refer to them.
			foreach ((int id, string categoryId, int voteNumber,
				List<int> inputIds, XmlWriter writer) secondLevelLogicalFunction in
			secondLevelLogicalFunctions)
			{
				WriteSecondLevelLogicalFunction(secondLevelLogicalFunction.id,
					secondLevelLogicalFunction.categoryId,
					secondLevelLogicalFunction.voteNumber, secondLevelLogicalFunction.inputIds, secondLevelLogicalFunction.writer);
			}

			// Closes an element this method never opened, so the caller must open the enclosing
			// element before calling.
			writer.WriteEndElement();
		}
	}
}

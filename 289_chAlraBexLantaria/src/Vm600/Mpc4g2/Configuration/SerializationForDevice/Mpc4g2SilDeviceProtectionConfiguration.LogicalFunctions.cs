/*
 * Serializes the protection parts of a device configuration to XML for the device. It covers dual
 * rotor expansion collar, dual shaft axial position (shaft end and collar), dual shaft absolute
 * and mathematical-function measurements, plus two-level logical-function gates. Most methods open
 * an element, write its attributes before any child content as XmlWriter requires, and close it.
 * WriteLevelLogicalFunction leaves its element open for the caller, the protection-section
 * overload writes attributes onto an element its caller opened, and WriteLogicalFunctions closes
 * an element opened before it is called. Logical functions are gathered first, then all
 * first-level gates are written before any second-level gate, which refers to them by numeric id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Extension;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualRotorExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Speed;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice;

/// <summary>
/// Provider for configuration writing to a device.
/// </summary>
public partial class Mpc4g2SilDeviceProtectionConfiguration : Mpc4g2SilDeviceConfigurationBase
{
    /// <summary>
    /// Writes one dual rotor expansion collar block. The processing channel id and the X and Y
    /// input ids go in as attributes, then both total gaps appear in reference units as an XML
    /// comment, then the collar measurement follows as a child element holding the same gaps as
    /// attributes.
    /// </summary>
    private static void WriteForDevice(Mpc4g2SilDualRotorExpansionCollarProcessingBlock dualRotorExpansionCollarProcessingBlock, XmlWriter writer)
    {
        writer.WriteStartElement(EmbeddedStrings.GetString(199196));
        writer.WriteAttributeString(EmbeddedStrings.GetString(199183), Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(dualRotorExpansionCollarProcessingBlock));
        writer.WriteAttributeString(EmbeddedStrings.GetString(199679), dualRotorExpansionCollarProcessingBlock.ProcessingBlockX.InputChannel.InputId.GetDeviceValue());
        writer.WriteAttributeString(EmbeddedStrings.GetString(199658), dualRotorExpansionCollarProcessingBlock.ProcessingBlockY.InputChannel.InputId.GetDeviceValue());

        // Both gaps are converted to the reference unit; WriteCollarMeasurementToDevice repeats
        // the same conversion to write them as attribute values.
        var totalGap1 = dualRotorExpansionCollarProcessingBlock.Protection.DcDomainParameters1.GetGapInEngineeringUnit().ConvertToReference();
        var totalGap2 = dualRotorExpansionCollarProcessingBlock.Protection.DcDomainParameters2.GetGapInEngineeringUnit().ConvertToReference();

        // The comment is written only after every attribute, since XmlWriter rejects attribute
        // writes once content such as a comment has started in the element.
        WriteValuesInComment(new[] { GetValueText(EmbeddedStrings.GetString(199638), totalGap1), GetValueText(EmbeddedStrings.GetString(199621), totalGap2) }, writer, EmbeddedStrings.GetString(199605));

        WriteCollarMeasurementToDevice(dualRotorExpansionCollarProcessingBlock, writer);

        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the collar measurement child element: name and measurement output number of the
    /// protection data entity, both gaps as reference-unit values, the range-inverted flag, and
    /// then the amplitude output with its fixed-limit alarm. It takes the dual-proximity
    /// quasi-static type, and the dual rotor expansion collar block is passed to it directly.
    /// </summary>
    private static void WriteCollarMeasurementToDevice(Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock processingBlock, XmlWriter writer)
    {
        writer.WriteStartElement(EmbeddedStrings.GetString(199600));

        writer.WriteAttributeString(EmbeddedStrings.GetString(199586), processingBlock.Protection.DataEntity.Name);
        writer.WriteAttributeString(EmbeddedStrings.GetString(199582), processingBlock.Protection.DataEntity.MeasurementOutputNumber);

        writer.WriteAttributeString(EmbeddedStrings.GetString(199558), processingBlock.Protection.DcDomainParameters1.GetGapInEngineeringUnit().ConvertToReference().Value);
        writer.WriteAttributeString(EmbeddedStrings.GetString(199541), processingBlock.Protection.DcDomainParameters2.GetGapInEngineeringUnit().ConvertToReference().Value);
        writer.WriteAttributeString(EmbeddedStrings.GetString(199525), processingBlock.Protection.RangeInverted);

        // WriteOutput adds child content, so it must come after every attribute of this element.
        WriteOutput(processingBlock.Protection.DataEntity.AmplitudeScalarComponent, processingBlock.Protection.DataEntity.AmplitudeFixedLimitsAlarm, writer, false);

        writer.WriteEndElement();
    }

    /// <summary>
    /// The shaft-end and collar variants differ only in the element name they open; the shared
    /// protection-section overload fills that element, and it is closed here.
    /// </summary>
    private static void WriteForDevice(Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlock dualShaftAxialPositionShaftEndProcessingBlock, XmlWriter writer)
    {
        writer.WriteStartElement(EmbeddedStrings.GetString(199515));
        WriteForDevice(dualShaftAxialPositionShaftEndProcessingBlock.Protection, writer);

        writer.WriteEndElement();
    }

    private static void WriteForDevice(Mpc4g2SilDualShaftAxialPositionCollarProcessingBlock dualShaftAxialPositionCollarProcessingBlock, XmlWriter writer)
    {
        writer.WriteStartElement(EmbeddedStrings.GetString(199482));

        WriteForDevice(dualShaftAxialPositionCollarProcessingBlock.Protection, writer);

        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes into the element its caller has just opened: channel and input ids as attributes
    /// first, then the gap comment, then a child element with the combined measurement. It must be
    /// called right after WriteStartElement, before any content, or XmlWriter throws
    /// InvalidOperationException on the attribute writes.
    /// </summary>
    private static void WriteForDevice(Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase protectionSection, XmlWriter writer)
    {
        writer.WriteAttributeString(EmbeddedStrings.GetString(199455), Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(protectionSection.ProcessingBlock));
        writer.WriteAttributeString(EmbeddedStrings.GetString(199439), Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(protectionSection.XProcessingBlock.InputChannel));
        writer.WriteAttributeString(EmbeddedStrings.GetString(198911), Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(protectionSection.YProcessingBlock.InputChannel));

        var combination = protectionSection.DataEntity;
        // X and Y gaps are computed once and reused for both the comment and the child element's
        // attributes, so the two always match.
        var totalGapDc1 = protectionSection.XDcDomainParameters.GetGapInEngineeringUnit().ConvertToReference();
        var totalGapDc2 = protectionSection.YDcDomainParameters.GetGapInEngineeringUnit().ConvertToReference();

        WriteValuesInComment(new[] { GetValueText(EmbeddedStrings.GetString(198895), totalGapDc1), GetValueText(EmbeddedStrings.GetString(198883), totalGapDc2) }, writer, EmbeddedStrings.GetString(198871));

        writer.WriteStartElement(EmbeddedStrings.GetString(198866));

        writer.WriteAttributeString(EmbeddedStrings.GetString(198828), combination.Name);
        writer.WriteAttributeString(EmbeddedStrings.GetString(198824), combination.MeasurementOutputNumber);
        writer.WriteAttributeString(EmbeddedStrings.GetString(198895), totalGapDc1.Value);
        writer.WriteAttributeString(EmbeddedStrings.GetString(198883), totalGapDc2.Value);
        writer.WriteAttributeString(EmbeddedStrings.GetString(198800), protectionSection.VotingLogic.GetLocalizedString());
        writer.WriteAttributeString(EmbeddedStrings.GetString(198788), protectionSection.SignalInverted);

        WriteOutput(combination.AmplitudeScalarComponent, combination.AmplitudeFixedLimitsAlarm, writer, false);

        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a measurement derived by a mathematical function of two scalar components; an
    /// inactive data entity produces no output at all. Inside the element, the output and its alarm
    /// come first, then identifiers of the first and second input components in that order.
    /// </summary>
    private static void WriteDmfMeasurement(IMpc4g2StaticDataEntity dataEntity, Mpc4g2ScalarComponent input1, Mpc4g2ScalarComponent input2,
                                            MathematicalFunction function, XmlWriter writer)
    {
        if (dataEntity.IsActive) {
            writer.WriteStartElement(EmbeddedStrings.GetString(198779));

            writer.WriteAttributeString(EmbeddedStrings.GetString(198762), dataEntity.MeasurementOutputNumber);
            writer.WriteAttributeString(EmbeddedStrings.GetString(198738), ToDeviceValue(function));

            WriteOutput(dataEntity.AmplitudeScalarComponent, dataEntity.AmplitudeFixedLimitsAlarm, writer, false);
            WriteOutputIdentifier(EmbeddedStrings.GetString(198720), input1, writer);
            WriteOutputIdentifier(EmbeddedStrings.GetString(198705), input2, writer);

            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes a dual shaft absolute block. The integration count is taken from Y's physical
    /// quantity relative to X's, and the orientation flag is true only when both input channels
    /// report equal sensor orientations through Equals.
    /// </summary>
    private static void WriteForDevice(Mpc4g2SilDualShaftAbsoluteProcessingBlock dualShaftAbsolute, XmlWriter writer)
    {
        writer.WriteStartElement(EmbeddedStrings.GetString(198690));
        writer.WriteAttributeString(EmbeddedStrings.GetString(198665), dualShaftAbsolute.Protection.YProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());
        var physicalQuantity = dualShaftAbsolute.Protection.XProcessingBlock.InputChannel.SensorChain.PhysicalQuantity;
        var integrationCount = dualShaftAbsolute.Protection.YProcessingBlock.InputChannel.SensorChain.PhysicalQuantity.GetIntegrationCount(physicalQuantity);
        writer.WriteAttributeString(EmbeddedStrings.GetString(199124), Mpc4g2DeviceReference.ConvertIntegrationToDeviceValue(integrationCount));
        var isSameOrientation = dualShaftAbsolute.Protection.XProcessingBlock.InputChannel.SensorOrientation.Equals(dualShaftAbsolute.Protection.YProcessingBlock.InputChannel.SensorOrientation);
        writer.WriteAttributeString(EmbeddedStrings.GetString(199088), isSameOrientation);
        writer.WriteAttributeString(EmbeddedStrings.GetString(199081), dualShaftAbsolute.Protection.XProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());
        writer.WriteAttributeString(EmbeddedStrings.GetString(199034), Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(dualShaftAbsolute));

        // Single() throws unless the protection holds exactly one static data entity, and the cast
        // throws InvalidCastException if that entity is not an Mpc4g2StaticDomainDataEntity.
        WriteTimeDomainEntityForDevice((Mpc4g2StaticDomainDataEntity)dualShaftAbsolute.Protection.StaticDataEntities.Single(), writer);

        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes every gate of the given logical functions, then closes the element the caller opened
    /// before this call. Gates are collected first and written in two passes, so every first-level
    /// gate precedes every second-level gate. For example, with functions A and B each having one
    /// first-level and one second-level gate, the output order is A1, B1, A2, B2.
    /// </summary>
    private static void WriteLogicalFunctions(XmlWriter writer, List<Mpc4g2LogicalFunction> activeFunctions)
    {
        var firstLevelGates = new List<(int id, string function, int votingNumber, List<(Mpc4g2BooleanEntity booleanEntity, bool inverted)> booleanEntities, XmlWriter writer)>();
        var secondLevelGates = new List<(int id, string function, int votingNumber, List<int> firstLevelLogicFunctionIds, XmlWriter writer)>();
        foreach (var logicalFunction in activeFunctions) {
            // The mapping is rebuilt for each logical function, so a second-level gate can only
            // refer to first-level gates of its own function. A gate missing from it makes the
            // indexer throw KeyNotFoundException, and the same first-level gate listed twice makes
            // Add throw ArgumentException.
            var gateMapping = new Dictionary<LogicalFunctionGate, int>();

            foreach (var firstLevelGate in logicalFunction.FirstLevelLogicalFunction) {
                var booleanEntities = new List<(Mpc4g2BooleanEntity, bool)>();
                foreach (var input in firstLevelGate.InputGates) {
                    // The cast throws if an input's boolean entity is not an Mpc4g2BooleanEntity;
                    // the inversion flag is kept per input.
                    booleanEntities.Add(((Mpc4g2BooleanEntity)input.BooleanEntity, input.Inverted));
                }
                
                var functionId = Mpc4g2SerializationHelper.GetFirstLevelLogicalFunctionId(logicalFunction.Device, firstLevelGate);
                // Gates that are not a LogicalFunctionVoteGate store 0, which
                // WriteLevelLogicalFunction treats as no voting attribute.
                firstLevelGates.Add((functionId, ToDeviceName(firstLevelGate), (firstLevelGate as LogicalFunctionVoteGate)?.VotingNumber ?? 0, booleanEntities, writer));
                gateMapping.Add(firstLevelGate, functionId);
            }

            foreach (var secondLevelGate in logicalFunction.SecondLevelLogicalFunction) {
                var firstLevelLogicFunctionIds = new List<int>();
                foreach (var firstLevelGate in secondLevelGate.Inputs) {
                    // Second-level inputs are translated to the device ids assigned to the
                    // first-level gates of this function above.
                    firstLevelLogicFunctionIds.Add(gateMapping[firstLevelGate]);
                }

                var functionId = Mpc4g2SerializationHelper.GetSecondLevelLogicalFunctionId(logicalFunction.Device, secondLevelGate);
                secondLevelGates.Add((functionId, ToDeviceName(secondLevelGate), (secondLevelGate as LogicalFunctionVoteGate)?.VotingNumber ?? 0, firstLevelLogicFunctionIds, writer));
            }
        }

        foreach (var gate in firstLevelGates) {
            WriteFirstLevelLogicalFunction(gate.id, gate.function, gate.votingNumber, gate.booleanEntities, gate.writer);
        }

        foreach (var gate in secondLevelGates) {
            WriteSecondLevelLogicalFunction(gate.id, gate.function, gate.votingNumber, gate.firstLevelLogicFunctionIds, gate.writer);
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Opens the first-level element through WriteLevelLogicalFunction, adds one child per active
    /// boolean entity while skipping inactive ones, and closes the element. Cases are tested top to
    /// bottom, so the first type pattern that matches decides the writer; an active entity of a
    /// type not listed throws NotSupportedException.
    /// </summary>
    private static void WriteFirstLevelLogicalFunction(int id, string function, int votingNumber,
                                                       IEnumerable<(Mpc4g2BooleanEntity booleanEntity, bool inverted)> booleanEntities, XmlWriter writer)
    {
        WriteLevelLogicalFunction(id.ToString(), function, votingNumber, EmbeddedStrings.GetString(199018), writer);

        foreach (var (node, inverted) in booleanEntities.Where(p => p.booleanEntity.IsActive)) {
            switch (node) {
                case Mpc4g2MeasurementInputBooleanEntity inputEntity:
                    WriteMeasurementInputForDevice(inputEntity, inverted, writer);

                continue;

                case Mpc4g2SensorNokCheckBooleanEntity inputEntity:
                    WriteSensorNokForDevice(inputEntity, inverted, writer);

                continue;

                case Mpc4g2DualSensorNokCheckBooleanEntity inputEntity:
                    WriteSensorNokForDevice(inputEntity, inverted, writer);

                continue;

                case Mpc4g2DsiBooleanEntity _:
                    WriteTripMultiplyInputForDevice(inverted, writer);

                continue;

                case Mpc4g2NotRunningBooleanEntity _:
                    WriteMpc4NotRunningInputForDevice(inverted, writer);

                continue;

                case Mpc4g2CommonBooleanEntity inputEntity:
                    WriteCommonBooleanEntityInputForDevice(inputEntity, inverted, writer);

                continue;

                case Mpc4g2CardLockedBooleanEntity _:
                    WriteCardLockedInputForDevice(inverted, writer);

                continue;

                case Mpc4g2InputChannelBypassBooleanEntity inputEntity:
                    WriteInputChannelBypassForDevice(inputEntity, inverted, writer);

                continue;
                default:
                    throw new NotSupportedException();
            }
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Each referenced first-level id becomes an input element with inversion false, in the order
    /// of the second-level gate's Inputs.
    /// </summary>
    private static void WriteSecondLevelLogicalFunction(int id, string function, int votingNumber, List<int> firstLevelLogicFunctionIds, XmlWriter writer)
    {
        WriteLevelLogicalFunction(id.ToString(), function, votingNumber, EmbeddedStrings.GetString(198988), writer);

        foreach (var firstLevelLogicFunctionId in firstLevelLogicFunctionIds) {
            WriteLogicalFunctionInputForDevice(firstLevelLogicFunctionId, false, writer);
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Opens the element and writes id, function name and, for a positive voting number, the voting
    /// attribute. It does not close the element, so callers add their children and call
    /// WriteEndElement themselves.
    /// </summary>
    private static void WriteLevelLogicalFunction(string id, string function, int votingNumber, string elementName, XmlWriter writer)
    {
        writer.WriteStartElement(elementName);
        writer.WriteAttributeString(EmbeddedStrings.GetString(198967), id);
        writer.WriteAttributeString(EmbeddedStrings.GetString(198962), function);
        // A voting number of 0, as stored for non-vote gates, or below writes no voting attribute.
        if (votingNumber > 0) {
            writer.WriteAttributeString(EmbeddedStrings.GetString(198955), Math.Max(votingNumber, 1));
        }
    }

    /// <summary>
    /// Writes a reference to a first-level logical function by its id, with the inversion flag
    /// written before the id.
    /// </summary>
    private static void WriteLogicalFunctionInputForDevice(int inputId, bool inverted, XmlWriter writer)
    {
        writer.WriteStartElement(EmbeddedStrings.GetString(198936));

        writer.WriteAttributeString(EmbeddedStrings.GetString(198917), inverted);
        writer.WriteAttributeString(EmbeddedStrings.GetString(200446), inputId);

        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a measurement input that points at a scalar component. An alarm entity adds its limit
    /// as a device value; a bad-data-quality flag writes a fixed value under the same attribute
    /// name; any other subtype writes no such attribute.
    /// </summary>
    private static void WriteMeasurementInputForDevice(Mpc4g2MeasurementInputBooleanEntity inputEntity, bool inverted, XmlWriter writer)
    {
        writer.WriteStartElement(EmbeddedStrings.GetString(200433));

        writer.WriteAttributeString(EmbeddedStrings.GetString(200418), inverted);
        switch (inputEntity) {
	        case Mpc4g2AlarmBooleanEntity booleanEntity:
	            writer.WriteAttributeString(EmbeddedStrings.GetString(200411), ToDeviceValue(booleanEntity.Limit));
	            break;

	        case Mpc4g2BadDataQualityFlagBooleanEntity _:
		        writer.WriteAttributeString(EmbeddedStrings.GetString(200411), EmbeddedStrings.GetString(200407));
		        break;
        }

        WriteOutputIdentifier(EmbeddedStrings.GetString(200390), inputEntity.ScalarComponent, writer);

        writer.WriteEndElement();
    }

    /// <summary>
    /// Identifies the sensor through the nearest Mpc4g2SingleChannel ancestor in the hardware view.
    /// For a speed processing block the id comes from the speed data entity of the first gear
    /// ratio, so at least one gear ratio must exist; any other block uses its own processing
    /// channel id.
    /// </summary>
    private static void WriteSensorNokForDevice(Mpc4g2SensorNokCheckBooleanEntity inputEntity, bool inverted, XmlWriter writer)
    {
        writer.WriteStartElement(EmbeddedStrings.GetString(200370));
        var processingChannel = inputEntity.FindClosestParentOfType<Mpc4g2SingleChannel>(ConfigurationView.Hardware).ProcessingBlock;
        writer.WriteAttributeString(EmbeddedStrings.GetString(200353), processingChannel is Mpc4g2SpeedProcessingBlock speedProcessingBlock
                                        ? Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedProcessingBlock.SpeedProtection.GearRatios[0].SpeedDataEntity)
                                        : Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingChannel));
        writer.WriteAttributeString(EmbeddedStrings.GetString(200292), inverted);
        writer.WriteEndElement();
    }

    /// <summary>
    /// The dual variant reads the processing block straight from the entity instead of searching
    /// its parents.
    /// </summary>
    private static void WriteSensorNokForDevice(Mpc4g2DualSensorNokCheckBooleanEntity inputEntity, bool inverted, XmlWriter writer)
    {
        writer.WriteStartElement(EmbeddedStrings.GetString(200639));
        writer.WriteAttributeString(EmbeddedStrings.GetString(200516), Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(inputEntity.ProcessingBlock));
        writer.WriteAttributeString(EmbeddedStrings.GetString(200496), inverted);
        writer.WriteEndElement();
    }

    private static void WriteTripMultiplyInputForDevice(bool inverted, XmlWriter writer)
    {
        WriteInvertableInput(EmbeddedStrings.GetString(200489), inverted, writer);
    }

    /// <summary>
    /// Shared writer for inputs that carry nothing but an inversion flag: an element with that
    /// single attribute and no children.
    /// </summary>
    private static void WriteInvertableInput(string elementName, bool inverted, XmlWriter writer)
    {
        writer.WriteStartElement(elementName);

        writer.WriteAttributeString(EmbeddedStrings.GetString(200466), inverted);

        writer.WriteEndElement();
    }

    private static void WriteMpc4NotRunningInputForDevice(bool inverted, XmlWriter writer)
    {
        WriteInvertableInput(EmbeddedStrings.GetString(200459), inverted, writer);
    }

    /// <summary>
    /// Maps the common entity type to an invertable input element; only Alert, Danger and SensorNok
    /// produce output, and any other value of the type writes nothing.
    /// </summary>
    private static void WriteCommonBooleanEntityInputForDevice(Mpc4g2CommonBooleanEntity commonBooleanEntity, bool inverted, XmlWriter writer)
    {
        switch (commonBooleanEntity.CommonBooleanEntityType) {
            case Mpc4g2CommonBooleanEntityType.Alert:
                WriteInvertableInput(EmbeddedStrings.GetString(199868), inverted, writer);

                break;

            case Mpc4g2CommonBooleanEntityType.Danger:
                WriteInvertableInput(EmbeddedStrings.GetString(199842), inverted, writer);

                break;

            case Mpc4g2CommonBooleanEntityType.SensorNok:
                WriteInvertableInput(EmbeddedStrings.GetString(199720), inverted, writer);

                break;
        }
    }

    private static void WriteCardLockedInputForDevice(bool inverted, XmlWriter writer)
    {
        WriteInvertableInput(EmbeddedStrings.GetString(199701), inverted, writer);
    }

    /// <summary>
    /// Writes a bypass input naming the input channel by its device id, followed by the inversion
    /// flag.
    /// </summary>
    private static void WriteInputChannelBypassForDevice(Mpc4g2InputChannelBypassBooleanEntity inputEntity, bool inverted, XmlWriter writer)
    {
        writer.WriteStartElement(EmbeddedStrings.GetString(199685));

        writer.WriteAttributeString(EmbeddedStrings.GetString(200176), Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(inputEntity.InputChannel));
        writer.WriteAttributeString(EmbeddedStrings.GetString(200167), inverted);

        writer.WriteEndElement();
    }
}

/*
 * Serializes protection settings into device XML through one XmlWriter: two-level logical
 * functions with their typed boolean inputs, local and remote RLC16 relays, and analog outputs.
 * Every element and attribute name comes from an EmbeddedStrings lookup. Writers nest by
 * convention: WriteLevelLogicalFunction opens an element that the first- or second-level caller
 * closes after writing its inputs, and the relay writer opens a relay element and an optional
 * input element and closes both. Boolean inputs are dispatched by runtime type to small element
 * writers, and unsupported types or enum values throw NotSupportedException. The methods are
 * static and share only the writer's position and the identifier-to-command-id lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Configuration.Relay;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Relays;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
    public partial class Mpc4g2StandardDeviceProtectionConfiguration : Mpc4g2StandardDeviceConfigurationBase
    {

        /// <summary>
        /// Opens the first-level function element, writes one child per active input entity with
        /// that entity's inversion flag, then closes the element. Cases are tested in order, so an
        /// entity matching several patterns is written by the first one that matches.
        /// </summary>
        private static void WriteFirstLevelLogicalFunction(int id, string function, int votingNumber, IEnumerable<(Mpc4g2BooleanEntity booleanEntity, bool entityNeedsToBeInvertedAsLogicFunctionInputOn2ndLevel)> booleanEntities, XmlWriter writer)
        {
            WriteLevelLogicalFunction(id.ToString(), function, votingNumber, EmbeddedStrings.GetString(204182), writer);
            // Inactive entities are skipped entirely and leave no child element, so an
            // all-inactive list gives an element with attributes only.
            foreach (var (inputEntity, inverted) in booleanEntities.Where(p => p.booleanEntity.IsActive))
            {
                switch (inputEntity)
                {
                    case Mpc4g2MeasurementInputBooleanEntity inputMseEntity:
                        WriteMeasurementInputForDevice(inputMseEntity, inverted, writer);
                        break;
                    case Mpc4g2SensorNokCheckBooleanEntity inputSensorNokEntity:
                        WriteSensorNokForDevice(inputSensorNokEntity, inverted, writer);
                        break;
                    case Mpc4g2DualSensorNokCheckBooleanEntity inputDualSensorNokEntity:
                        WriteSensorNokForDevice(inputDualSensorNokEntity, inverted, writer);
                        break;
                    case Mpc4g2DsiBooleanEntity: // trip multiply is the only DSI that can be configured as input.
                        WriteTripMultiplyInputForDevice(inverted, writer);
                        break;
                    case Mpc4g2NotRunningBooleanEntity:
                        WriteMpc4NotRunningInputForDevice(inverted, writer);
                        break;
                    case Mpc4g2CommonBooleanEntity commonBooleanEntity:
                        WriteCommonBooleanEntityInputForDevice(commonBooleanEntity, inverted, writer);
                        break;
                    case Mpc4g2CardLockedBooleanEntity:
                        WriteCardLockedInputForDevice(inverted, writer);
                        break;
                    case Mpc4g2InputChannelBypassBooleanEntity inputInputChannelBypassEntity:
                        WriteInputChannelBypassForDevice(inputInputChannelBypassEntity, inverted, writer);
                        break;
                    default:
                        // Throwing here leaves the function element open in the writer, so the
                        // partial output is not usable.
                        throw new NotSupportedException();
                }
            }

            // Closes the element that WriteLevelLogicalFunction opened and left open for the
            // inputs written above.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Second-level functions take no entities as input, only references by id to first-level
        /// functions, written in the order of the list.
        /// </summary>
        private static void WriteSecondLevelLogicalFunction(int id, string function, int votingNumber, List<int> firstLevelLogicFunctionIds, XmlWriter writer)
        {
            WriteLevelLogicalFunction(id.ToString(), function, votingNumber, EmbeddedStrings.GetString(204152), writer);
            foreach (var firstLevelLogicFunctionId in firstLevelLogicFunctionIds)
            {
                // Inversion is always false here because the references point at whole first-level
                // functions.
                WriteLogicalFunctionInputForDevice(firstLevelLogicFunctionId, false, writer);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the start tag plus id and function attributes but never closes the element; each
        /// caller must write its children and then call WriteEndElement. The voting attribute
        /// appears only for votingNumber &gt; 0, e.g. 0 gives no attribute and 2 gives the value 2.
        /// </summary>
        private static void
            WriteLevelLogicalFunction(string id, string function, int votingNumber, string elementName,
                XmlWriter writer)
        {
            writer.WriteStartElement(elementName);
            writer.WriteAttributeString(EmbeddedStrings.GetString(204131), id);
            writer.WriteAttributeString(EmbeddedStrings.GetString(204126), function);
            if (votingNumber > 0)
            {
                writer.WriteAttributeString(EmbeddedStrings.GetString(204119), Math.Max(votingNumber, 1));
            }
        }

        /// <summary>
        /// Writes a self-closed reference element carrying the inversion flag and the referenced
        /// id.
        /// </summary>
        private static void WriteLogicalFunctionInputForDevice(int inputId, bool inverted, XmlWriter writer)
        {
            writer.WriteStartElement(EmbeddedStrings.GetString(204100));
            writer.WriteAttributeString(EmbeddedStrings.GetString(204081), inverted);
            writer.WriteAttributeString(EmbeddedStrings.GetString(204074), inputId);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a measurement input element with its inversion flag, an optional limit attribute,
        /// and a child naming the entity's scalar component through WriteOutputIdentifier.
        /// </summary>
        private static void WriteMeasurementInputForDevice(Mpc4g2MeasurementInputBooleanEntity inputEntity,
            bool inverted, XmlWriter writer)
        {
            writer.WriteStartElement(EmbeddedStrings.GetString(204061));
            writer.WriteAttributeString(EmbeddedStrings.GetString(204046), inverted);

            // Alarm entities map their limit through ToDeviceValue, and bad-data-quality entities
            // write a fixed value under the same attribute name. Other measurement subtypes match
            // no case and get no limit attribute.
            switch (inputEntity)
            {
                case Mpc4g2AlarmBooleanEntity alarmMseInput:
                    writer.WriteAttributeString(EmbeddedStrings.GetString(204039),
                        ToDeviceValue(alarmMseInput.Limit));
                    break;
                case Mpc4g2BadDataQualityFlagBooleanEntity:
                    writer.WriteAttributeString(EmbeddedStrings.GetString(204039), EmbeddedStrings.GetString(204035));
                    break;
            }

            WriteOutputIdentifier(EmbeddedStrings.GetString(205554), inputEntity.ScalarComponent, writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Single-sensor check: the referenced channel id is taken from the processing block of the
        /// nearest enclosing single channel, not from the entity itself.
        /// </summary>
        private static void WriteSensorNokForDevice(Mpc4g2SensorNokCheckBooleanEntity inputEntity, bool inverted,
            XmlWriter writer)
        {
            writer.WriteStartElement(EmbeddedStrings.GetString(205534));

            // The null-forgiving operator means an entity without a single-channel ancestor in the
            // hardware view fails here with a NullReferenceException.
            var processingBlock = inputEntity.FindClosestParentOfType<Mpc4g2SingleChannel>(global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView.Hardware)!.ProcessingBlock;

            string deviceValue;
            // For speed blocks the device reference is the speed data entity of the first gear
            // ratio instead of the block, so an empty gear ratio collection makes the indexer
            // throw.
            if (processingBlock is Mpc4g2SpeedProcessingBlock speedProcessingBlock)
            {
                deviceValue = Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedProcessingBlock.SpeedProtection.GearRatios[0].SpeedDataEntity);
            }
            else
            {
                deviceValue = Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock);
            }

            writer.WriteAttributeString(EmbeddedStrings.GetString(205517), deviceValue);
            writer.WriteAttributeString(EmbeddedStrings.GetString(205497), inverted);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Dual-sensor overload: uses the entity's own ProcessingBlock directly and writes
        /// different element and attribute names from the single-sensor version.
        /// </summary>
        private static void WriteSensorNokForDevice(Mpc4g2DualSensorNokCheckBooleanEntity inputEntity, bool inverted,
            XmlWriter writer)
        {
            writer.WriteStartElement(EmbeddedStrings.GetString(205490));
            writer.WriteAttributeString(EmbeddedStrings.GetString(205473),
                Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(inputEntity.ProcessingBlock));
            writer.WriteAttributeString(EmbeddedStrings.GetString(205453), inverted);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Trip multiply carries no further data, so it is an invertible input with a fixed element
        /// name.
        /// </summary>
        private static void WriteTripMultiplyInputForDevice(bool inverted, XmlWriter writer)
        {
            WriteInvertableInput(EmbeddedStrings.GetString(205446), inverted, writer);
        }

        /// <summary>
        /// Shared writer for inputs described only by an element name and the inversion attribute.
        /// </summary>
        private static void WriteInvertableInput(string elementName, bool inverted, XmlWriter writer)
        {
            writer.WriteStartElement(elementName);
            writer.WriteAttributeString(EmbeddedStrings.GetString(205424), inverted);
            writer.WriteEndElement();
        }
        private static void WriteMpc4NotRunningInputForDevice(bool inverted, XmlWriter writer)
        {
            WriteInvertableInput(EmbeddedStrings.GetString(205417), inverted, writer);
        }

        private static void
            WriteCommonBooleanEntityInputForDevice(Mpc4g2CommonBooleanEntity commonBooleanEntity, bool inverted,
                XmlWriter writer)
        {
            // Only Alert, Danger and SensorNok write an element. Any other value falls through the
            // switch, writes nothing and does not throw, so the caller's parent element may end up
            // without an input child.
            switch (commonBooleanEntity.CommonBooleanEntityType)
            {
                case Mpc4g2CommonBooleanEntityType.Alert:
                    WriteInvertableInput(EmbeddedStrings.GetString(205397), inverted, writer);
                    break;
                case Mpc4g2CommonBooleanEntityType.Danger:
                    WriteInvertableInput(EmbeddedStrings.GetString(205382), inverted, writer);
                    break;
                case Mpc4g2CommonBooleanEntityType.SensorNok:
                    WriteInvertableInput(EmbeddedStrings.GetString(205360), inverted, writer);
                    break;
            }
        }

        private static void WriteCardLockedInputForDevice(bool inverted, XmlWriter writer)
        {
            WriteInvertableInput(EmbeddedStrings.GetString(205341), inverted, writer);
        }

        /// <summary>
        /// Writes the bypass input referencing the input channel's device id, then the inversion
        /// flag.
        /// </summary>
        private static void WriteInputChannelBypassForDevice(
            Mpc4g2InputChannelBypassBooleanEntity inputEntity,
            bool inverted,
            XmlWriter writer)
        {
            writer.WriteStartElement(EmbeddedStrings.GetString(205325));
            writer.WriteAttributeString(EmbeddedStrings.GetString(205816), Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(inputEntity.InputChannel));
            writer.WriteAttributeString(EmbeddedStrings.GetString(205807), inverted);
            writer.WriteEndElement();
        }
        /// <summary>
        /// Maps the alarm limit to its device string. Any value not listed, including values added
        /// to the enum later, throws.
        /// </summary>
        private static string ToDeviceValue(
            Common.Configuration.Alarms.AlarmBooleanEntityLimit limit)
        {
            switch (limit)
            {
                case Common.Configuration.Alarms.AlarmBooleanEntityLimit.Higher:
                    return EmbeddedStrings.GetString(205792);
                case Common.Configuration.Alarms.AlarmBooleanEntityLimit.HigherOrEqual:
                    return EmbeddedStrings.GetString(205780);
                case Common.Configuration.Alarms.AlarmBooleanEntityLimit.HigherOrLower:
                    return EmbeddedStrings.GetString(205775);
                case Common.Configuration.Alarms.AlarmBooleanEntityLimit.Lower:
                    return EmbeddedStrings.GetString(205766);
                case Common.Configuration.Alarms.AlarmBooleanEntityLimit.LowerOrEqual:
                    return EmbeddedStrings.GetString(205752);
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Returns the device gate name. AND and OR each have a second name for their inverted
        /// form, while NOT and vote gates have one name each. Any other gate type throws.
        /// </summary>
        private static string ToDeviceName(Common.Configuration.LogicalFunctions.Gates.LogicalFunctionGate logicalFunctionGate)
        {
            switch (logicalFunctionGate)
            {
                case Common.Configuration.LogicalFunctions.Gates.LogicalFunctionAndGate andGate:
                    return andGate.Inverted ? EmbeddedStrings.GetString(205743) : EmbeddedStrings.GetString(205747);
                case Common.Configuration.LogicalFunctions.Gates.LogicalFunctionOrGate orGate:
                    return orGate.Inverted ? EmbeddedStrings.GetString(205735) : EmbeddedStrings.GetString(205732);
                case Common.Configuration.LogicalFunctions.Gates.LogicalFunctionNotGate:
                    return EmbeddedStrings.GetString(205731);
                case Common.Configuration.LogicalFunctions.Gates.LogicalFunctionVoteGate:
                    return EmbeddedStrings.GetString(205727);
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Local relays use their own RelayId as the command id, the Ioc4 location and no bus-line
        /// inversion, so RelayCommandIdToDeviceValue accepts only ids 1 to 4 here.
        /// </summary>
        private static void WriteForDevice(Mpc4g2StandardRelay relay, XmlWriter writer)
        {
            WriteForDevice(relay, relay.RelayId, relay.Input, Vm600RelayLocation.Ioc4, false, writer);
        }

        /// <summary>
        /// Remote RLC16 relay: finds the logical-function entity of this device that drives the
        /// relay, either directly or through the RLC16 logical function's input gates. It writes
        /// nothing at all if that entity, the bus connection or the command id cannot be found.
        /// </summary>
        private static void WriteForDevice(Mpc4g2StandardDevice device, Rlc16.Configuration.Relays.Rlc16Relay remoteRelay,
            XmlWriter writer)
        {
            if (remoteRelay.Input is not Mpc4g2LogicalFunctionBooleanEntity logicalFunctionBooleanEntity)
            {
                // Inside the negated pattern branch the variable is not definitely assigned, so it
                // must be set before the fallback lookup below.
                logicalFunctionBooleanEntity = null;
                if (remoteRelay.Input is Rlc16.Rlc16Standard.Configuration.BooleanEntities.Rlc16LogicalFunctionBooleanEntity rlcLogicalFunctionBooleanEntity)
                {
                    // Takes the first input gate whose entity belongs to this device. The
                    // null-conditional returns null when no gate matches, and the as-cast returns
                    // null when the entity is not a logical-function entity.
                    logicalFunctionBooleanEntity = rlcLogicalFunctionBooleanEntity.LogicalFunction.InputGates
                        .FirstOrDefault(g => device.Equals(g.BooleanEntity.Device))?.BooleanEntity as Mpc4g2LogicalFunctionBooleanEntity;

                }
            }

            // Looks for the connection between the relay and the logical function in the rack's
            // system bus usage; a missing connection skips the relay silently.
            if (logicalFunctionBooleanEntity != null && global::ch.AlraBex.Lantaria.Vm600.Bus.Vm600BusAgent.TryFindRlcRelayConnection(device.Rack.SystemBusUsage, remoteRelay, logicalFunctionBooleanEntity.LogicalFunction, out var connectionUsage))
            {
                // there is only 1 line that can be used for connecting RLC16 relay to MPC4 protection
                var lineConnectionDescriptor = connectionUsage.GetUsedLines().Single();

                // Both the device's side of the connection and a command id for its input/output
                // identifier must exist, or nothing is written. Before this, Single throws if the
                // connection uses zero lines or more than one.
                if (connectionUsage.TryGetConnectionForDevice(logicalFunctionBooleanEntity.LogicalFunction.Device, out var relayConnection)
                    && _inputOutputIdentifiersToCommandId.TryGetValue(relayConnection.DeviceInputOutputIdentifier.InputOutputIdentifier, out var relayCommandId))
                {
                    // The relay location follows the bus type of the single used line, and that
                    // location sets the allowed command id range.
                    var relayLocation = BusTypeToRelayLocation(lineConnectionDescriptor.BusDescriptor.BusType);
                    WriteForDevice(remoteRelay, relayCommandId, logicalFunctionBooleanEntity, relayLocation, false, writer);
                }
            }
        }

        /// <summary>
        /// Writes one relay element with its mode, latching, location and command attributes, plus
        /// an input child only when an input entity is given. The relay element is always closed,
        /// and the input element only when it was opened.
        /// </summary>
        private static void WriteForDevice(Vm600Relay relay, int relayCommandId,
            Mpc4g2BooleanEntity? inputBooleanEntity,
            Vm600RelayLocation relayLocation,
            bool invertSignalSentOnBusLine,
            XmlWriter writer)
        {
            writer.WriteStartElement(EmbeddedStrings.GetString(205718));
            // Written as a boolean: true only for NormallyEnergized, false for any other normal
            // mode.
            writer.WriteAttributeString(EmbeddedStrings.GetString(205708),
                relay.RelayNormalMode == Common.Configuration.Relays.RelayNormalMode.NormallyEnergized);
            writer.WriteAttributeString(EmbeddedStrings.GetString(205694), relay.Latched);
            writer.WriteAttributeString(EmbeddedStrings.GetString(205686), ToDeviceValue(relayLocation));
            writer.WriteAttributeString(EmbeddedStrings.GetString(205679), RelayCommandIdToDeviceValue(relayCommandId, relayLocation));

            // Input inversion comes only from a standard relay's IsInputInverted, so other relay
            // types use false. Logical-function inputs ignore this and use
            // invertSignalSentOnBusLine instead.
            var inverted = relay is Mpc4g2StandardRelay standardRelay && standardRelay.IsInputInverted;
            if (inputBooleanEntity != null)
            {
                writer.WriteStartElement(EmbeddedStrings.GetString(205674));

                switch (inputBooleanEntity)
                {
                    case Mpc4g2LogicalFunctionBooleanEntity logicalFunctionBooleanEntity:
                        WriteLogicalFunctionIdentifierForDevice(logicalFunctionBooleanEntity, invertSignalSentOnBusLine, writer);
                        break;
                    case Mpc4g2MeasurementInputBooleanEntity inputMseEntity:
                        WriteMeasurementInputForDevice(inputMseEntity, inverted, writer);
                        break;
                    case Mpc4g2SensorNokCheckBooleanEntity inputSensorNokEntity:
                        WriteSensorNokForDevice(inputSensorNokEntity, inverted, writer);
                        break;
                    case Mpc4g2DualSensorNokCheckBooleanEntity inputDualSensorNokEntity:
                        WriteSensorNokForDevice(inputDualSensorNokEntity, inverted, writer);
                        break;
                    case Mpc4g2NotRunningBooleanEntity:
                        WriteMpc4NotRunningInputForDevice(inverted, writer);
                        break;
                    case Mpc4g2CommonBooleanEntity commonBooleanEntity:
                        WriteCommonBooleanEntityInputForDevice(commonBooleanEntity, inverted, writer);
                        break;
                    case Mpc4g2CardLockedBooleanEntity:
                        WriteCardLockedInputForDevice(inverted, writer);
                        break;
                    case Mpc4g2InputChannelBypassBooleanEntity inputInputChannelBypassEntity:
                        WriteInputChannelBypassForDevice(inputInputChannelBypassEntity, inverted, writer);
                        break;
                    case Mpc4g2DsiBooleanEntity inputDsiEntity:
                        // Unlike the first-level function writer, this path checks the DSI index
                        // and throws for anything other than trip multiply.
                        if (inputDsiEntity.Dsi == Mpc4g2DeviceDsiIndex.TripMultiply)
                        {
                            // trip multiply is the only DSI that can be configured as input.
                            WriteTripMultiplyInputForDevice(inverted, writer);
                            break;
                        }
                        else
                        {
                            throw new NotSupportedException();
                        }
                    default:
                        throw new NotSupportedException();
                }

                // Closes the input element opened above before the relay element is closed.
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Checks the command id against the location's range and prefixes it with a fixed string.
        /// Ioc4 allows 1 to 4 and OcBus or RawBus allow 1 to 16, e.g. id 3 on Ioc4 gives prefix +
        /// "3", id 5 on Ioc4 throws, and id 16 on OcBus is accepted.
        /// </summary>
        private static string RelayCommandIdToDeviceValue(int relayCommandId,
            Vm600RelayLocation relayLocation)
        {
            int maxCommandId;
            switch (relayLocation)
            {
                case Vm600RelayLocation.Ioc4:
                    maxCommandId = 4;
                    break;
                case Vm600RelayLocation.OcBus:
                case Vm600RelayLocation.RawBus:
                    maxCommandId = 16;
                    break;
                // Unknown is rejected as unsupported, while a value outside the enum throws
                // ArgumentOutOfRangeException.
                case Vm600RelayLocation.Unknown:
                    throw new NotSupportedException();
                default:
                    throw new ArgumentOutOfRangeException(nameof(relayLocation), relayLocation, null);
            }

            if (relayCommandId >= 1 && relayCommandId <= maxCommandId)
            {
                return $"{EmbeddedStrings.GetString(205651)}{relayCommandId}";
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Maps the fault relay input type to a device string; NotDefined has no device value and
        /// throws.
        /// </summary>
        private static string FaultRelayInputTypeToDeviceValue(
            Mpc4g2FaultRelayInputType faultRelayInputType)
        {
            switch (faultRelayInputType)
            {
                case Mpc4g2FaultRelayInputType.NotDefined:
                    throw new NotSupportedException();
                case Mpc4g2FaultRelayInputType.CardOrPowerSupplyFailure:
                    return EmbeddedStrings.GetString(205636);
                case Mpc4g2FaultRelayInputType.CardOrSensorChainOrPowerSupplyFailure:
                    return EmbeddedStrings.GetString(205612);
                default:
                    throw new ArgumentOutOfRangeException(nameof(faultRelayInputType), faultRelayInputType, null);
            }
        }

        /// <summary>
        /// A logical function is referenced by its last gate. If that gate belongs to the
        /// first-level list, a first-level reference is written; otherwise a second-level one, each
        /// with an id computed from the device and gate.
        /// </summary>
        private static void WriteLogicalFunctionIdentifierForDevice(
            Mpc4g2LogicalFunctionBooleanEntity standardRelayInput,
            bool invertSignalSentOnBusLine,
            XmlWriter writer)
        {
            var logicalFunction = standardRelayInput.LogicalFunction;

            var lastLogicalFunctionGate = Mpc4g2SerializationHelper.GetLastLogicalFunctionGate(logicalFunction);

            if (logicalFunction.FirstLevelLogicalFunction.Contains(lastLogicalFunctionGate))
            {
                WriteFirstLevelLogicalFunctionIdentifierForDevice(Mpc4g2SerializationHelper.GetFirstLevelLogicalFunctionId(logicalFunction.Device, lastLogicalFunctionGate), invertSignalSentOnBusLine, writer);
            }
            else
            {
                WriteSecondLevelLogicalFunctionIdentifierForDevice(Mpc4g2SerializationHelper.GetSecondLevelLogicalFunctionId(logicalFunction.Device, lastLogicalFunctionGate), invertSignalSentOnBusLine, writer);
            }

        }

        /// <summary>
        /// Writes a self-closed first-level reference with inversion and id.
        /// </summary>
        private static void WriteFirstLevelLogicalFunctionIdentifierForDevice(
            int firstLevelLogicalFunctionId,
            bool inverted,
            XmlWriter writer)
        {
            writer.WriteStartElement(EmbeddedStrings.GetString(205049));
            writer.WriteAttributeString(EmbeddedStrings.GetString(205027), inverted);
            writer.WriteAttributeString(EmbeddedStrings.GetString(205012), firstLevelLogicalFunctionId);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Same shape as the first-level reference but with second-level element and attribute
        /// names.
        /// </summary>
        private static void WriteSecondLevelLogicalFunctionIdentifierForDevice(
            int secondLevelLogicalFunctionId,
            bool inverted,
            XmlWriter writer)
        {
            writer.WriteStartElement(EmbeddedStrings.GetString(205007));
            writer.WriteAttributeString(EmbeddedStrings.GetString(204978), inverted);
            writer.WriteAttributeString(EmbeddedStrings.GetString(204971), secondLevelLogicalFunctionId);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one analog output element whose attributes are sensitivity, offset, transmission
        /// mode, output id and bad-data flag, followed by the DC input as its identifier child.
        /// </summary>
        private static void WriteForDevice(Mpc4g2AnalogOutput analogOutput, XmlWriter writer)
        {
            // Get the sensitivity in V/Unit.
            var sensitivity =
                analogOutput.SensitivityElectricalValue.ConvertToReference().Value /
                new PhysicalValue(1f, analogOutput.SensitivityPhysicalUnit, true)
                    .ConvertToReference().Value;

            writer.WriteStartElement(EmbeddedStrings.GetString(204958));
            writer.WriteAttributeString(EmbeddedStrings.GetString(204943), sensitivity);
            writer.WriteAttributeString(EmbeddedStrings.GetString(204931),
                analogOutput.Offset.ConvertToReference().Value);
            // The enum member name is written as text, so renaming a member changes the device
            // output.
            writer.WriteAttributeString(EmbeddedStrings.GetString(204908), analogOutput.SignalTransmissionMode.ToString());
            writer.WriteAttributeString(EmbeddedStrings.GetString(204905), Mpc4g2DeviceReference.GetAnalogueOutputIdDeviceValue(analogOutput));
            writer.WriteAttributeString(EmbeddedStrings.GetString(204900), analogOutput.FlagBadData);
            WriteOutputIdentifier(EmbeddedStrings.GetString(204887), analogOutput.DcInput, writer);
            writer.WriteEndElement();
        }
    }
}

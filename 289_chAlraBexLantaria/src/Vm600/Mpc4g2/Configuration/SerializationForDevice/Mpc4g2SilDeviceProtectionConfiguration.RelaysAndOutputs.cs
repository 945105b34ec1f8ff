/*
 * Turns relays, relay inputs, analog outputs and alarmed scalar outputs into device XML elements,
 * throwing NotSupportedException for values that have no device mapping. Local SIL relays go
 * straight to the shared relay writer with their own id and the Ioc4 location. Remote RLC16 relays
 * first resolve a logical-function input belonging to this device, find the bus connection that
 * carries it, and turn the connection's input/output identifier into a command id through the
 * static lookup table before calling the same writer. Scalar components are written one output
 * element each, with an alarming child holding the enabled limits when the component has an active
 * alarm.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Common.Configuration.Relays;
using ch.AlraBex.Lantaria.Mpc4g2.Bus;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration.Relay;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.BooleanEntities;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice;

public partial class Mpc4g2SilDeviceProtectionConfiguration : Mpc4g2SilDeviceConfigurationBase
{
   /// <summary>
   /// Minus limits get a "_not" suffix and plus limits have none, while Alert maps to "alert"
   /// without a suffix; any other enum value throws.
   /// </summary>
   private static string ToDeviceValue( AlarmBooleanEntityLimit limit )
   {
      switch( limit )
      {
         case AlarmBooleanEntityLimit.AlertMinusLimit :
            return "alarm_not";
         case AlarmBooleanEntityLimit.AlertPlusLimit :
            return "alarm";
         case AlarmBooleanEntityLimit.Alert :
            return "alert";
         case AlarmBooleanEntityLimit.DangerPlusLimit :
            return "danger";
         case AlarmBooleanEntityLimit.DangerMinusLimit :
            return "danger_not";
         default :
            throw new NotSupportedException();
      }
   }

   /// <summary>
   /// AND and OR gates use their Inverted flag to choose between the plain and negated name, NOT
   /// and VOTE gates have a single name each, and any other gate type throws.
   /// </summary>
   private static string ToDeviceName( LogicalFunctionGate logicalFunctionGate )
   {
      if( logicalFunctionGate is LogicalFunctionAndGate andGate )
      {
         return ( andGate.Inverted ? "nand" : "and");
      }

      if( logicalFunctionGate is LogicalFunctionOrGate orGate )
      {
         return ( orGate.Inverted ? "nor" : "or" );
      }

      if( logicalFunctionGate is LogicalFunctionNotGate )
      {
         return "not";
      }

      if( logicalFunctionGate is LogicalFunctionVoteGate )
      {
         return "vote";
      }

      throw new NotSupportedException();
   }

   /// <summary>
   /// A local SIL relay uses its own RelayId as the command id, always at the Ioc4 location and
   /// never with bus-line inversion, so RelayCommandIdToDeviceValue accepts only RelayId values 1
   /// to 4 here.
   /// </summary>
   private static void WriteForDevice( Mpc4g2SilRelay relay, [NotNull] XmlWriter writer )
   {
      WriteForDevice( relay, relay.RelayId, relay.Input, Vm600RelayLocation.Ioc4, false, writer );
   }

   private static void WriteForDevice( [NotNull] Mpc4g2SilDevice device,
                                       [NotNull] Rlc16Relay      remoteRelay,
                                       [NotNull] XmlWriter       writer )
   {
      // A direct Mpc4g2 logical-function input is used as is; for an RLC16 logical function, the
      // first input gate whose boolean entity belongs to this device is taken and cast, and if no
      // gate matches or the cast fails the result is null, as it is for every other input type.
      Mpc4g2LogicalFunctionBooleanEntity? logicalFunctionBooleanEntity = remoteRelay.Input is Mpc4g2LogicalFunctionBooleanEntity logicalFunctionBooleanEntityTemp ? logicalFunctionBooleanEntityTemp :
                                                                         remoteRelay.Input is Rlc16LogicalFunctionBooleanEntity rlc16LogicalFunctionBooleanEntity
                                                                            ? rlc16LogicalFunctionBooleanEntity.LogicalFunction.InputGates.FirstOrDefault( g => device.Equals( g.BooleanEntity.Device ) )?.BooleanEntity as Mpc4g2LogicalFunctionBooleanEntity
                                                                            : null;

      // If no logical-function entity was found or no bus connection links it to the remote relay,
      // nothing is written for this relay.
      if( logicalFunctionBooleanEntity != null
       && Vm600BusAgent.TryFindRlcRelayConnection( device.Rack.SystemBusUsage,
                                                   remoteRelay,
                                                   logicalFunctionBooleanEntity.LogicalFunction,
                                                   out var connectionUsage ) )
      {
         // Single throws when the connection uses no bus line or more than one.
         var busLine = connectionUsage.GetUsedLines().Single();
         if( connectionUsage.TryGetConnectionForDevice( logicalFunctionBooleanEntity.LogicalFunction.Device,
                                                        out var deviceConnection ) )
         {
            // Only identifiers in the lookup table produce output; a connection whose identifier
            // is not a relay command or one of the listed control signals leaves the relay
            // unwritten.
            if( _inputOutputIdentifiersToCommandId.TryGetValue( deviceConnection.DeviceInputOutputIdentifier .InputOutputIdentifier,
                                                                out int relayCommandId ) )
            {
               // The location comes from the bus type of the one used line, and it also sets the
               // id range checked later: for example ControlSignal50 maps to 3 and becomes "cmd_3"
               // on an OcBus or RawBus location.
               var relayLocation = BusTypeToRelayLocation( busLine.BusDescriptor.BusType );
               // The remote relay is written with the resolved logical-function entity as its
               // input rather than its own Input property.
               WriteForDevice( remoteRelay, relayCommandId, logicalFunctionBooleanEntity, relayLocation, false, writer );
            }
         }
      }
   }

   /// <summary>
   /// Writes one relay element: its mode, latching, location and command id attributes first, then
   /// an input child only when an input entity is given, because XmlWriter accepts attributes only
   /// before child content.
   /// </summary>
   private static void WriteForDevice( [NotNull] Vm600Relay           relay,
                                       int                            relayCommandId,
                                       [CanBeNull] Mpc4g2BooleanEntity      inputBooleanEntity,
                                       Vm600RelayLocation             relayLocation,
                                       bool                           invertSignalSentOnBusLine,
                                       [NotNull] XmlWriter            writer )
   {
      writer.WriteStartElement( "relay" );

      writer.WriteAttributeString( "normal_energised", relay.RelayNormalMode == RelayNormalMode.NormallyEnergized );
      writer.WriteAttributeString( "latched",          relay.Latched );
      writer      .WriteAttributeString( "location", ToDeviceValue( relayLocation ) );
      writer      .WriteAttributeString( "id",       RelayCommandIdToDeviceValue( relayCommandId, relayLocation ) );
      if( inputBooleanEntity != null )
      {
         // Only SIL relays carry an input inversion flag; for any other relay, such as a remote
         // RLC16 relay, inverted is false.
         bool inverted = relay is Mpc4g2SilRelay silRelay && silRelay.IsInputInverted;

         writer.WriteStartElement( "input" );

         switch( inputBooleanEntity )
         {
            // Logical-function inputs take their inversion from invertSignalSentOnBusLine, not
            // from the relay's IsInputInverted flag.
            case Mpc4g2LogicalFunctionBooleanEntity logicalFunctionBooleanEntity    :
               WriteLogicalFunctionIdentifierForDevice( logicalFunctionBooleanEntity, invertSignalSentOnBusLine, writer );
               break;
            case Mpc4g2MeasurementInputBooleanEntity measurementInputBooleanEntity :
               WriteMeasurementInputForDevice( measurementInputBooleanEntity, inverted, writer );
               break;
            case Mpc4g2SensorNokCheckBooleanEntity sensorNokCheckBooleanEntity     :
               WriteSensorNokForDevice( sensorNokCheckBooleanEntity, inverted, writer );
               break;
            case Mpc4g2DualSensorNokCheckBooleanEntity dualSensorNokCheckBooleanEntity :
               WriteSensorNokForDevice( dualSensorNokCheckBooleanEntity, inverted, writer );
               break;
            case Mpc4g2NotRunningBooleanEntity :
               WriteMpc4NotRunningInputForDevice( inverted, writer );
               break;
            case Mpc4g2CommonBooleanEntity commonBooleanEntity :
               WriteCommonBooleanEntityInputForDevice( commonBooleanEntity, inverted, writer );
               break;
            case Mpc4g2CardLockedBooleanEntity :
               WriteCardLockedInputForDevice( inverted, writer );
               break;
            case Mpc4g2InputChannelBypassBooleanEntity inputChannelBypass :
               WriteInputChannelBypassForDevice( inputChannelBypass, inverted, writer );
               break;
            // The property pattern matches only a DSI entity whose index is TripMultiply; any
            // other DSI index falls through to the default case.
            case Mpc4g2DsiBooleanEntity { Dsi: Mpc4g2DeviceDsiIndex.TripMultiply } :
               WriteTripMultiplyInputForDevice( inverted, writer );
               break;
            default :
               // The exception is thrown after the relay and input start elements have been
               // written, leaving both open in the writer.
               throw new NotSupportedException();
         }

         writer.WriteEndElement();
      }

      writer.WriteEndElement();
   }

   /// <summary>
   /// Validates the command id against the range of the location and formats it; for example id 5
   /// at Ioc4 throws, id 16 at OcBus gives "cmd_16", and id 0 throws for every location.
   /// </summary>
   private static string RelayCommandIdToDeviceValue( int relayCommandId, Vm600RelayLocation relayLocation )
   {
      int maxRange = relayLocation switch
                     {
                        Vm600RelayLocation.Ioc4             => 4,
                        Vm600RelayLocation.OcBus or Vm600RelayLocation.RawBus => 16,
                        Vm600RelayLocation.Unknown          => throw new NotSupportedException(),
                        _                                               =>
                           throw new ArgumentOutOfRangeException( nameof( relayLocation ), relayLocation, null )
                     };

      if( relayCommandId < 1 || relayCommandId > maxRange )
      {
         throw new NotSupportedException();
      }

      return $"cmd_{relayCommandId}";
   }

   /// <summary>
   /// NotDefined throws NotSupportedException and out-of-range enum values throw
   /// ArgumentOutOfRangeException; the two failure types map to fixed device strings.
   /// </summary>
   private static string FaultRelayInputTypeToDeviceValue( Mpc4g2FaultRelayInputType faultRelayInputType )
   {
      return faultRelayInputType switch
             {
                Mpc4g2FaultRelayInputType.NotDefined         => throw new NotSupportedException(),
                Mpc4g2FaultRelayInputType.CardOrPowerSupplyFailure => _cardOrPowerSupplyFailure,
                Mpc4g2FaultRelayInputType.CardOrSensorChainOrPowerSupplyFailure =>  _cardOrSensorChainOrPowerSupplyFailure,
                _ => throw new ArgumentOutOfRangeException( nameof( faultRelayInputType ), faultRelayInputType, null ) ,
             };
   }

   /// <summary>
   /// The last gate of the logical function decides the element written: if it is one of the
   /// first-level functions, a logical function element with its first-level id is written,
   /// otherwise a user logical function element with its second-level id.
   /// </summary>
   private static void WriteLogicalFunctionIdentifierForDevice( [NotNull] Mpc4g2LogicalFunctionBooleanEntity relayInput,
                                                                bool                                   invertSignalSentOnBusLine,
                                                                [NotNull] XmlWriter                    writer )
   {
      var logicalFunction = relayInput.LogicalFunction;
      var lastLogicalFunctionGate = Mpc4g2SerializationHelper.GetLastLogicalFunctionGate( logicalFunction );

      if( logicalFunction.FirstLevelLogicalFunction.Contains( lastLogicalFunctionGate ) )
      {
         var firstLogicalFunctionId = Mpc4g2SerializationHelper.GetFirstLevelLogicalFunctionId( logicalFunction.Device, lastLogicalFunctionGate );

         WriteFirstLevelLogicalFunctionIdentifierForDevice( firstLogicalFunctionId, invertSignalSentOnBusLine, writer );
      }
      else
      {
         var secondLogicalFunctionId = Mpc4g2SerializationHelper.GetSecondLevelLogicalFunctionId( logicalFunction.Device, lastLogicalFunctionGate );
         WriteSecondLevelLogicalFunctionIdentifierForDevice( secondLogicalFunctionId, invertSignalSentOnBusLine, writer );
      }
   }

   /// <summary>
   /// Writes an empty element carrying the inversion flag and the first-level function id.
   /// </summary>
   private static void WriteFirstLevelLogicalFunctionIdentifierForDevice( int firstLevelLogicalFunctionId, bool inverted, [NotNull] XmlWriter writer )
   {
      writer.WriteStartElement( _logicalFunction );
      writer.WriteAttributeString( _inverted, inverted );
      writer.WriteAttributeString( _logicalFunctionId, firstLevelLogicalFunctionId );
      writer.WriteEndElement();
   }

   /// <summary>
   /// Same layout as the first-level writer, but under the user logical function element and id
   /// attribute names.
   /// </summary>
   private static void WriteSecondLevelLogicalFunctionIdentifierForDevice( int secondLevelLogicalFunctionId, bool inverted, [NotNull] XmlWriter writer )
   {
      writer.WriteStartElement( _userLogicalFunction );
      writer.WriteAttributeString( _inverted, inverted );
      writer.WriteAttributeString( _userLogicalFunctionId, secondLevelLogicalFunctionId );
      writer.WriteEndElement();
   }

   /// <summary>
   /// Sensitivity is the electrical sensitivity in reference units divided by one unit of the
   /// chosen physical unit in reference units; for example, if the sensitivity converts to 0.004
   /// and one physical unit converts to 0.001, the written value is 4.
   /// </summary>
   private static void WriteForDevice( [NotNull] Mpc4g2AnalogOutput analogOutput, [NotNull] XmlWriter writer )
   {
      float sensitivity = analogOutput.SensitivityElectricalValue.ConvertToReference().Value / new PhysicalValue( 1,  analogOutput.SensitivityPhysicalUnit, true ).ConvertToReference().Value;
      var offset = analogOutput.Offset.ConvertToReference();

      // The offset with its unit is passed to WriteValuesInComment before the analog output
      // element is started, so whatever that writes precedes the element, while the attribute
      // below holds only the bare number.
      WriteValuesInComment( new []
                            {
                               GetValueText( _offsetElementName, offset )
                            }, writer, "Mpc4g2AnalogOutput" );

      writer.WriteStartElement( _analogOutputElementName );
      writer.WriteAttributeString( _normalRangeElementName,   sensitivity );
      writer.WriteAttributeString( _offsetElementName,        offset.Value );
      // The transmission mode is written as its enum member name.
      writer.WriteAttributeString( _transmissionMode, analogOutput.SignalTransmissionMode.ToString() );
      writer.WriteAttributeString( _identifier, Mpc4g2DeviceReference.GetAnalogueOutputIdDeviceValue( analogOutput ) );
      writer.WriteAttributeString( _bufferMode, analogOutput.FlagBadData );

      // The DC input identifier is written inside the analog output element, after all its
      // attributes.
      WriteOutputIdentifier( _dcInput, analogOutput.DcInput, writer );

      writer.WriteEndElement();
   }

   /// <summary>
   /// Writes one output element with the component's dimension; the alarming child is added only
   /// when the output is not external and the alarm is non-null and active.
   /// </summary>
   private static void WriteOutput( [NotNull] Mpc4g2ScalarComponent scalarComponent,Mpc4g2FixedLimitsAlarm? alarm, [NotNull] XmlWriter writer, bool isExternal = false  )
   {
      writer.WriteStartElement( _output );

      writer.WriteAttributeString( _physicalDimension,
                                         Mpc4g2DeviceReference.GetScalarComponentDimensionDeviceValue( scalarComponent.Dimension ) );

      if( !isExternal &&  alarm is { IsActive: true } )
      {
         writer.WriteStartElement( _alarming );
         WriteAlarming( alarm, writer );
         writer.WriteEndElement();
      }

      writer.WriteEndElement();
   }

   /// <summary>
   /// The severity and trip multiplier attributes are written before any limits because they belong
   /// to the alarming element the caller has just opened; a disabled trip multiplier is written as
   /// 1.
   /// </summary>
   private static void WriteAlarming( [NotNull] Mpc4g2FixedLimitsAlarm alarm, [NotNull] XmlWriter writer )
   {
      if( alarm.IsActive )
      {
         writer.WriteAttributeString( _severityLevel,       (byte)alarm.NormalSeverityLevel );
         writer.WriteAttributeString( _tripMultiplier,      alarm.TripMultiplierDisabled
                                       ? 1m
                                       : alarm.TripMultiplier );

         // Adaptive monitoring limits and the trip multiplier matrix limits are each written only
         // when they are not disabled.
         if( alarm.AdaptiveMonitoringDisabled is false )
         {
            WriteAdaptiveMonitoringLimits( alarm, writer );
         }

         if( alarm.AdaptiveMonitoringTripMultiplierMatrix.TripMultiplierMatrixDisabled is false )
         {
            WriteAdaptiveMonitoringTripMultiplierMatrixLimits( alarm, writer );
         }

         // Each of the four fixed limits is written only when enabled, always in the order alarm
         // minus, alarm plus, danger minus, danger plus.
         if( alarm.AlarmMinusLimit.IsDisabled is false )
         {
            WriteAlarmingLimit( _alarmMinusLimit, alarm.AlarmMinusLimit, writer );
         }

         if( alarm.AlarmPlusLimit.IsDisabled is false )
         {
            WriteAlarmingLimit( _alarmPlusLimit, alarm.AlarmPlusLimit, writer );
         }

         if( alarm.DangerMinusLimit.IsDisabled is false )
         {
            WriteAlarmingLimit( _dangerMinusLimit, alarm.DangerMinusLimit, writer );
         }

         if( alarm.DangerPlusLimit.IsDisabled is false )
         {
            WriteAlarmingLimit( _dangerPlusLimit, alarm.DangerPlusLimit, writer );
         }
      }
   }

   /// <summary>
   /// Converts the limit to reference units and, when both rectifiers are set, from the preferred
   /// rectifier to the measured-data rectifier, so the attribute holds the value in the measured
   /// signal's terms.
   /// </summary>
   private static void WriteAlarmingLimit( string elementName, [NotNull] Mpc4g2FixedLimitsAlarmLimit limit, [NotNull] XmlWriter writer )
   {
      var alarm = limit.Alarm.Entity;
      var alarmingLimit = limit.Limit.ConvertToReference();
      var alarmingValue =  alarmingLimit.Value;
      if( alarm.PreferredRectifier != null && alarm.MeasuredDataRectifier != null )
      {
         alarmingValue = alarm.PreferredRectifier.ConvertTo( alarm.MeasuredDataRectifier, alarmingValue );
      }
      // Hysteresis is converted to reference units like the limit, with the extra false argument,
      // and is not passed through the rectifier conversion.
      var hysteresisLimit = limit.Hysteresis.ConvertToReference( false );
      // The delay is written in seconds as a double; a delay of 1.5 seconds becomes 1.5.
      double timeDelay = limit.TimeDelay.TotalSeconds;

      // Limit, hysteresis and delay with their units go to WriteValuesInComment before the limit
      // element is started; the attributes below carry only the numbers.
      WriteValuesInComment( new[]
                            {
                               GetValueText( _limit,      alarmingValue, alarmingLimit.Unit ),
                               GetValueText( _hysteresis, hysteresisLimit ),
                               GetValueText( _timeDelay,  timeDelay, SystemUnitsProvider.Units.Second )
                            }, writer, "AlarmingLimit" );

      writer.WriteStartElement( elementName );

      writer.WriteAttributeString( _limit,            alarmingValue );
      writer.WriteAttributeString( _severityLevel,    (byte)limit.SeverityLevel );
      writer.WriteAttributeString( _latched,          limit.IsLatched );
      writer.WriteAttributeString( _hysteresis,       hysteresisLimit.Value );
      writer.WriteAttributeString( _timeDelay,        timeDelay );
      writer.WriteEndElement();
   }

   /// <summary>
   /// Writes one output element per scalar component in enumeration order, none of them external.
   /// </summary>
   private static void WriteOutputs( IEnumerable<Mpc4g2ScalarComponent> entityScalarComponents,    XmlWriter writer )
   {
      foreach( var scalarComponent in entityScalarComponents )
      {
         // A component without an alarm passes null, so WriteOutput writes its dimension but no
         // alarming child.
         if( scalarComponent.TryGetAlarm( out var alarm ) is false )
            alarm = null;

         WriteOutput( scalarComponent, alarm, writer, false );
      }
   }

   /// <summary>
   /// Maps a bus input/output identifier to a relay command id: RelayCmd1 to RelayCmd16 and
   /// ControlSignal48 to ControlSignal63 both map onto 1 to 16, the range
   /// RelayCommandIdToDeviceValue allows for bus locations; keys must be distinct, because the
   /// collection initializer calls Add and a duplicate would make the type initializer throw.
   /// </summary>
   private static readonly Dictionary<InputOutputIdentifier, int> _inputOutputIdentifiersToCommandId = new()
                                                                                                       { { Mpc4g2BusDefinition.RelayCmd1, 1 },
                                                                                                         { Mpc4g2BusDefinition.RelayCmd2, 2 },
                                                                                                         { Mpc4g2BusDefinition.RelayCmd3, 3 },
                                                                                                         { Mpc4g2BusDefinition.RelayCmd4, 4 },
                                                                                                         { Mpc4g2BusDefinition.RelayCmd5, 5 },
                                                                                                         { Mpc4g2BusDefinition.RelayCmd6, 6 },
                                                                                                         { Mpc4g2BusDefinition.RelayCmd7, 7 },
                                                                                                         { Mpc4g2BusDefinition.RelayCmd8, 8 },
                                                                                                         { Mpc4g2BusDefinition.RelayCmd9, 9 },
                                                                                                         { Mpc4g2BusDefinition.RelayCmd10, 10 },
                                                                                                         { Mpc4g2BusDefinition.RelayCmd11, 11 },
                                                                                                         { Mpc4g2BusDefinition.RelayCmd12, 12 },
                                                                                                         { Mpc4g2BusDefinition.RelayCmd13, 13 },
                                                                                                         { Mpc4g2BusDefinition.RelayCmd14, 14 },
                                                                                                         { Mpc4g2BusDefinition.RelayCmd15, 15 },
                                                                                                         { Mpc4g2BusDefinition.RelayCmd16, 16 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal48, 1 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal49, 2 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal50, 3 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal51, 4 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal52, 5 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal53, 6 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal54, 7 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal55, 8 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal56, 9 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal57, 10 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal58, 11 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal59, 12 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal60, 13 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal61, 14 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal62, 15 },
                                                                                                         { Mpc4g2BusDefinition.ControlSignal63, 16 } };
}

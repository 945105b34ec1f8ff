/*
 * Writes the output and alarming part of the standard-device protection XML. Each scalar component
 * becomes an Output element carrying its dimension. When the component's fixed-limits alarm is
 * active, the Output element gets an Alarming child holding a severity id, a multiplier, optional
 * adaptive monitoring data and up to four limit elements. Limit values are converted to reference
 * units, and also between rectifiers when both are set. A static table maps relay command and
 * control signal identifiers to command numbers.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Mpc4g2.Bus;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
    /// <summary>
    /// MPC4 protection configuration class for standard devices
    /// </summary>
    public partial class Mpc4g2StandardDeviceProtectionConfiguration : Mpc4g2StandardDeviceConfigurationBase
    {
        /// <summary>
        /// A null alarm, an inactive alarm or isExternal true all produce an Output element that
        /// has only the Dimension attribute.
        /// </summary>
        private static void WriteOutput(Mpc4g2ScalarComponent scalarComponent, Mpc4g2FixedLimitsAlarm? alarm, XmlWriter writer, bool isExternal = false)
        {
            writer.WriteStartElement("Output");
            writer.WriteAttributeString("Dimension", Mpc4g2DeviceReference.GetScalarComponentDimensionDeviceValue(scalarComponent.Dimension));
            // The null-conditional comparison treats a missing alarm as inactive instead of
            // throwing.
            if (!isExternal && alarm?.IsActive == true)
            {
                writer.WriteStartElement("Alarming");
                WriteAlarming(alarm, writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        private static void WriteAlarming(Mpc4g2FixedLimitsAlarm alarm, XmlWriter alarmingWriter)
        {
            if (alarm.IsActive)
            {
                // The Id attribute is the normal severity level cast to its byte value.
                alarmingWriter.WriteAttributeString("Id", (byte) alarm.NormalSeverityLevel);
                // A disabled trip multiplier writes 1 in place of the configured value, so a
                // configured 2.5 that is disabled gives AlarmingMultiplier 1.
                alarmingWriter.WriteAttributeString("AlarmingMultiplier", alarm.TripMultiplierDisabled ? 1m : alarm.TripMultiplier);
                // Both attributes above must be written before the adaptive monitoring calls and
                // the limit elements, because XmlWriter accepts attributes only before an
                // element's content.
                if (!alarm.AdaptiveMonitoringDisabled)
                {
                    WriteAdaptiveMonitoringLimits(alarm, alarmingWriter);
                }

                if (!alarm.AdaptiveMonitoringTripMultiplierMatrix.TripMultiplierMatrixDisabled)
                {
                    WriteAdaptiveMonitoringTripMultiplierMatrixLimits(alarm, alarmingWriter);
                }

                // Limits are written in a fixed order: alarm minus as AlarmNotOk, alarm plus as
                // AlarmOk, danger minus as TripNotOk and danger plus as TripOk. Any disabled limit
                // is skipped.
                if (!alarm.AlarmMinusLimit.IsDisabled)
                {
                    WriteAlarmingLimit("AlarmNotOk", alarm.AlarmMinusLimit, alarmingWriter);
                }

                if (!alarm.AlarmPlusLimit.IsDisabled)
                {
                    WriteAlarmingLimit("AlarmOk", alarm.AlarmPlusLimit, alarmingWriter);
                }

                if (!alarm.DangerMinusLimit.IsDisabled)
                {
                    WriteAlarmingLimit("TripNotOk", alarm.DangerMinusLimit, alarmingWriter);
                }

                if (!alarm.DangerPlusLimit.IsDisabled)
                {
                    WriteAlarmingLimit("TripOk", alarm.DangerPlusLimit, alarmingWriter);
                }
            }
        }

        private static void WriteAlarmingLimit(string elementName, Mpc4g2FixedLimitsAlarmLimit limit, XmlWriter writer)
        {
            Mpc4g2StaticDataEntity entity = limit.Alarm.Entity;
            // The limit is first taken in the reference unit. When the entity has both a preferred
            // and a measured-data rectifier, the value is then converted from the preferred
            // rectifier to the measured one. If either rectifier is null, the reference value is
            // written unchanged.
            float value = limit.Limit.ConvertToReference().Value;
            if (entity.PreferredRectifier != null && entity.MeasuredDataRectifier != null)
            {
                value = entity.PreferredRectifier.ConvertTo(entity.MeasuredDataRectifier, value);
            }

            writer.WriteStartElement(elementName);
            writer.WriteAttributeString("Limit", value);
            // SeverityLevel is written as the byte value of the limit's own severity, which can
            // differ from the alarm's normal severity used for Id.
            writer.WriteAttributeString("SeverityLevel", (byte) limit.SeverityLevel);
            writer.WriteAttributeString("IsLatched", limit.IsLatched);
            // The hysteresis is converted with isAbsolute set to false, treating it as an amount
            // rather than a point on the scale.
            writer.WriteAttributeString("Hysteresis", limit.Hysteresis.ConvertToReference(isAbsolute: false).Value);
            // The delay is written in seconds as a float, so 1500 milliseconds becomes 1.5.
            writer.WriteAttributeString("TimeDelay", (float) limit.TimeDelay.TotalSeconds);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Serializes the monitoring data to a xml element
        /// </summary>
        /// <param name="entityScalarComponents">The entity containing the data</param>
        /// <param name="writer">The writer to be used for serialization</param>
        [SuppressMessage("ReSharper", "UnusedParameter.Local")]
        private static void WriteOutputs(IEnumerable<Mpc4g2ScalarComponent> entityScalarComponents, XmlWriter writer)
        {
            foreach (Mpc4g2ScalarComponent scalarComponent in entityScalarComponents)
            {
                // When no alarm can be obtained, alarm is set to null explicitly, so the component
                // still gets an Output element, just without Alarming.
                if (!scalarComponent.TryGetAlarm(out Mpc4g2FixedLimitsAlarm? alarm))
                {
                    alarm = null;
                }

                // The default isExternal of false lets active alarms of these components write
                // their Alarming child.
                WriteOutput(scalarComponent, alarm, writer);
            }
        }

        /// <summary>
        /// Maps relay commands 1 to 16 and control signals 48 to 63 onto command numbers 1 to 16.
        /// The two groups share the same numbers, so ControlSignal48 and RelayCmd1 both map to 1;
        /// the number alone does not tell which group an identifier came from.
        /// </summary>
        private static readonly Dictionary<InputOutputIdentifier, int> _inputOutputIdentifiersToCommandId = new()
        {
            { Mpc4g2BusDefinition.RelayCmd1, 1 },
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
            { Mpc4g2BusDefinition.ControlSignal63, 16 },
        };
    }
}

/*
 * Turns the values of two dynamic-input enums into display text read from the project's resource
 * strings. There is one extension method per enum, and each matches only its named members and
 * throws for anything else.
 */
using System;


using Properties = ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public static class DmsXtranDynamicInputEnumExtension
    {
        /// <summary>
        /// Returns the resource text for the channel. For example, Channel2 yields the
        /// DmsXtranDynamicInputId_Channel2 entry.
        /// </summary>
        public static string ToLocalizedString(this DmsXtranDynamicInputId inputId)
        {
            switch (inputId)
            {
                case DmsXtranDynamicInputId.Channel1:
                    return Properties.Resources.DmsXtranDynamicInputId_Channel1;
                case DmsXtranDynamicInputId.Channel2:
                    return Properties.Resources.DmsXtranDynamicInputId_Channel2;
                default:
                    // Any other value ends here, such as a number cast to the enum. A new enum
                    // member therefore needs its own case.
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Works the same way for the sensor supply setting, including Disabled.
        /// </summary>
        public static string ToLocalizedString(this DmsXtranDynamicInputSensorPowerSupply sensorPowerSupply)
        {
            switch (sensorPowerSupply)
            {
                case DmsXtranDynamicInputSensorPowerSupply.Disabled:
                    return Properties.Resources.DmsXtranDynamicInputSensorPowerSupply_Disabled;
                case DmsXtranDynamicInputSensorPowerSupply.VoltagePlus24V:
                    return Properties.Resources.DmsXtranDynamicInputSensorPowerSupply_VoltagePlus24V;
                case DmsXtranDynamicInputSensorPowerSupply.VoltageMinus24V:
                    return Properties.Resources.DmsXtranDynamicInputSensorPowerSupply_VoltageMinus24V;
                case DmsXtranDynamicInputSensorPowerSupply.Current6mA:
                    return Properties.Resources.DmsXtranDynamicInputSensorPowerSupply_Current6mA;
                default:
                    // Values outside the four listed members throw instead of returning empty
                    // text.
                    throw new NotSupportedException();
            }
        }
    }
}

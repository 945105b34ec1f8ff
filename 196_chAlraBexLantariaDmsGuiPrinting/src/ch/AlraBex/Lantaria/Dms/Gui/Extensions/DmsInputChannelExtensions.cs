/*
 * Turns an input channel configuration into display strings, one extension method per value. Each
 * method starts from an empty string, tests the channel's runtime type against the DC, tacho and
 * dynamic channel classes in that order, and casts to read the matching property. A null channel
 * fails every type test, so it yields an empty string, as does any channel whose type matches no
 * branch. Only the sensor power supply is read from all three channel types.
 */
#region Using Directives

using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

#endregion

namespace ch.AlraBex.Lantaria.Dms.Gui.Extensions
{
    internal static class DmsInputChannelExtensions
    {
        #region Internal methods
        /// <summary>
        /// Only dynamic channels produce text here, taken from the localized form of their input
        /// identifier.
        /// </summary>
        internal static string GetInputChannel(this DmsXtranInputChannel inputChannel)
        {
            var result = string.Empty;

            if (inputChannel is DmsXtranDcInputChannel)
            {
                
            }
            else if (inputChannel is DmsXtranTachoInputChannel)
            {

            }
            else if (inputChannel is DmsXtranDynamicInputChannel)
            {
                result = ((DmsXtranDynamicInputChannel) inputChannel).InputId.ToLocalizedString();
            }
            
            return result;
        }

        /// <summary>
        /// The quantity is rendered with plain ToString, not a localized string, for DC and dynamic
        /// channels.
        /// </summary>
        internal static string GetPhysicalQuantity(this DmsXtranInputChannel inputChannel)
        {
            var result = string.Empty;

            if (inputChannel is DmsXtranDcInputChannel)
            {
                result = ((DmsXtranDcInputChannel) inputChannel).PhysicalQuantity.ToString();
            }
            else if (inputChannel is DmsXtranTachoInputChannel)
            {
                
            }
            else if (inputChannel is DmsXtranDynamicInputChannel)
            {
                result = ((DmsXtranDynamicInputChannel) inputChannel).PhysicalQuantity.ToString();
            }

            return result;
        }

        /// <summary>
        /// As with the physical quantity, the range text comes from ToString on the DC or dynamic
        /// channel's value, so its format depends on that value's type.
        /// </summary>
        internal static string GetInputRange(this DmsXtranInputChannel inputChannel)
        {
            var result = string.Empty;

            if (inputChannel is DmsXtranDcInputChannel)
            {
                result = ((DmsXtranDcInputChannel) inputChannel).InputRange.ToString();
            }
            else if (inputChannel is DmsXtranTachoInputChannel)
            {
                
            }
            else if (inputChannel is DmsXtranDynamicInputChannel)
            {
                result = ((DmsXtranDynamicInputChannel) inputChannel).InputRange.ToString();
            }

            return result;
        }

        /// <summary>
        /// Uses the localized form of the supply setting, read from whichever of the three channel
        /// types matches.
        /// </summary>
        internal static string GetSensorPowerSupply(this DmsXtranInputChannel inputChannel)
        {
            var result = string.Empty;

            if (inputChannel is DmsXtranDcInputChannel)
            {
                result = ((DmsXtranDcInputChannel) inputChannel).SensorPowerSupply.ToLocalizedString();
            }
            else if (inputChannel is DmsXtranTachoInputChannel)
            {
                result = ((DmsXtranTachoInputChannel) inputChannel).SensorPowerSupply.ToLocalizedString();
            }
            else if (inputChannel is DmsXtranDynamicInputChannel)
            {
                result = ((DmsXtranDynamicInputChannel) inputChannel).SensorPowerSupply.ToLocalizedString();
            }

            return result;
        }

        /// <summary>
        /// Joins the electrical sensitivity value with the symbol of its physical unit in
        /// parentheses; for example, a value printing as 10 with symbol g gives "10 (g)".
        /// </summary>
        internal static string GetSensitivity(this DmsXtranInputChannel inputChannel)
        {
            var result = string.Empty;

            if (inputChannel is DmsXtranDcInputChannel)
            {
                var dcChannel = (DmsXtranDcInputChannel) inputChannel;
                // The unit must be non-null, since its Symbol is read without a check.
                result = dcChannel.SensitivityElectricalValue.ToString() + @" (" + dcChannel.SensitivityPhysicalUnit.Symbol + @")";
            }
            else if (inputChannel is DmsXtranTachoInputChannel)
            {

            }
            else if (inputChannel is DmsXtranDynamicInputChannel)
            {
                var dynamicChannel = (DmsXtranDynamicInputChannel) inputChannel;
                // Same format as the DC branch, so both channel types show sensitivity the same
                // way.
                result = dynamicChannel.SensitivityElectricalValue.ToString() + @" (" + dynamicChannel.SensitivityPhysicalUnit.Symbol + @")";
            }

            return result;
        }
        #endregion Internal methods
    }
}

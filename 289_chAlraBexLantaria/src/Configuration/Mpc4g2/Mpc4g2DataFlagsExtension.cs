/*
 * Turns the device's data flags into text and quality values for the user. FAILURE_MASK marks
 * which flags count as failures. ToLantariaQuality tests the flags against that mask to pick Good
 * or Bad. ToLantariaError walks every defined flag and collects the localized text of each failure
 * flag that is set. A result of Bad therefore always comes with at least one error text, and Good
 * always comes with an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// Extensions providing helpers to get the proper description of the flags to be displayed to the user.
    /// </summary>
    public static class Mpc4g2DataFlagsExtension
    {
        /// <summary>
        /// Flags that are not in this mask never make the quality Bad and never appear in the error
        /// list. Examples are TachoDividerOn, TachoGlitch, the alarm bypass flags, OutOfScale and
        /// TachoInvalid. If a flag is added here, ToLocalizedString must also have a case for it,
        /// or ToLantariaError will throw.
        /// </summary>
        private const Mpc4g2DataFlags FAILURE_MASK = Mpc4g2DataFlags.SaturationAc
                                                     | Mpc4g2DataFlags.SaturationDc
                                                     | Mpc4g2DataFlags.Stabilization
                                                     | Mpc4g2DataFlags.SensorNotOk
                                                     | Mpc4g2DataFlags.SensorNotOkAux
                                                     | Mpc4g2DataFlags.TachoOverflow
                                                     | Mpc4g2DataFlags.TachoMissed
                                                     | Mpc4g2DataFlags.TachoNotReceived
                                                     | Mpc4g2DataFlags.OverSpeed
                                                     | Mpc4g2DataFlags.UnderSpeed
                                                     | Mpc4g2DataFlags.ResamplingFreqOutOfSpec
                                                     | Mpc4g2DataFlags.OverAcceleration
                                                     | Mpc4g2DataFlags.OverDecelaration;

        /// <summary>
        /// Converts the agiven flags into an LANTARIA quality corresponding to the justification of the flags.
        /// </summary>
        /// <param name="flags">The flags.</param>
        /// <returns>Return an LANTARIA quality matching the state of the flags.</returns>
        public static LantariaQuality ToLantariaQuality(this Mpc4g2DataFlags flags)
        {
            // One failure bit is enough to make the result Bad. For example, TachoDividerOn |
            // OverSpeed masks to OverSpeed, which is not None, so the result is Bad.
            // TachoDividerOn alone masks to None, so the result is Good.
            if ((flags & FAILURE_MASK) == Mpc4g2DataFlags.None)
            {
                return LantariaQuality.Good;
            }

            return LantariaQuality.Bad;
        }

        /// <summary>
        /// Converts the given flags into error if any error occurs.
        /// </summary>
        /// <param name="flags">The flags.</param>
        /// <returns>Return the list of errors converted from the state of the given flags.</returns>
        public static IEnumerable<string> ToLantariaError(this Mpc4g2DataFlags flags)
        {
            // The result is a new list on each call, so callers can keep it or change it without
            // affecting later calls.
            var errors = new List<string>();
            // Enum.GetValues returns the defined values sorted by their numeric value, so the
            // errors come out in bit order and not in the order the mask lists them.
            var enumValues = Enum.GetValues(typeof(Mpc4g2DataFlags)).Cast<Mpc4g2DataFlags>();
            foreach (var enumValue in enumValues)
            {
                // Both tests are needed. The first keeps only flags set in the input, and the
                // second drops informational flags. None is always skipped, because flags & None
                // is 0.
                if ((flags & enumValue) != 0 && (enumValue & FAILURE_MASK) != 0)
                {
                    // Each value reaching this call also appears in FAILURE_MASK, so every mask
                    // member needs a matching case in the switch below.
                    errors.Add(enumValue.ToLocalizedString());
                }
            }

            // The list is empty exactly when ToLantariaQuality returns Good for the same flags.
            return errors;
        }

        /// <summary>
        /// Get the string representation corresponding to the passed flag.
        /// </summary>
        /// <param name="flags">The flags.</param>
        /// <returns>Return a string that can be displayed to the user.</returns>
        /// <exception cref="NotSupportedException"></exception>
        public static string ToLocalizedString(this Mpc4g2DataFlags flags)
        {
            // The switch compares whole values, so a combination such as SaturationAc |
            // SaturationDc matches no case. Callers must pass None or one single flag.
            switch (flags)
            {
                // None has its own text for display, even though ToLantariaError never passes it
                // here.
                case Mpc4g2DataFlags.None:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_None;
                case Mpc4g2DataFlags.SaturationAc:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_SaturationAc;
                case Mpc4g2DataFlags.SaturationDc:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_SaturationDc;
                case Mpc4g2DataFlags.Stabilization:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_Stabilization;
                case Mpc4g2DataFlags.SensorNotOk:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_SensorNotOk;
                case Mpc4g2DataFlags.SensorNotOkAux:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_SensorNotOkAux;
                case Mpc4g2DataFlags.TachoOverflow:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_TachoOverflow;
                case Mpc4g2DataFlags.TachoDividerOn:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_TachoDividerOn;
                case Mpc4g2DataFlags.TachoMissed:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_TachoMissed;
                case Mpc4g2DataFlags.OverSpeed:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_OverSpeed;
                case Mpc4g2DataFlags.UnderSpeed:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_UnderSpeed;
                case Mpc4g2DataFlags.ResamplingFreqOutOfSpec:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_ResamplingFreqOutOfSpec;
                case Mpc4g2DataFlags.TachoGlitch:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_TachoGlitch;
                case Mpc4g2DataFlags.OverAcceleration:
                    // The resource key is spelled differently from the enum member. Change the
                    // resource name and this line together.
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_OverAccelaration;
                case Mpc4g2DataFlags.OverDecelaration:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_OverDeccelaration;
                case Mpc4g2DataFlags.TachoNotReceived:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_TachoNotReceived;
                case Mpc4g2DataFlags.AnalogHpFilterPhaseCompensated:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_AnalogHpFilterPhaseCompensated;
                case Mpc4g2DataFlags.SensorAlarmBypass:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_SensorAlarmBypass;
                case Mpc4g2DataFlags.ChannelAlarmBypass:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_ChannelAlarmBypass;
                case Mpc4g2DataFlags.OutOfScale:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_OutOfScale;
                case Mpc4g2DataFlags.TachoInvalid:
                    return Lantaria.Vm600.Properties.Resources.Mpc4g2DataFlags_TachoInvalid;
                default:
                    // This is reached for combined flags and for any defined flag that has no case
                    // above.
                    throw new NotSupportedException();
            }
        }
    }
}

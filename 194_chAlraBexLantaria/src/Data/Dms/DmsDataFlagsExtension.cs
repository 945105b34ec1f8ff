/*
 * Maps measurement status flags onto the program's quality model and error texts. A fixed bit mask
 * decides which flags count as failures. ToLantariaQuality reports Bad when any masked bit is set.
 * ToLantariaError walks the declared flag values and keeps those set in both the input and the
 * mask. It turns each kept value into localized resource text via ToLocalizedString, which throws
 * for values it has no case for.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Data.Dms
{
    /// <summary>
    /// Flags indicating the status of a measurement. Please refer to the xDMS specification for more information.
    /// </summary>
    public static class DmsDataFlagsExtension
    {
        /// <summary>
        /// Bits set here mark failure flags; input bits outside the mask never affect quality or
        /// the error list.
        /// </summary>
        private const uint FAILURE_MASK = 0b1111_1111_1111_1110_0111_1111_1111_1111;

        /// <summary>
        /// Converts to lantaria quality
        /// </summary>
        /// <param name="flags"></param>
        /// <returns></returns>
        public static LantariaQuality ToLantariaQuality(this DmsDataFlags flags)
        {
            // Quality is Good only when the input and the mask share no bit, so a single failure
            // bit among any number of harmless ones gives Bad.
            return (flags & (DmsDataFlags)FAILURE_MASK) == 0 ? LantariaQuality.Good : LantariaQuality.Bad;
        }

        /// <summary>
        /// Converts to lantaria errors
        /// </summary>
        /// <param name="flags"></param>
        /// <returns></returns>
        public static IEnumerable<string> ToLantariaError(this DmsDataFlags flags)
        {
            var result = new List<string>();
            // Enum.GetValues yields every declared member once, so each failure flag produces at
            // most one message.
            foreach (DmsDataFlags flag in Enum.GetValues(typeof(DmsDataFlags)))
            {
                // Both tests are needed: the first keeps members present in the input, the second
                // drops members the mask treats as harmless; a member spanning several bits passes
                // if any one bit overlaps.
                if (((flags & flag) != 0) && (((DmsDataFlags)FAILURE_MASK & flag) != 0))
                {
                    result.Add(ToLocalizedString(flag));
                }
            }

            // The list is empty when no failure flag is set, matching a Good quality.
            return result;
        }

        /// <summary>
        /// Converts to localized string
        /// </summary>
        /// <param name="flags"></param>
        /// <returns></returns>
        public static string ToLocalizedString(this DmsDataFlags flags)
        {
            // Matching is by exact value, so a value combining several flags reaches the default
            // branch even when each part has its own case.
            switch (flags)
            {
                case DmsDataFlags.None:
                    return Properties.Resources.DmsDataFlags_None;
                case DmsDataFlags.SaturationAc:
                    return Properties.Resources.DmsDataFlags_SaturationAc;
                case DmsDataFlags.SaturationDc:
                    return Properties.Resources.DmsDataFlags_SaturationDc;
                case DmsDataFlags.Stabilization:
                    return Properties.Resources.DmsDataFlags_Stabilization;
                case DmsDataFlags.SensorNotOk:
                    return Properties.Resources.DmsDataFlags_SensorNotOk;
                case DmsDataFlags.SensorNotOkAux:
                    return Properties.Resources.DmsDataFlags_SensorNotOkAux;
                case DmsDataFlags.CmvNotValid:
                    return Properties.Resources.DmsDataFlags_CmvNotValid;
                case DmsDataFlags.OutOfSynch:
                    return Properties.Resources.DmsDataFlags_OutOfSynch;
                case DmsDataFlags.Reserved:
                    return Properties.Resources.DmsDataFlags_Reserved;
                case DmsDataFlags.OverSpeed:
                    return Properties.Resources.DmsDataFlags_OverSpeed;
                case DmsDataFlags.UnderSpeed:
                    return Properties.Resources.DmsDataFlags_UnderSpeed;
                case DmsDataFlags.ResamplingFreqOutOfSpec:
                    return Properties.Resources.DmsDataFlags_ResamplingFreqOutOfSpec;
                case DmsDataFlags.AdaptiveNotValid:
                    return Properties.Resources.DmsDataFlags_AdaptiveNotValid;
                case DmsDataFlags.OverAccelaration:
                    return Properties.Resources.DmsDataFlags_OverAccelaration;
                case DmsDataFlags.OverDeccelaration:
                    return Properties.Resources.DmsDataFlags_OverDeccelaration;
                case DmsDataFlags.TachoNotReceived:
                    return Properties.Resources.DmsDataFlags_TachoNotReceived;
                case DmsDataFlags.AnalogHpFilterPhaseCompensated:
                    return Properties.Resources.DmsDataFlags_AnalogHpFilterPhaseCompensated;
                case DmsDataFlags.TachoValid:
                    return Properties.Resources.DmsDataFlags_TachoValid;
                case DmsDataFlags.SensorBypass:
                    return Properties.Resources.DmsDataFlags_SensorBypass;
                case DmsDataFlags.OutOfScale:
                    return Properties.Resources.DmsDataFlags_OutOfScale;
                default:
                    // Any value without a case above ends here, including one that ToLantariaError
                    // passes through its filter.
                    throw new NotSupportedException();
            }
        }
    }
}

/*
 * Maps Xmc data flag bits to an overall quality level and to localized texts for the flags that
 * are set, and converts a single flag to its resource string. Quality uses two mask pairs: the
 * full pair, and a reduced pair used when speed-related flags are to be ignored. Both list methods
 * walk the defined enum values and call ToLocalizedString for each one set in the input, so every
 * defined value needs a resource case there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using XmcProperties = ch.AlraBex.Lantaria.Xmc.Properties;

namespace ch.AlraBex.Lantaria.Data
{
    /// <summary>
    /// LANTARIA flags
    /// </summary>
    public static class XmcDataFlagsExtension
    {
        /// <summary>
        /// Mask that indicates an error
        /// </summary>
        private const XmcDataFlags FAILURE_MASK = XmcDataFlags.Eodna | XmcDataFlags.Idna;

        /// <summary>
        /// Mask that indicates a general uncertain quality
        /// </summary>
        private const XmcDataFlags UNCERTAIN_MASK =
            XmcDataFlags.OutOfScale | XmcDataFlags.Eoas | XmcDataFlags.Das | XmcDataFlags.Dase | XmcDataFlags.Midme | XmcDataFlags.Assocf | XmcDataFlags.Socf
            | XmcDataFlags.Msc | XmcDataFlags.Oorh | XmcDataFlags.Oorl | XmcDataFlags.Risat | XmcDataFlags.Sat;

        /// <summary>
        /// In the reduced masks, Idna leaves the failure mask, and Eoas, Das, Dase, Assocf, Msc,
        /// Oorh and Oorl leave the uncertain mask. On their own, these flags then never lower
        /// quality.
        /// </summary>
        private const XmcDataFlags FAILURE_MASK_WITHOUT_SPEED = XmcDataFlags.Eodna;
        private const XmcDataFlags UNCERTAIN_MASK_WITHOUT_SPEED = XmcDataFlags.OutOfScale | XmcDataFlags.Midme | XmcDataFlags.Socf | XmcDataFlags.Risat | XmcDataFlags.Sat;

        #region Methods

        /// <summary>
        /// Failure is tested before uncertainty, so a failure bit wins over any uncertain bit.
        /// Example: Idna | Sat gives Bad with the full masks but Uncertain with
        /// ignoreSpeedRelatedFlags true, since only Sat is still masked. Dsync alone gives Good
        /// either way, because it is in neither mask.
        /// </summary>
        public static LantariaQuality ToLantariaQuality(this XmcDataFlags flags, bool ignoreSpeedRelatedFlags = false)
        {
            //Check for Hardware failure flags Eodna to handle shaft centerline sensor failure
            var hardwareFailureMask = ignoreSpeedRelatedFlags ? FAILURE_MASK_WITHOUT_SPEED : FAILURE_MASK;
            if ((flags & hardwareFailureMask) != 0)
            {
                return LantariaQuality.Bad;
            }
            var flagsMask = ignoreSpeedRelatedFlags ? UNCERTAIN_MASK_WITHOUT_SPEED : UNCERTAIN_MASK;
            if ((flags & flagsMask) == 0)
            {
                return LantariaQuality.Good;
            }
            return LantariaQuality.Uncertain;
        }

        public static IEnumerable<string> ToLantariaError(this XmcDataFlags flags)
        {
            var sensorErrorFlags = new List<string>();

            // Tests every defined enum value against the input with a bitwise AND. Only values
            // inside either full mask are kept.
            foreach (var flag in Enum.GetValues(typeof(XmcDataFlags)).Cast<XmcDataFlags>())
            {
                // check if flag is set
                if ((flags & flag) != 0)
                {
                    // Always uses the full masks, so Idna is listed even when ToLantariaQuality was
                    // asked to ignore it.
                    if ((flag & FAILURE_MASK) != 0 || (flag & UNCERTAIN_MASK) != 0)
                    {
                        sensorErrorFlags.Add(flag.ToLocalizedString());
                    }
                }
            }

            // Returns a new, possibly empty list on each call; it is empty when no masked flag is
            // set.
            return sensorErrorFlags;
        }

        /// <summary>
        /// Unlike ToLantariaError, this also lists flags outside both masks, such as Dsync and Tedge.
        /// </summary>
        public static IEnumerable<string> ToFlagList(this XmcDataFlags flags)
        {
            var dataFlagStrings = new List<string>();

            foreach (var flag in Enum.GetValues(typeof(XmcDataFlags)).Cast<XmcDataFlags>())
            {
                // check if flag is set
                if ((flags & flag) != 0)
                {
                    dataFlagStrings.Add(flag.ToLocalizedString());
                }
            }

            // Empty when no defined flag bit is set in the input.
            return dataFlagStrings;
        }

        /// <summary>
        /// Accepts exactly one named value. A combination of flags or an undefined number reaches
        /// the default branch and throws ArgumentException. The list methods pass values taken from
        /// Enum.GetValues, so each of those values needs a case here.
        /// </summary>
        public static string ToLocalizedString(this XmcDataFlags flags)
        {
            switch (flags)
            {
                case XmcDataFlags.None:
                    return XmcProperties.Resources.DataFlag_None;
                case XmcDataFlags.Assocf:
                    return XmcProperties.Resources.DataFlag_Assocf;
                case XmcDataFlags.Das:
                    return XmcProperties.Resources.DataFlag_Das;
                case XmcDataFlags.Dase:
                    return XmcProperties.Resources.DataFlag_Dase;
                case XmcDataFlags.Dsync:
                    return XmcProperties.Resources.DataFlag_Dsync;
                case XmcDataFlags.Eoas:
                    return XmcProperties.Resources.DataFlag_Eoas;
                case XmcDataFlags.Eodna:
                    return XmcProperties.Resources.DataFlag_Eodna;
                case XmcDataFlags.Idna:
                    return XmcProperties.Resources.DataFlag_Idna;
                case XmcDataFlags.Midme:
                    return XmcProperties.Resources.DataFlag_Midme;
                case XmcDataFlags.Msc:
                    return XmcProperties.Resources.DataFlag_Msc;
                case XmcDataFlags.Oorh:
                    return XmcProperties.Resources.DataFlag_Oorh;
                case XmcDataFlags.Oorl:
                    return XmcProperties.Resources.DataFlag_Oorl;
                case XmcDataFlags.Risat:
                    return XmcProperties.Resources.DataFlag_Risat;
                case XmcDataFlags.Sat:
                    return XmcProperties.Resources.DataFlag_Sat;
                case XmcDataFlags.Socf:
                    return XmcProperties.Resources.DataFlag_Socf;
                case XmcDataFlags.Tedge:
                    return XmcProperties.Resources.DataFlag_Tedge;
                case XmcDataFlags.OutOfScale:
                    return XmcProperties.Resources.DataFlag_OutOfScale;
                default:
                    throw new ArgumentException("Invalid identifier");
            }
        }

        #endregion //Methods
    }
}

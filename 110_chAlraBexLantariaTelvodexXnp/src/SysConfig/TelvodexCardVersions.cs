/*
 * Gives each card component a fixed enumerated identity and adds two extension methods over it.
 * One method maps a component to its localized display text from the project resources. The other
 * reports whether that component is flagged sensitive. Both switch over every named member and
 * throw NotSupportedException for any other value, so adding a member means extending both
 * switches.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.SysConfig
{
    public static class TelvodexCardVersions
    {
        #region Types

        /// <summary>
        /// Members take implicit values by position, from 0 for AddOn up to 11 for
        /// IocrPiggyBackAssembly. Inserting or reordering a member shifts every value after it, so
        /// new members belong at the end.
        /// </summary>
        public enum ComponentId
        {
            //Keep ordering to be backward compatible.
            AddOn,
            Applications,
            BaseSystem,
            BootLoader,
            TelvodexHardware,
            TelvodexBoardPcb,
            TelvodexBoardAssembly,
            IocrHardware,
            IocrBaseBoardPcb,
            IocrBaseBoardAssembly,
            IocrPiggyBackPcb,
            IocrPiggyBackAssembly,
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the resource text for each component by direct lookup, with one resource
        /// property per member. A value outside the twelve named members, for example
        /// (ComponentId)12, reaches the default branch and throws NotSupportedException rather than
        /// returning null or an empty string.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It is a switch/case.")]
        public static string ToLocalizedString(this ComponentId value)
        {
            switch (value)
            {
                case ComponentId.AddOn:
                    return Properties.Resources.TelvoDexCardVersions_ComponentId_AddOn;
                case ComponentId.Applications:
                    return Properties.Resources.TelvoDexCardVersions_ComponentId_Applications;
                case ComponentId.BaseSystem:
                    return Properties.Resources.TelvoDexCardVersions_ComponentId_BaseSystem;
                case ComponentId.BootLoader:
                    return Properties.Resources.TelvoDexCardVersions_ComponentId_BootLoader;
                case ComponentId.TelvodexHardware:
                    return Properties.Resources.TelvoDexCardVersions_ComponentId_TelvoDexHardware;
                case ComponentId.TelvodexBoardPcb:
                    return Properties.Resources.TelvoDexCardVersions_ComponentId_TelvoDexBoardPcb;
                case ComponentId.TelvodexBoardAssembly:
                    return Properties.Resources.TelvoDexCardVersions_ComponentId_TelvoDexBoardAssembly;
                case ComponentId.IocrHardware:
                    return Properties.Resources.TelvoDexCardVersions_ComponentId_IocRHardware;
                case ComponentId.IocrBaseBoardPcb:
                    return Properties.Resources.TelvoDexCardVersions_ComponentId_IocRBaseBoardPcb;
                case ComponentId.IocrBaseBoardAssembly:
                    return Properties.Resources.TelvoDexCardVersions_ComponentId_IocRBaseBoardAssembly;
                case ComponentId.IocrPiggyBackPcb:
                    return Properties.Resources.TelvoDexCardVersions_ComponentId_IocRPiggyBackPcb;
                case ComponentId.IocrPiggyBackAssembly:
                    return Properties.Resources.TelvoDexCardVersions_ComponentId_IocRPiggyBackAssembly;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Classifies a component as sensitive or not, and of the twelve members only BootLoader
        /// yields true. Unlisted values throw NotSupportedException, as in ToLocalizedString, so a
        /// caller cannot treat an unknown component as not sensitive by default.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It is a switch/case.")]
        public static bool IsSensitive(this ComponentId value)
        {
            switch (value)
            {
                case ComponentId.AddOn:
                    return false;
                case ComponentId.Applications:
                    return false;
                case ComponentId.BaseSystem:
                    return false;
                case ComponentId.BootLoader:
                    return true;
                case ComponentId.TelvodexHardware:
                    return false;
                case ComponentId.TelvodexBoardPcb:
                    return false;
                case ComponentId.TelvodexBoardAssembly:
                    return false;
                case ComponentId.IocrHardware:
                    return false;
                case ComponentId.IocrBaseBoardPcb:
                    return false;
                case ComponentId.IocrBaseBoardAssembly:
                    return false;
                case ComponentId.IocrPiggyBackPcb:
                    return false;
                case ComponentId.IocrPiggyBackAssembly:
                    return false;
                // Reached only for values without a named member. Throwing here keeps an unknown
                // component from silently counting as not sensitive.
                default:
                    throw new NotSupportedException();
            }
        }
        #endregion
    }
}

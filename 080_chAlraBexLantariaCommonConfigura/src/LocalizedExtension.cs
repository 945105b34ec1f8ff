/*
 * Extension methods that turn four enums into display strings from resource classes: rotation
 * direction, view direction, edge of detection and shaft reversible unit base. Each switch covers
 * the named members and throws NotSupportedException for any other value, such as an integer cast
 * to the enum.
 */
using System;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public static class LocalizedExtension
    {
        /// <summary>
        /// A member added to RotationDirection needs its own case here; without one, calls with
        /// that value throw.
        /// </summary>
        public static string GetLocalizedString(this RotationDirection rotationDirection)
        {
            switch (rotationDirection)
            {
                case RotationDirection.NotApplicable:
                    return ch.AlraBex.Lantaria.Properties.Resources.RotationDirection_NotApplicable;
                case RotationDirection.Clockwise:
                    return ch.AlraBex.Lantaria.Properties.Resources.RotationDirection_Clockwise;
                case RotationDirection.CounterClockwise:
                    return ch.AlraBex.Lantaria.Properties.Resources.RotationDirection_CounterClockwise;
                case RotationDirection.Both:
                    return ch.AlraBex.Lantaria.Properties.Resources.RotationDirection_Both;
                default:
                    // Reached by any value outside the four cases, for example
                    // (RotationDirection)42.
                    throw new NotSupportedException();
            }
        }

        public static string GetLocalizedString(this ViewDirection viewDirection)
        {
            switch (viewDirection)
            {
                case ViewDirection.NotApplicable:
                    return ch.AlraBex.Lantaria.Properties.Resources.ViewDirection_NotApplicable;
                case ViewDirection.DriverToDriven:
                    return ch.AlraBex.Lantaria.Properties.Resources.ViewDirection_DriverToDriven;
                case ViewDirection.DrivenToDriver:
                    return ch.AlraBex.Lantaria.Properties.Resources.ViewDirection_DrivenToDriver;
                case ViewDirection.Both:
                    return ch.AlraBex.Lantaria.Properties.Resources.ViewDirection_Both;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Unlike the other three methods, this one reads from the Base resource class of the
        /// common localization package. Rising returns the entry named EdgeOfDetection_Raising.
        /// </summary>
        public static string GetLocalizedString(this EdgeOfDetection edgeOfDetection)
        {
            switch (edgeOfDetection)
            {
                case EdgeOfDetection.Rising:
                    return Base.EdgeOfDetection_Raising;
                case EdgeOfDetection.Falling:
                    return Base.EdgeOfDetection_Falling;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Only ZeroBased and OneBased have strings; any other value throws.
        /// </summary>
        public static string GetLocalizedString(this ShaftReversibleUnitBase reversibleUnitBase)
        {
            switch (reversibleUnitBase)
            {
                case ShaftReversibleUnitBase.ZeroBased:
                    return ch.AlraBex.Lantaria.Properties.Resources.ShaftReversibleUnitBase_ZeroBased;
                case ShaftReversibleUnitBase.OneBased:
                    return ch.AlraBex.Lantaria.Properties.Resources.ShaftReversibleUnitBase_OneBased;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}

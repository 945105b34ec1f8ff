/*
 * Extension methods on Vm600RackType map the System and SlimLine values to a localized display
 * name and to the usable slot numbers kept on Vm600Rack.
 */
using System;
using Vm600 = ch.AlraBex.Lantaria.Common.Configuration.Vm600;

namespace ch.AlraBex.Lantaria.Common.Configuration.Vm600;

public static class Vm600RackTypeExtension
{
    public static string ToLocalizedString(this Vm600RackType type)
    {
        switch (type)
        {
            case Vm600RackType.System:
                return Properties.Resources.Vm600RackType_System;
            case Vm600RackType.SlimLine:
                return Properties.Resources.Vm600RackType_SlimLine;
            default:
                // Any other value, including an undefined integer cast to the enum, throws instead
                // of returning null.
                throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Gets the usable slot numbers available for the rack type
    /// </summary>
    public static int[] GetUsableSlotNumbers(this Vm600RackType type)
    {
        // Vm600RackCompatibleCard.GetUsableSlotNumbers passes this array, with the rack type, to
        // each card's own slot selection.
        switch (type)
        {
            case Vm600RackType.System:
                return Vm600.Vm600Rack.SystemUsableSlots;
            case Vm600RackType.SlimLine:
                return Vm600.Vm600Rack.SlimLineUsableSlots;
            default:
                throw new NotSupportedException();
        }
    }
}

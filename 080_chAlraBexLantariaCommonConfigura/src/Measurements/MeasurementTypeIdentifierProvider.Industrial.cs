/*
 * Decides which physical quantities a measurement may use for a given input channel. The
 * integration rules themselves are left to IntegratedMeasurementProvider; this class only adds the
 * protection switch and a fallback.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements;

public class PhysicalQuantitiesHelper
{
    public static IEnumerable<PhysicalQuantity> GetMeasurementPossiblePhysicalQuantities (
     PhysicalQuantity  inputChannelPhysicalQuantity,
     bool isProtection)
    {
        // Outside protection, the channel's own quantity is the only choice and the provider is
        // not consulted.
        if (!isProtection)
        {
            return [ inputChannelPhysicalQuantity ];
        }

        return GetMeasurementPossiblePhysicalQuantities(inputChannelPhysicalQuantity);
    }

    public static IEnumerable<PhysicalQuantity> GetMeasurementPossiblePhysicalQuantities
    (PhysicalQuantity inputChannelPhysicalQuantity)
    {
        // When the provider returns null, the channel's own quantity becomes the single result, so
        // this method never returns null.
        return IntegratedMeasurementProvider.GetMeasurementPossiblePhysicalQuantities(inputChannelPhysicalQuantity)
            ?? [inputChannelPhysicalQuantity];
    }

    public static int GetIntegrationCount(PhysicalQuantity source, PhysicalQuantity target)
        => IntegratedMeasurementProvider.GetIntegrationCount(source, target);
}

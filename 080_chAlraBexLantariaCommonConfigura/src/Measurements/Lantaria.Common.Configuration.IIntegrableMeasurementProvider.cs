/*
 * Declares a prioritized provider that says whether it applies to one physical quantity or a
 * source-target pair, counts integrations from source to target, and lists quantities for a base
 * one.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements;

    public interface IIntegrableMeasurementProvider
    {
        int Priority { get; }

        bool IsApplicable(PhysicalQuantity source, PhysicalQuantity target);

        bool IsApplicable(PhysicalQuantity physicalQuantity);

        int GetIntegrationCount(PhysicalQuantity source, PhysicalQuantity target);

        IEnumerable<PhysicalQuantity> GetPhysicalQuantities(PhysicalQuantity basePhysicalQuantity);
    }

/*
 * Maps a measurement type identifier to its physical quantity by testing it against identifier
 * sets and single identifiers from HydroGlobalProvider in a fixed order. The first match wins, and
 * an identifier that matches nothing throws ArgumentOutOfRangeException.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Configuration.DataEntities.PhysicalQuantityProvider;

public class PhysicalQuantityProvider
{
    /// <summary>
    /// Shared instance; the class keeps no state, and its implicit constructor stays public.
    /// </summary>
    public static PhysicalQuantityProvider Instance { get; } = new();

    public PhysicalQuantity GetPhysicalQuantity(Guid measurementTypeIdentifier)
    {
        if (HydroGlobalProvider.LayerAirgapMeasurementsId.Contains(measurementTypeIdentifier) ||
            HydroGlobalProvider.AirgapProbeMeasurementsId.Contains(measurementTypeIdentifier))
        {
            return SystemUnitsProvider.PhysicalQuantities.Airgap;
        }

        // This test comes before the flux probe set, so the THD identifier maps to Ratio even if
        // that set also contains it.
        if (HydroGlobalProvider.DataEntityFluxProbeTotalHarmonicDistortionMeasurementId.Equals(measurementTypeIdentifier))
        {
            return SystemUnitsProvider.PhysicalQuantities.Ratio;
        }

        // Correlation distance and probe shape get the same quantity as the raw flux probe
        // measurements.
        if (HydroGlobalProvider.FluxProbeMeasurementsId.Contains(measurementTypeIdentifier) ||
            HydroGlobalProvider.DataEntityFluxLayerCorrelationDistanceMeasurementId.Equals(measurementTypeIdentifier) ||
            HydroGlobalProvider.DataEntityFluxProbeShapeMeasurementId.Equals(measurementTypeIdentifier))
        {
            return SystemUnitsProvider.PhysicalQuantities.MagneticFlux;
        }

        if (HydroGlobalProvider.DataEntityFluxLayerCorrelationCoefficientMeasurementId.Equals(measurementTypeIdentifier))
        {
            return SystemUnitsProvider.PhysicalQuantities.Generic;
        }

        // Reached for any identifier not in the groups above.
        throw new ArgumentOutOfRangeException(nameof(measurementTypeIdentifier), "Unsupported measurement type");
    }
}

/*
 * Picks a hydro entity's nominal value by measurement type. Airgap types yield NominalAirgap and
 * flux types yield NominalMagneticFlux from the processing block, Unknown yields null, and any
 * other type throws. The cast requires the processing block to be a HydroProcessingBlockBase.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
    public static class HydroSeriesConfigurationHelper
    {
        public static PhysicalValue GetNominalValue(HydroDataEntity entity)
        {
            switch (entity.MeasurementType)
            {
                case MeasurementType.AirgapProbeMeasurement:
                case MeasurementType.LayerAirgapMeasurement:
                    return ((HydroProcessingBlockBase) entity.ProcessingBlock).NominalAirgap;
                case MeasurementType.FluxProbeMeasurement:
                case MeasurementType.LayerFluxMeasurement:
                    return ((HydroProcessingBlockBase) entity.ProcessingBlock).NominalMagneticFlux;
                case MeasurementType.Unknown:
                    return null;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}

using System;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Configuration.DataEntities;

/// <summary>
/// Singleton; the private constructor keeps Instance as the only object.
/// </summary>
public class QualifierProvider
{
    private QualifierProvider()
    {
    }

    public static QualifierProvider Instance { get; } = new();

    /// <summary>
    /// Returns null for the three flux measurements listed below and the true-peak rectifier for
    /// every other entity.
    /// </summary>
    public Rectifier GetQualifier(HydroDataEntity dataEntity)
    {
        if (dataEntity == null)
        {
            throw new ArgumentNullException(nameof(dataEntity), "The data entity must not be null");
        }

        // These are measurements where non-standard Rectifiers are necessary.
        // Fortunately, in all of these cases the rectifier is irrelevant because the source is already processed 
        // (e.g. DEMOD, PAR) ,i.e. already includes the desired rectification (true peak)
        if (dataEntity.MeasurementIdentifier ==
            HydroGlobalProvider.DataEntityFluxProbeTotalHarmonicDistortionMeasurementId ||
            dataEntity.MeasurementIdentifier ==
            HydroGlobalProvider.DataEntityFluxLayerCorrelationCoefficientMeasurementId ||
            dataEntity.MeasurementIdentifier == HydroGlobalProvider.DataEntityFluxLayerCorrelationDistanceMeasurementId)
        {
            // Callers must accept a null rectifier for these measurements.
            return null;
        }

        return SystemRectifierProvider.TimeDomain.TruePeak.Peak;
    }
}

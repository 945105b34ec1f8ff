/*
 * Picks a range-computing strategy for each Hydro data entity by looking up its measurement
 * identifier in a fixed table, then hands both the default maximum and the default minimum full
 * display value request to that strategy. Probe gap measurements are resolved from the probe's
 * rotor signature entity, many layer and probe shape measurements use the processing block's
 * nominal airgap, and flux measurements go to the flux computers. The singleton and its table are
 * built together during static initialization, and every later call only reads the table.
 * Identifiers absent from the table yield null instead of an error.
 */
using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.DataEntities.Fdr.Probe;
using System;
using System.Collections.Generic;
using X = ch.AlraBex.Lantaria.Configuration.DataEntities.Fdr;
using XX = ch.AlraBex.Lantaria.Configuration.DataEntities.Fdr.Flux;
using XXX = ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.DataEntities.Fdr.Layer;

namespace ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.DataEntities.Fdr
{
    /// <summary>
    /// All concrete Hydro Fdr resolven implementations.
    /// </summary>
    internal class FdrResolver : IFdrComputer
    {
        /// <summary>
        /// Singleton for the <see cref="FdrResolver"/>.
        /// </summary>
        public static IFdrComputer Instance => _instance;

        /// <summary>
        /// Built during type initialization, so the table below exists before Instance first
        /// returns; a failure while building it surfaces on the first access to Instance.
        /// </summary>
        private static readonly FdrResolver _instance = new FdrResolver();


        /// <summary>
        /// Keys must be distinct, because the collection initializer calls Add and a repeated
        /// identifier would throw while the singleton is being created. Entries that share a
        /// computer type still get their own instances. The last entry's XX alias and X.Flux name
        /// the same namespace, so it resolves to the same NominalFluxFdrComputer type as the flux
        /// probe entries.
        /// </summary>
        private readonly Dictionary<Guid, IFdrComputer> _fdrComputers = new Dictionary<Guid, IFdrComputer>
        {
            {HydroGlobalProvider.DataEntityProbeRotorSignatureMeasurementId, new RotorSignatureFdrComputer()},
            {HydroGlobalProvider.DataEntityProbeRotorShapeMeasurementId, new RotorShapeFdrComputer()},

            {HydroGlobalProvider.DataEntityProbeAverageGapMeasurementId, new AverageGapFdrComputer()},
            {HydroGlobalProvider.DataEntityProbePoleNGapMeasurementId, new PoleNGapFdrComputer()},
            {HydroGlobalProvider.DataEntityProbeMinimumGapMeasurementId, new PoleNGapFdrComputer()},
            {HydroGlobalProvider.DataEntityProbeMaximumGapMeasurementId, new PoleNGapFdrComputer()},

            {HydroGlobalProvider.DataEntityProbeRotorEccentricityMeasurementId, new NominalGapFdrComputer()},
            {HydroGlobalProvider.DataEntityProbeRotorEllipticityMeasurementId, new NominalGapFdrComputer()},
            {HydroGlobalProvider.DataEntityProbeRotorRoundnessMeasurementId, new NominalGapFdrComputer()},

            {HydroGlobalProvider.DataEntityLayerRotorSignatureMeasurementId, new XXX.RotorSignatureFdrComputer()},
            {HydroGlobalProvider.DataEntityLayerAverageGapMeasurementId, new XXX.AvgGapFdrComputer()},
            {HydroGlobalProvider.DataEntityLayerMinimumGapMeasurementId, new NominalGapFdrComputer()},
            {HydroGlobalProvider.DataEntityLayerMaximumGapMeasurementId, new NominalGapFdrComputer()},
            {HydroGlobalProvider.DataEntityLayerPoleNGapMeasurementId, new NominalGapFdrComputer()},
            {HydroGlobalProvider.DataEntityLayerRotorEccentricityMeasurementId, new NominalGapFdrComputer()},
            {HydroGlobalProvider.DataEntityLayerRotorEllipticityMeasurementId, new NominalGapFdrComputer()},
            {HydroGlobalProvider.DataEntityLayerRotorRoundnessMeasurementId, new NominalGapFdrComputer()},
            {HydroGlobalProvider.DataEntityLayerStatorEccentricityMeasurementId, new NominalGapFdrComputer()},
            {HydroGlobalProvider.DataEntityLayerStatorEllipticityMeasurementId, new NominalGapFdrComputer()},
            {HydroGlobalProvider.DataEntityLayerStatorRoundnessMeasurementId, new NominalGapFdrComputer()},
            {HydroGlobalProvider.DataEntityLayerStatorShapeMeasurementId, new NominalGapFdrComputer()},

            {HydroGlobalProvider.DataEntityFluxProbeShapeMeasurementId, new X.Flux.NominalFluxFdrComputer()},
            {HydroGlobalProvider.DataEntityFluxProbeSignatureMeasurementId, new X.Flux.NominalFluxFdrComputer()},
            {HydroGlobalProvider.DataEntityFluxProbePoleNFluxMeasurementId, new X.Flux.NominalFluxFdrComputer()},
            {HydroGlobalProvider.DataEntityFluxProbeMinimumFluxMeasurementId, new X.Flux.NominalFluxFdrComputer()},
            {HydroGlobalProvider.DataEntityFluxProbeMaximumFluxMeasurementId, new X.Flux.NominalFluxFdrComputer()},
            {HydroGlobalProvider.DataEntityFluxProbeAverageFluxMeasurementId, new X.Flux.NominalFluxFdrComputer()},

            {HydroGlobalProvider.DataEntityFluxProbeTotalHarmonicDistortionMeasurementId, new X.Flux.TotalHarmonicDistortionFdrComputer()},
            {HydroGlobalProvider.DataEntityFluxLayerCorrelationCoefficientMeasurementId, new X.FluxLayer.GenericRadioFdrComputer()},
            {HydroGlobalProvider.DataEntityFluxLayerCorrelationDistanceMeasurementId, new XX.NominalFluxFdrComputer()}
        };


        /// <inheritdoc />
        public PhysicalValue ComputeDefaultMaxFdr(HydroDataEntity dataEntity)
        {
            // A null dataEntity fails here when the identifier is read. Any known identifier is
            // delegated, and the chosen computer may itself return null or throw, for example on
            // an unexpected entity or parent type.
            if (this._fdrComputers.ContainsKey(dataEntity.MeasurementIdentifier))
            {
                return this._fdrComputers[dataEntity.MeasurementIdentifier].ComputeDefaultMaxFdr(dataEntity);
            }

            // Null tells the caller that no default maximum is defined for this measurement, and
            // is not a zero value.
            return null;
        }

        /// <inheritdoc />
        public PhysicalValue ComputeDefaultMinFdr(HydroDataEntity dataEntity)
        {
            if (this._fdrComputers.ContainsKey(dataEntity.MeasurementIdentifier))
            {
                // Looked up again with the same key, so whatever is returned always comes from the
                // same computer that ComputeDefaultMaxFdr uses.
                return this._fdrComputers[dataEntity.MeasurementIdentifier].ComputeDefaultMinFdr(dataEntity);
            }

            // Unknown identifiers give null here too, which keeps the two bounds consistent.
            return null;
        }
    }
}

/*
 * Holds the fixed identifiers for the hydro measurement data entities, groups them into arrays by
 * kind, and builds factories, sort ranks and a classifier on those groups. Nearly every Guid is
 * parsed from a StringTable entry when the class is first touched, so one bad entry fails the
 * whole type initialization rather than a single lookup. The grouped arrays, the default entity
 * factories, DataEntitiesSortOrder and PoleGapGroupsChild all read the Guid fields, and
 * GetMeasurementType answers by searching four of the arrays in turn. The static constructor
 * registers this class's resources after every field initializer has run, and calling the empty
 * Register method is enough to run it.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    /// <summary>
    /// Definition of all entities and it's measurements
    /// </summary>
    public static class HydroGlobalProvider
    {
        #region constants and fields

        /// <summary>
        /// Parsed with new Guid(string), which throws FormatException for text not in a Guid
        /// format; inside a static initializer that surfaces as a TypeInitializationException on
        /// the first use of any member of this class.
        /// </summary>
        public static readonly DeviceType DeviceType = new DeviceType(new Guid(global::StringTable.Get(18751)));

        /// <summary>
        /// Unlike the other ids, this one is built from a literal, so it does not depend on the
        /// string table.
        /// </summary>
        public static readonly PackageIdentifier PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("f977538e-ab30-438b-97d1-3331a3039e72"));

        /// <summary>
        /// A const is copied into calling assemblies at compile time, so a changed value only
        /// reaches them once they are rebuilt.
        /// </summary>
        public const int PROBE_SORT_INDEX = 0;

        /// <summary>
        /// Static fields initialize in textual order, so every Guid field must stay above the
        /// arrays and dictionaries that copy it; moved below them, those collections would capture
        /// Guid.Empty. The factory lambdas read the fields only when invoked, so they do not depend
        /// on this order.
        /// </summary>
        public static readonly Guid DataEntityLayerPoleNGapMeasurementId = new Guid(global::StringTable.Get(18913));

        public static readonly Guid DataEntityLayerRotorSignatureMeasurementId = new Guid(global::StringTable.Get(18539));

        public static readonly Guid DataEntityLayerMinimumGapMeasurementId = new Guid(global::StringTable.Get(18582));

        public static readonly Guid DataEntityLayerMaximumGapMeasurementId = new Guid(global::StringTable.Get(18603));

        public static readonly Guid DataEntityLayerAverageGapMeasurementId = new Guid(global::StringTable.Get(18246));

        public static readonly Guid DataEntityLayerRotorEccentricityMeasurementId = new Guid(global::StringTable.Get(18273));

        public static readonly Guid DataEntityLayerRotorRoundnessMeasurementId = new Guid(global::StringTable.Get(18236));

        public static readonly Guid DataEntityLayerRotorEllipticityMeasurementId = new Guid(global::StringTable.Get(18391));

        public static readonly Guid DataEntityLayerStatorEccentricityMeasurementId = new Guid(global::StringTable.Get(18418));

        public static readonly Guid DataEntityLayerStatorRoundnessMeasurementId = new Guid(global::StringTable.Get(18317));

        public static readonly Guid DataEntityLayerStatorEllipticityMeasurementId = new Guid(global::StringTable.Get(18344));

        public static readonly Guid DataEntityLayerStatorShapeMeasurementId = new Guid(global::StringTable.Get(17987));

        public static readonly Guid DataEntityProbePoleNGapMeasurementId = new Guid(global::StringTable.Get(17950));

        public static readonly Guid DataEntityProbeRotorSignatureMeasurementId = new Guid(global::StringTable.Get(17740));

        public static readonly Guid DataEntityProbeMinimumGapMeasurementId = new Guid(global::StringTable.Get(17672));

        public static readonly Guid DataEntityProbeMaximumGapMeasurementId = new Guid(global::StringTable.Get(30716));

        public static readonly Guid DataEntityProbeAverageGapMeasurementId = new Guid(global::StringTable.Get(30602));

        public static readonly Guid DataEntityProbeRotorEccentricityMeasurementId = new Guid(global::StringTable.Get(30629));

        public static readonly Guid DataEntityProbeRotorRoundnessMeasurementId = new Guid(global::StringTable.Get(30272));

        public static readonly Guid DataEntityProbeRotorEllipticityMeasurementId = new Guid(global::StringTable.Get(26801));

        public static readonly Guid DataEntityProbeRotorShapeMeasurementId = new Guid(global::StringTable.Get(26444));

        public static readonly Guid DataEntityFluxProbeShapeMeasurementId = new Guid(global::StringTable.Get(26471));

        public static readonly Guid DataEntityFluxProbeSignatureMeasurementId = new Guid(global::StringTable.Get(26370));

        public static readonly Guid DataEntityFluxProbePoleNFluxMeasurementId = new Guid(global::StringTable.Get(26589));

        public static readonly Guid DataEntityFluxProbeMinimumFluxMeasurementId = new Guid(global::StringTable.Get(26616));

        public static readonly Guid DataEntityFluxProbeMaximumFluxMeasurementId = new Guid(global::StringTable.Get(26515));

        public static readonly Guid DataEntityFluxProbeAverageFluxMeasurementId = new Guid(global::StringTable.Get(26542));

        public static readonly Guid DataEntityFluxProbeTotalHarmonicDistortionMeasurementId = new Guid(global::StringTable.Get(26185));

        public static readonly Guid DataEntityFluxLayerCorrelationCoefficientMeasurementId = new Guid(global::StringTable.Get(26212));

        public static readonly Guid DataEntityFluxLayerCorrelationDistanceMeasurementId = new Guid(global::StringTable.Get(26165));

        public static readonly Guid DataEntityFluxLayerPoleNFluxMeasurementId = new Guid(global::StringTable.Get(26309));

        public static readonly Guid DataEntityFluxLayerMinimumFluxMeasurementId = new Guid(global::StringTable.Get(26240));

        public static readonly Guid DataEntityFluxLayerMaximumFluxMeasurementId = new Guid(global::StringTable.Get(25926));

        public static readonly Guid DataEntityFluxLayerAverageFluxMeasurementId = new Guid(global::StringTable.Get(25953));

        /// <summary>
        /// Searched first by GetMeasurementType; it holds the same two ids as
        /// FluxLayerMeasurementsId, and neither id appears in the other three arrays that method
        /// searches.
        /// </summary>
        public static readonly Guid[] LayerFluxMeasurementsId = new[]
        {
            DataEntityFluxLayerCorrelationCoefficientMeasurementId,
            DataEntityFluxLayerCorrelationDistanceMeasurementId
        };

        /// <summary>
        /// All twelve layer airgap ids, per-pole and stator ones included; GetMeasurementType maps
        /// any of them to LayerAirgapMeasurement.
        /// </summary>
        public static readonly Guid[] LayerAirgapMeasurementsId = new[]
        {
            DataEntityLayerPoleNGapMeasurementId,
            DataEntityLayerRotorSignatureMeasurementId,
            DataEntityLayerMinimumGapMeasurementId,
            DataEntityLayerMaximumGapMeasurementId,
            DataEntityLayerAverageGapMeasurementId,
            DataEntityLayerRotorEccentricityMeasurementId,
            DataEntityLayerRotorRoundnessMeasurementId,
            DataEntityLayerRotorEllipticityMeasurementId,
            DataEntityLayerStatorEccentricityMeasurementId,
            DataEntityLayerStatorRoundnessMeasurementId,
            DataEntityLayerStatorEllipticityMeasurementId,
            DataEntityLayerStatorShapeMeasurementId
        };

        /// <summary>
        /// Seven flux probe ids, which GetMeasurementType maps to FluxProbeMeasurement.
        /// </summary>
        public static readonly Guid[] FluxProbeMeasurementsId = new[]
        {
            DataEntityFluxProbeShapeMeasurementId,
            DataEntityFluxProbeSignatureMeasurementId,
            DataEntityFluxProbePoleNFluxMeasurementId,
            DataEntityFluxProbeMinimumFluxMeasurementId,
            DataEntityFluxProbeMaximumFluxMeasurementId,
            DataEntityFluxProbeAverageFluxMeasurementId,
            DataEntityFluxProbeTotalHarmonicDistortionMeasurementId
        };

        /// <summary>
        /// Nine airgap probe ids; there are no probe stator ids, so the probe side has no stator
        /// entries here or in the stator groups below.
        /// </summary>
        public static readonly Guid[] AirgapProbeMeasurementsId = new[]
        {
            DataEntityProbePoleNGapMeasurementId,
            DataEntityProbeRotorSignatureMeasurementId,
            DataEntityProbeMinimumGapMeasurementId,
            DataEntityProbeMaximumGapMeasurementId,
            DataEntityProbeAverageGapMeasurementId,
            DataEntityProbeRotorEccentricityMeasurementId,
            DataEntityProbeRotorRoundnessMeasurementId,
            DataEntityProbeRotorEllipticityMeasurementId,
            DataEntityProbeRotorShapeMeasurementId
        };

        /// <summary>
        /// Each of these pair groups holds the layer id first and the matching probe id second, so
        /// one array covers both node kinds for a single quantity.
        /// </summary>
        public static readonly Guid[] AirgapLayerAndProbeGapPerPoleMeasurementsId = new[]
        {
            DataEntityLayerPoleNGapMeasurementId,
            DataEntityProbePoleNGapMeasurementId
        };

        public static readonly Guid[] AirgapLayerAndProbeMaximumGapMeasurementsId = new[]
        {
            DataEntityLayerMaximumGapMeasurementId,
            DataEntityProbeMaximumGapMeasurementId
        };

        public static readonly Guid[] AirgapLayerAndProbeMinimumGapMeasurementsId = new[]
        {
            DataEntityLayerMinimumGapMeasurementId,
            DataEntityProbeMinimumGapMeasurementId
        };

        public static readonly Guid[] AirgapLayerAndProbeAverageGapMeasurementsId = new[]
        {
            DataEntityLayerAverageGapMeasurementId,
            DataEntityProbeAverageGapMeasurementId
        };

        public static readonly Guid[] AirgapLayerAndProbeRotorEccentricityMeasurementsId = new[]
        {
            DataEntityLayerRotorEccentricityMeasurementId,
            DataEntityProbeRotorEccentricityMeasurementId
        };

        /// <summary>
        /// Circularity in this name and in the stator group below is served by the Roundness ids.
        /// </summary>
        public static readonly Guid[] AirgapLayerAndProbeRotorCircularityMeasurementsId = new[]
        {
            DataEntityLayerRotorRoundnessMeasurementId,
            DataEntityProbeRotorRoundnessMeasurementId
        };

        public static readonly Guid[] AirgapLayerAndProbeRotorEllipticityMeasurementsId = new[]
        {
            DataEntityLayerRotorEllipticityMeasurementId,
            DataEntityProbeRotorEllipticityMeasurementId
        };

        /// <summary>
        /// The three stator groups hold a single layer id each, because only layers define stator
        /// ids.
        /// </summary>
        public static readonly Guid[] AirgapLayerAndProbeStatorEccentricityMeasurementsId = new[]
        {
            DataEntityLayerStatorEccentricityMeasurementId
        };

        public static readonly Guid[] AirgapLayerAndProbeStatorCircularityMeasurementsId = new[]
        {
            DataEntityLayerStatorRoundnessMeasurementId
        };

        public static readonly Guid[] AirgapLayerAndProbeStatorEllipticityMeasurementsId = new[]
        {
            DataEntityLayerStatorEllipticityMeasurementId
        };

        /// <summary>
        /// Despite Gap in these four names, they hold the flux layer and flux probe ids for
        /// per-pole, maximum, minimum and average flux.
        /// </summary>
        public static readonly Guid[] FluxLayerAndProbeGapPerPoleMeasurementsId = new[]
        {
            DataEntityFluxLayerPoleNFluxMeasurementId,
            DataEntityFluxProbePoleNFluxMeasurementId
        };

        public static readonly Guid[] FluxLayerAndProbeMaximumGapMeasurementsId = new[]
        {
            DataEntityFluxLayerMaximumFluxMeasurementId,
            DataEntityFluxProbeMaximumFluxMeasurementId,
        };

        public static readonly Guid[] FluxLayerAndProbeMinimumGapMeasurementsId = new[]
        {
            DataEntityFluxLayerMinimumFluxMeasurementId,
            DataEntityFluxProbeMinimumFluxMeasurementId,
        };

        public static readonly Guid[] FluxLayerAndProbeAverageGapMeasurementsId = new[]
        {
            DataEntityFluxLayerAverageFluxMeasurementId,
            DataEntityFluxProbeAverageFluxMeasurementId
        };

        /// <summary>
        /// Only the flux probe defines a total harmonic distortion id, so this group has one
        /// member.
        /// </summary>
        public static readonly Guid[] FluxLayerAndProbeTotalHarmonicDistortion = new[]
        {
            DataEntityFluxProbeTotalHarmonicDistortionMeasurementId,
        };

        public static readonly Guid[] FluxLayerCorrelationDistance = new[]
        {
            DataEntityFluxLayerCorrelationDistanceMeasurementId,
        };

        public static readonly Guid[] FluxLayerCorrelationCoefficient = new[]
        {
            DataEntityFluxLayerCorrelationCoefficientMeasurementId,
        };

        /// <summary>
        /// Same contents and order as LayerFluxMeasurementsId, but a separate array instance;
        /// readonly fixes only the reference, so changing an element of one leaves the other as it
        /// is.
        /// </summary>
        public static readonly Guid[] FluxLayerMeasurementsId = new[]
        {
            DataEntityFluxLayerCorrelationCoefficientMeasurementId,
            DataEntityFluxLayerCorrelationDistanceMeasurementId
        };

        #endregion

        #region construction

        /// <summary>
        /// Runs once, after all the field initializers above, on the first access to any static
        /// member of the class.
        /// </summary>
        static HydroGlobalProvider()
        {
            // ResourceManager(Type) looks for resources named after this type's full name in its
            // assembly; the manager is then handed to the shared helper under a key read from the
            // string table.
            var resourceManager = new ResourceManager(typeof(HydroGlobalProvider));
            LantariaResourceHelper.RegisterResourceProvider(global::StringTable.Get(25916), resourceManager);
        }

        /// <summary>
        /// Empty; calling it is a static member access, which runs the static constructor, and with
        /// it all field parsing and the resource registration, if they have not run yet.
        /// </summary>
        internal static void Register()
        {
        }
        #endregion

        #region public static members

        /// <summary>
        /// Factories rather than instances: each call builds a fresh entity, so no two callers
        /// share one entity object. Eleven layer entries; the per-pole gap id has no factory here
        /// and is reached per node type through PoleGapGroupsChild.
        /// </summary>
        public static readonly Func<HydroDataEntity>[] DefaultLayerDataEntities =
        {
            () => new HydroRotorDataEntity(new MeasurementTypeIdentifier(DataEntityLayerRotorSignatureMeasurementId)),
            () => new HydroPoleDataEntity(new MeasurementTypeIdentifier(DataEntityLayerMinimumGapMeasurementId)),
            () => new HydroPoleDataEntity(new MeasurementTypeIdentifier(DataEntityLayerMaximumGapMeasurementId)),
            () => new HydroScalarDataEntity(new MeasurementTypeIdentifier(DataEntityLayerAverageGapMeasurementId)),
            () => new HydroVectorDataEntity(new MeasurementTypeIdentifier(DataEntityLayerRotorEccentricityMeasurementId)),
            () => new HydroScalarDataEntity(new MeasurementTypeIdentifier(DataEntityLayerRotorRoundnessMeasurementId)),
            () => new HydroVectorDataEntity(new MeasurementTypeIdentifier(DataEntityLayerRotorEllipticityMeasurementId)),
            () => new HydroVectorDataEntity(new MeasurementTypeIdentifier(DataEntityLayerStatorEccentricityMeasurementId)),
            () => new HydroScalarDataEntity(new MeasurementTypeIdentifier(DataEntityLayerStatorRoundnessMeasurementId)),
            () => new HydroVectorDataEntity(new MeasurementTypeIdentifier(DataEntityLayerStatorEllipticityMeasurementId)),
            () => new HydroWaveformDataEntity(new MeasurementTypeIdentifier(DataEntityLayerStatorShapeMeasurementId))
        };

        /// <summary>
        /// Eight probe factories; next to the layer list it drops the stator ids, adds
        /// HydroRotorShapeDataEntity for the rotor shape id, and again leaves out the per-pole gap
        /// id.
        /// </summary>
        public static readonly Func<HydroDataEntity>[] DefaultProbeDataEntities =
        {
            () => new HydroRotorDataEntity(new MeasurementTypeIdentifier(DataEntityProbeRotorSignatureMeasurementId)),
            () => new HydroPoleDataEntity(new MeasurementTypeIdentifier(DataEntityProbeMinimumGapMeasurementId)),
            () => new HydroPoleDataEntity(new MeasurementTypeIdentifier(DataEntityProbeMaximumGapMeasurementId)),
            () => new HydroScalarDataEntity(new MeasurementTypeIdentifier(DataEntityProbeAverageGapMeasurementId)),
            () => new HydroVectorDataEntity(new MeasurementTypeIdentifier(DataEntityProbeRotorEccentricityMeasurementId)),
            () => new HydroScalarDataEntity(new MeasurementTypeIdentifier(DataEntityProbeRotorRoundnessMeasurementId)),
            () => new HydroVectorDataEntity(new MeasurementTypeIdentifier(DataEntityProbeRotorEllipticityMeasurementId)),
            () => new HydroRotorShapeDataEntity(new MeasurementTypeIdentifier(DataEntityProbeRotorShapeMeasurementId))
        };

        /// <summary>
        /// Six flux probe factories; as with the gap lists, the per-pole flux id is left to
        /// PoleGapGroupsChild.
        /// </summary>
        public static readonly Func<HydroDataEntity>[] DefaultFluxProbeDataEntities =
        {
            () => new HydroRotorDataEntity(new MeasurementTypeIdentifier(DataEntityFluxProbeSignatureMeasurementId)),
            () => new HydroPoleDataEntity(new MeasurementTypeIdentifier(DataEntityFluxProbeMinimumFluxMeasurementId)),
            () => new HydroPoleDataEntity(new MeasurementTypeIdentifier(DataEntityFluxProbeMaximumFluxMeasurementId)),
            () => new HydroScalarDataEntity(new MeasurementTypeIdentifier(DataEntityFluxProbeAverageFluxMeasurementId)),
            () => new HydroFluxShapeDataEntity(new MeasurementTypeIdentifier(DataEntityFluxProbeShapeMeasurementId)),
            () => new HydroScalarDataEntity(new MeasurementTypeIdentifier(DataEntityFluxProbeTotalHarmonicDistortionMeasurementId))
        };

        /// <summary>
        /// The correlation coefficient is built as a scalar entity and the correlation distance as
        /// a pole entity.
        /// </summary>
        public static readonly Func<HydroDataEntity>[] DefaultFluxLayerDataEntities =
        {
            () => new HydroScalarDataEntity(new MeasurementTypeIdentifier(DataEntityFluxLayerCorrelationCoefficientMeasurementId)),
            () => new HydroPoleDataEntity(new MeasurementTypeIdentifier(DataEntityFluxLayerCorrelationDistanceMeasurementId))
        };

        /// <summary>
        /// Ranks are only comparable within one group: layer and probe ids reuse 20 through 90, and
        /// both probe groups start at 10 with their shape id. Order comes from these numbers, not
        /// from the factory arrays; for example layer rotor ellipticity ranks 80 ahead of roundness
        /// at 90, although the layer factory list builds roundness first. The collection
        /// initializer calls Add, so two keys resolving to the same Guid would throw
        /// ArgumentException during type initialization.
        /// </summary>
        public static readonly Dictionary<Guid, int> DataEntitiesSortOrder = new Dictionary<Guid, int>
        {
            {DataEntityLayerRotorSignatureMeasurementId, 20},
            {DataEntityLayerPoleNGapMeasurementId, 30},
            {DataEntityLayerMinimumGapMeasurementId, 40},
            {DataEntityLayerMaximumGapMeasurementId, 50},
            {DataEntityLayerAverageGapMeasurementId, 60},
            {DataEntityLayerRotorEccentricityMeasurementId, 70},
            {DataEntityLayerRotorEllipticityMeasurementId, 80},
            {DataEntityLayerRotorRoundnessMeasurementId, 90},
            {DataEntityLayerStatorShapeMeasurementId, 100},
            {DataEntityLayerStatorEccentricityMeasurementId, 110},
            {DataEntityLayerStatorEllipticityMeasurementId, 120},
            {DataEntityLayerStatorRoundnessMeasurementId, 130},
            {DataEntityFluxLayerCorrelationCoefficientMeasurementId, 140},
            {DataEntityFluxLayerCorrelationDistanceMeasurementId, 150},
            {DataEntityProbeRotorShapeMeasurementId, 10},
            {DataEntityProbeRotorSignatureMeasurementId, 20},
            {DataEntityProbePoleNGapMeasurementId, 30},
            {DataEntityProbeMinimumGapMeasurementId, 40},
            {DataEntityProbeMaximumGapMeasurementId, 50},
            {DataEntityProbeAverageGapMeasurementId, 60},
            {DataEntityProbeRotorEccentricityMeasurementId, 70},
            {DataEntityProbeRotorEllipticityMeasurementId, 80},
            {DataEntityProbeRotorRoundnessMeasurementId, 90},
            {DataEntityFluxProbeShapeMeasurementId, 10},
            {DataEntityFluxProbeSignatureMeasurementId, 20},
            {DataEntityFluxProbePoleNFluxMeasurementId, 30},
            {DataEntityFluxProbeMinimumFluxMeasurementId, 40},
            {DataEntityFluxProbeMaximumFluxMeasurementId, 50},
            {DataEntityFluxProbeAverageFluxMeasurementId, 60},
            {DataEntityFluxProbeTotalHarmonicDistortionMeasurementId, 70}
        };
        
        /// <summary>
        /// Searches the groups linearly in a fixed order and returns the first hit; because no id
        /// sits in two of the four arrays, the search order does not affect the result. An id found
        /// in none of them, Guid.Empty included, reaches the throw.
        /// </summary>
        public static MeasurementType GetMeasurementType(Guid measurementIdentifier)
        {
            if (LayerFluxMeasurementsId.Contains(measurementIdentifier))
                return MeasurementType.LayerFluxMeasurement;

            if (LayerAirgapMeasurementsId.Contains(measurementIdentifier))
                return MeasurementType.LayerAirgapMeasurement;

            if (AirgapProbeMeasurementsId.Contains(measurementIdentifier))
                return MeasurementType.AirgapProbeMeasurement;

            if (FluxProbeMeasurementsId.Contains(measurementIdentifier))
                return MeasurementType.FluxProbeMeasurement;

            // This constructor takes the parameter name first and the message second, both read
            // from the string table.
            throw new ArgumentOutOfRangeException(global::StringTable.Get(25908), global::StringTable.Get(26078));
        }

        /// <summary>
        /// Gives the per-pole id for a node type, covering the ids the default factory lists skip;
        /// indexing with any node type other than these three throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<ConfigurationNodeType, Guid> PoleGapGroupsChild = new Dictionary<ConfigurationNodeType, Guid>
        {
            {HydroConfigurationNodeTypeProvider.Layer, DataEntityLayerPoleNGapMeasurementId},
            {HydroConfigurationNodeTypeProvider.Probe, DataEntityProbePoleNGapMeasurementId},
            {HydroConfigurationNodeTypeProvider.FluxProbe, DataEntityFluxProbePoleNFluxMeasurementId}
        };

        #endregion
    }
}

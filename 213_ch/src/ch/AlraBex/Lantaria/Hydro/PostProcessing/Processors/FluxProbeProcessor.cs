/*
 * Turns the waveforms of one flux probe into rotor flux results: a rectified flux waveform,
 * per-pole values, a rotor signature with minimum, maximum and average, an average flux scalar, a
 * total harmonic distortion scalar, and minimum and maximum pole values. The constructor selects
 * the probe's active data entities and builds an aggregator that assembles matching input
 * waveforms into multi-revolution waveforms through CreateHydroItem. SetDataProviderControllers
 * must run before ProcessDataItems, because every output except the rectified waveform is gated by
 * looking up its entity's controller in a dictionary that starts empty. ProcessDataItems pushes
 * input through the aggregator, then for each completed waveform removes DC, optionally
 * integrates, rectifies, locates poles and adds items to the caller's concurrent bag; when no pole
 * is usable it emits zero-valued placeholders flagged as not measured or calculated.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.Server.Hydro;
using ch.AlraBex.Lantaria.SignalProcessing;
using Zalveria.Signal;


namespace ch.AlraBex.Lantaria.Hydro.PostProcessing.Processors
{
    /// <summary>
    /// Probe number 1:
    /// Rotor 1 Flux shape
    /// Rotor 1 Flux min 
    /// Rotor 1 Flux max 
    /// Rotor 1 Flux signature
    /// Rotor 1 Total Harmonic Distortion
    /// Rotor 1 Average Flux
    /// Rotor 1 Pole Gap 1...n
    /// </summary>
    internal class FluxProbeProcessor
    {
        private readonly IHydroFluxProbe _fluxProbe;

        /// <summary>
        /// Parallel to _poleGapGroupPoleDataEntities, with one evaluator per entity at the same
        /// index; an entry is null when that entity has no alarm or its alarm is inactive, so
        /// callers must check for null.
        /// </summary>
        private readonly IHydroFixedLimitAlarmEvaluator[] _poleGapGroupPoleDataEntityAlarmEvaluators;

        /// <summary>
        /// Sorted by PoleNumber in the constructor; ProcessDataItems looks an entity up by pole
        /// number and uses the found index into the evaluator array, so both arrays must keep the
        /// same order.
        /// </summary>
        private readonly HydroPoleGapGroupPoleDataEntity[] _poleGapGroupPoleDataEntities;

        private readonly HydroFluxShapeDataEntity _fluxShapeDataEntity;

        private readonly HydroRotorDataEntity _fluxSignatureDataEntity;

        private readonly HydroScalarDataEntity _totalHarmonicDistortionDataEntity;

        private readonly HydroPoleDataEntity _minGapDataEntity;

        private readonly HydroPoleDataEntity _maxGapDataEntity;

        private readonly HydroScalarDataEntity _averageFluxDataEntity;

        private readonly WaveformAggregator<HydroWaveformDataItem> _waveformAggregator;

        private readonly SignalProcessing.SignalProcessing _signalProcessing;

        /// <summary>
        /// Pole count read from the flux shape entity's processing block; only used to derive the
        /// THD fundamental frequency.
        /// </summary>
        private readonly int _poleCount;

        /// <summary>
        /// True when the probe waveform measures magnetic flux variation, in which case the AC
        /// signal is integrated before rectification.
        /// </summary>
        private readonly bool _mustIntegrateWaveform;

        /// <summary>
        /// Holds the deferred LINQ query over active entities, so it is evaluated again each time
        /// it is enumerated.
        /// </summary>
        public IEnumerable<IDataEntity> ProvidedEntities { get; }

        /// <summary>
        /// Rectangular window, shared by all instances, passed to the signal processing used for
        /// THD.
        /// </summary>
        private static readonly TSignalWindowType _windowType = TSignalWindowType.wtRectangular;

        /// <summary>
        /// Replaced wholesale by SetDataProviderControllers; until then every IsUsed lookup in
        /// ProcessDataItems throws KeyNotFoundException.
        /// </summary>
        private Dictionary<ILantariaDataEntityIdentifier, IDataProviderDataEntityController> _dataProviderDataEntityControllers =
            new Dictionary<ILantariaDataEntityIdentifier, IDataProviderDataEntityController>();


        /// <summary>
        /// Requires exactly one active flux shape entity, one rotor entity, one average-flux and
        /// one THD scalar entity, and one minimum and one maximum pole entity; Single throws
        /// InvalidOperationException if any of these is missing or duplicated.
        /// </summary>
        public FluxProbeProcessor(IHydroFluxProbe fluxProbe, TimeSpan minimumUpdateRate, int revolutionsPerWaveform, IWaveformSynchronizer waveformSynchronizer)
        {
            _fluxProbe = fluxProbe ?? throw new ArgumentNullException(nameof(fluxProbe));

            var dataEntities = new Dictionary<Guid, HydroDataEntity>();
            // The probe fills the dictionary keyed by Guid, so each entity appears once.
            fluxProbe.GetEntities(dataEntities);

            var activeDataEntities = dataEntities.Values.Where(e => e.IsActive);

            _mustIntegrateWaveform = fluxProbe.Waveform.PhysicalQuantity.Equals(PhysicalQuantities.MagneticFluxVariation);
            ProvidedEntities = activeDataEntities;

            _fluxShapeDataEntity = activeDataEntities
                .OfType<HydroFluxShapeDataEntity>()
                .Single();

            _fluxSignatureDataEntity = activeDataEntities
                .OfType<HydroRotorDataEntity>()
                .Single();

            // Each waveform handed to the aggregator is gathered until revolutionsPerWaveform
            // revolutions are collected, subject to the synchronizer and the minimum update rate
            // filter; the finished result is built by CreateHydroItem.
            _waveformAggregator = new WaveformAggregator<HydroWaveformDataItem>(
                item => CreateHydroItem(item),
                revolutionsPerWaveform,
                waveformSynchronizer,
                new UpdateRateWaveformFilter(minimumUpdateRate));

            var scalarData = activeDataEntities.OfType<HydroScalarDataEntity>();

            _averageFluxDataEntity = scalarData.Single(
                e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityFluxProbeAverageFluxMeasurementId));

            _totalHarmonicDistortionDataEntity = scalarData.Single(
                e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityFluxProbeTotalHarmonicDistortionMeasurementId));

            var poleData = activeDataEntities.OfType<HydroPoleDataEntity>();

            _minGapDataEntity = poleData.Single(
                e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityFluxProbeMinimumFluxMeasurementId));

            _maxGapDataEntity = poleData.Single(
                e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityFluxProbeMaximumFluxMeasurementId));

            // Pole gap entities may be absent; an empty array simply produces no per-pole items.
            _poleGapGroupPoleDataEntities = activeDataEntities
                .OfType<HydroPoleGapGroupPoleDataEntity>()
                .OrderBy(e => e.PoleNumber)
                .ToArray();

            _poleGapGroupPoleDataEntityAlarmEvaluators = _poleGapGroupPoleDataEntities
                .Select(e =>
                    e.Alarm != null && e.Alarm.IsActive
                        ? HydroFixedLimitAlarmEvaluatorFactory.Create(e.Alarm)
                        : null)
                .ToArray();

            _signalProcessing = new SignalProcessing.SignalProcessing(_windowType);

            // The cast throws InvalidCastException if the processing block is not a
            // HydroProcessingBlockBase.
            _poleCount = ((HydroProcessingBlockBase)_fluxShapeDataEntity.ProcessingBlock).PoleCount;
        }

        /// <summary>
        /// Indexes the controllers by entity identifier; ToDictionary throws ArgumentException if
        /// two controllers share an identifier, and any active entity without a controller makes
        /// ProcessDataItems throw on lookup.
        /// </summary>
        public void SetDataProviderControllers(IEnumerable<IDataProviderDataEntityController> dataProviderControllers)
        {
            if (dataProviderControllers == null)
            {
                throw new ArgumentNullException(nameof(dataProviderControllers));
            }

            _dataProviderDataEntityControllers = dataProviderControllers.ToDictionary(
                c => c.EntityIdentifier,
                c => c);
        }

        /// <summary>
        /// Adds results to outputDataItems, which is shared and thread-safe; a call may produce
        /// nothing when the aggregator has not completed a waveform, or several result sets when it
        /// completes more than one.
        /// </summary>
        public void ProcessDataItems(IConsumedData inputData, ConcurrentBag<ILantariaDataItem> outputDataItems)
        {
            if (inputData == null)
            {
                throw new ArgumentNullException(nameof(inputData));
            }

            var waveforms = new List<HydroWaveformDataItem>();

            // Only waveforms whose configuration is the flux shape entity's source entity are
            // considered; all other input items are ignored.
            foreach (var waveform in inputData.Data
                .OfType<ILantariaWaveformDataItem>()
                .Where(i => _fluxShapeDataEntity.TypedSourceDataEntity.Equals(i.Configuration)))
            {
                // Items the adapter cannot convert are skipped without error.
                if (HydroAdapter.TryCreateAggregatedItem(_fluxShapeDataEntity, waveform, out var item))
                {
                    // Returns true only when at least one aggregated waveform is complete; partial
                    // revolutions remain inside the aggregator for the next call.
                    if (_waveformAggregator.HandleNextWaveform(item, out var waveformDataItems))
                    {
                        foreach (var waveformDataItem in waveformDataItems)
                        {
                            waveforms.Add(waveformDataItem);
                        }
                    }
                }
            }

            // Aggregated waveforms whose configuration belongs to another probe are dropped here.
            foreach (var item in waveforms.Where(i => i.Configuration.Parent.Equals(_fluxProbe)))
            {
                // The DC-free signal is kept as item1, which is not output but is later used for
                // THD, before integration and rectification change the values.
                var aCValues = HydroMath.RemoveDc(
                    item.AmplitudeValues,
                    item.SamplingSettings.Rate,
                    item.Speed);

                //Waveform data item (AC)
                var item1 = new HydroWaveformDataItem(
                    item.Configuration,
                    item.TimeStamp,
                    item.GetRawFlags(),
                    aCValues,
                    item.SamplingSettings,
                    item.PointCountPerRotation,
                    item.IsSpeedAvailable,
                    item.StartSpeed,
                    item.EndSpeed,
                    item.SynchronizationIndexOffset,
                    item.StartDeltaTime,
                    item.EndDeltaTime);

                // Flux => Voltage with slope correction
                if (_mustIntegrateWaveform)
                {
                    // Integration brings back a DC offset and drift, so DC is removed a second
                    // time on the integrated signal.
                    aCValues = HydroMath.Integrate(aCValues, item.SamplingSettings.Rate);
                    aCValues = HydroMath.RemoveDc(aCValues, item.SamplingSettings.Rate, item.Speed);
                }

                // Flux => Rectified Flux
                aCValues = HydroMath.RectifyWaveform(aCValues);

                //Waveform data item (DC)
                var item2 = new HydroWaveformDataItem(
                    item.Configuration,
                    item.TimeStamp,
                    item.GetRawFlags(),
                    aCValues,
                    item.SamplingSettings,
                    item.PointCountPerRotation,
                    item.IsSpeedAvailable,
                    item.StartSpeed,
                    item.EndSpeed,
                    item.SynchronizationIndexOffset,
                    item.StartDeltaTime,
                    item.EndDeltaTime);

                // The rectified waveform is always output, regardless of controller usage or pole
                // detection.
                outputDataItems.Add(item2);

                // Only pole segments flagged as usable for a minimum amplitude take part;
                // revolutionCount and startCount are passed on to the rotor signature extraction.
                var usableMinMaxPoleIndexInformations = HydroMath
                    .GetPoleIndexInformation(item2.Configuration, item2, out var poleIndexFlags, out var revolutionCount, out var startCount)
                    .Where(i => i.CanBeUsedToDetermineMinAmplitudeValue);

                var usableMinMaxPoleCount = usableMinMaxPoleIndexInformations.Count();
                // At least one usable pole was found
                if (usableMinMaxPoleCount > 0)
                {
                    // Combines the waveform flags with the flags reported by pole detection so
                    // every derived item carries both.
                    var origin = item2.Flags | poleIndexFlags;

                    #region Compute Min, Max, Average, and Rotor signature

                    // A null speed marks results for which no speed was available.
                    var speed = item2.IsSpeedAvailable ? item2.Speed : (float?)null;

                    var voltages = new float[usableMinMaxPoleCount];
                    var poleNumbers = new int[usableMinMaxPoleCount];
                    var angles = new float[usableMinMaxPoleCount];
                    // Holds one boundary more than the pole count: the first usable pole's
                    // FirstDataIndex, then each pole's LastDataIndex, so pole k spans entries k
                    // and k+1.
                    var stampCurveDataBoundaries = new float[usableMinMaxPoleCount + 1];
                    var severities = new SeverityLevel[usableMinMaxPoleCount];
                    var minValueIndexes = new int[usableMinMaxPoleCount];

                    // j indexes the pole arrays; it is pre-incremented for the boundary so
                    // boundary j+1 closes pole j.
                    int j = 0;
                    var firstPoleMinMaxPoleIndexInformation = usableMinMaxPoleIndexInformations.First();
                    stampCurveDataBoundaries[j] = firstPoleMinMaxPoleIndexInformation.FirstDataIndex;

                    foreach (var usableMinMaxPoleIndexInformation in usableMinMaxPoleIndexInformations)
                    {
                        // Value, Angle
                        var value = item2.AmplitudeValues[usableMinMaxPoleIndexInformation.PoleMinAmplitudeValueIndex];
                        voltages[j] = value;
                        poleNumbers[j] = usableMinMaxPoleIndexInformation.PoleNumber;
                        minValueIndexes[j] = usableMinMaxPoleIndexInformation.PoleMinAmplitudeValueIndex;

                        // Compute severity status for the specific HydroPoleGapGroupPoleDataEntity (if alarms are configured)
                        var poleEntityIndex = Array.FindIndex(_poleGapGroupPoleDataEntities, e => e.PoleNumber == usableMinMaxPoleIndexInformation.PoleNumber);
                        // A pole number without a matching gap entity, or an entity without an
                        // evaluator, leaves the severity at the enum's default value.
                        var evaluator = poleEntityIndex != -1 ? _poleGapGroupPoleDataEntityAlarmEvaluators[poleEntityIndex] : null;
                        if (evaluator != null)
                        {
                            severities[j] = evaluator.EvaluateSeverity(item2.AmplitudeValues[usableMinMaxPoleIndexInformation.PoleMinAmplitudeValueIndex]);
                        }

                        // Angle for rotor signature
                        angles[j] = usableMinMaxPoleIndexInformation.RelativeConfigurationAngle;

                        // The pre-increment also advances j for the next pole; after the loop j
                        // equals usableMinMaxPoleCount.
                        stampCurveDataBoundaries[++j] = usableMinMaxPoleIndexInformation.LastDataIndex;
                    }

                    // Output pole-based data-items
                    foreach (var entity in _poleGapGroupPoleDataEntities
                        .Where(e => e.IsActive 
                                    && _dataProviderDataEntityControllers[e.Identifier].IsUsed))
                    {
                        // A pole may appear once per revolution; LastIndexOf takes its last
                        // occurrence, so each used pole entity gets at most one item, e.g. with
                        // two revolutions pole 3 uses the value from the second.
                        int index = Array.LastIndexOf(poleNumbers, entity.PoleNumber);
                        if (index != -1)
                        {
                            float value = voltages[index];
                            // Output first value
                            outputDataItems.Add(new HydroPoleDataItem(
                                entity,
                                item2.TimeStamp,
                                origin,
                                value,
                                angles[index],
                                entity.PoleNumber,
                                speed));
                        }
                    }


                    // Taken from the waveform's own configuration, which may differ from
                    // _poleCount read from the flux shape entity.
                    var poleCount = ((HydroProcessingBlockBase)item2.Configuration.ProcessingBlock).PoleCount;

                    // Derives minimum, maximum and average from the per-pole values together with
                    // the angle and pole number of the extremes; the last three outputs are
                    // discarded.
                    HydroMath.ExtractRotorSignatureComputedData(
                        voltages, poleNumbers, angles, 
                        revolutionCount, startCount,
                        poleCount,
                        out var voltageMin,
                        out var voltageMinAngle,
                        out var voltageMinPoleNumber,
                        out var voltageMax,
                        out var voltageMaxAngle,
                        out var voltageMaxPoleNumber,
                        out var voltageAvg,
                        out _,
                        out _,
                        out _);

                    // The extreme angles are converted to the rotor reference before they are used
                    // in output items.
                    voltageMinAngle = HydroMath.CorrectAngleValueForRotor(voltageMinAngle);
                    voltageMaxAngle = HydroMath.CorrectAngleValueForRotor(voltageMaxAngle);

                    //Produce rotor signature where gaps are represented more than one time (one time by pole number), 
                    //they represent the gap evolution between poles.
                    bool generateHydroRotorDataItem =
                        _fluxSignatureDataEntity.IsActive
                        && _dataProviderDataEntityControllers[_fluxSignatureDataEntity.Identifier].IsUsed;

                    // Skipped when the signature entity is inactive or unused, but the per-pole
                    // arrays are still used by the scalar outputs below.
                    if (generateHydroRotorDataItem)
                    {
                        outputDataItems.Add(new HydroRotorDataItem(
                            _fluxSignatureDataEntity,
                            item2.TimeStamp,
                            origin,
                            item2.SamplingSettings,
                            item2.AmplitudeValues.Length,
                            item2.SynchronizationIndex,
                            voltages,
                            poleNumbers,
                            minValueIndexes,
                            stampCurveDataBoundaries,
                            severities,
                            speed,
                            voltageMin,
                            voltageMinAngle,
                            voltageMinPoleNumber,
                            voltageMax,
                            voltageMaxAngle,
                            voltageMaxPoleNumber,
                            voltageAvg,
                            item2.SynchronizationIndexOffset,
                            item2.StartDeltaTime,
                            item2.EndDeltaTime));
                    }

                    // Emits the average produced by the signature extraction.
                    if (_averageFluxDataEntity.IsActive && _dataProviderDataEntityControllers[_averageFluxDataEntity.Identifier].IsUsed)
                    {
                        outputDataItems.Add(new HydroScalarDataItem(_averageFluxDataEntity, item2.TimeStamp, origin, voltageAvg, speed));
                    }

                    if (_totalHarmonicDistortionDataEntity.IsActive && _dataProviderDataEntityControllers[_totalHarmonicDistortionDataEntity.Identifier].IsUsed)
                    {
                        // Fundamental equals speed times pole pairs; for example Speed 2.5 with 48
                        // poles gives 2.5 * 48 / 2 = 60.
                        var fundamental = item1.Speed * _poleCount / 2f;
                        // Computed on the AC waveform item1, not on the rectified item2, and the
                        // double result is narrowed to Single.
                        var thd = _signalProcessing.ComputeTHDFromWaveform(item1.AmplitudeValues, item1.SamplingSettings.Rate, fundamental);
                        outputDataItems.Add(new HydroScalarDataItem(_totalHarmonicDistortionDataEntity, item1.TimeStamp, origin, (Single)thd, speed));
                    }

                    // The minimum and maximum items carry the value with its corrected angle and
                    // pole number.
                    if (_minGapDataEntity.IsActive && _dataProviderDataEntityControllers[_minGapDataEntity.Identifier].IsUsed)
                    {
                        outputDataItems.Add(new HydroPoleDataItem(_minGapDataEntity, item2.TimeStamp, origin, voltageMin, voltageMinAngle, voltageMinPoleNumber, speed));
                    }

                    if (_maxGapDataEntity.IsActive && _dataProviderDataEntityControllers[_maxGapDataEntity.Identifier].IsUsed)
                    {
                        outputDataItems.Add(new HydroPoleDataItem(_maxGapDataEntity, item2.TimeStamp, origin, voltageMax, voltageMaxAngle, voltageMaxPoleNumber, speed));
                    }

                    #endregion
                }
                else
                {
                    // With no usable pole, placeholder entries are made for every pole of each
                    // revolution; RevolutionCount defaults to 1 when absent and the product is
                    // truncated, e.g. 2 revolutions and 12 poles give 24 entries.
                    var usableInformationsCount = (int)(item2.RevolutionCount.GetValueOrDefault(1f) * _fluxSignatureDataEntity.PoleCount);

                    #region Output pole-based data items

                    // Per-pole gap items are not produced in this branch; only the signature and
                    // scalar entities receive placeholder values.
                    var voltages = new float[usableInformationsCount];
                    var poleNumbers = new int[usableInformationsCount];
                    var stampCurveDataBoundaries = new float[usableInformationsCount + 1];
                    var severities = new SeverityLevel[usableInformationsCount];
                    var minValueIndexes = new int[usableInformationsCount];

                    var speed = item2.IsSpeedAvailable ? item2.Speed : (float?)null;
                    // Marks every placeholder item as not measured or calculated so consumers can
                    // tell it apart from real values.
                    var origin = item2.Flags | DataFlags.NotMeasuredOrCalculated;

                    for (var i = 0; i < usableInformationsCount; i++)
                    {
                        voltages[i] = default;
                        // Pole numbers cycle from 1 to PoleCount, e.g. 1..12, 1..12 for two
                        // revolutions of 12 poles.
                        poleNumbers[i] = (i % _fluxSignatureDataEntity.PoleCount) + 1;
                        // Splits each revolution evenly among the poles; with 1200 points per
                        // rotation and 12 poles the boundaries are 0, 100, 200 and so on,
                        // continuing past 1200 for later revolutions.
                        stampCurveDataBoundaries[i] = (Single)i * item2.PointCountPerRotation / _fluxSignatureDataEntity.PoleCount;
                        severities[i] = SeverityLevel.Unknown;
                        // Places the nominal minimum index in the middle of each segment, e.g. 50,
                        // 150, 250 for the same 1200 points and 12 poles.
                        minValueIndexes[i] = (int)((i + 0.5) * item2.PointCountPerRotation / _fluxSignatureDataEntity.PoleCount);
                    }

                    // Closing boundary, making the array one longer than the entry count as in the
                    // usable-pole branch.
                    stampCurveDataBoundaries[usableInformationsCount] = (Single)usableInformationsCount * item2.PointCountPerRotation / _fluxSignatureDataEntity.PoleCount;

                    #endregion

                    // All minimum, maximum and average values and their angles and pole numbers
                    // are zero here.
                    if (_fluxSignatureDataEntity.IsActive && _dataProviderDataEntityControllers[_fluxSignatureDataEntity.Identifier].IsUsed)
                    {
                        outputDataItems.Add(new HydroRotorDataItem(
                            _fluxSignatureDataEntity,
                            item2.TimeStamp,
                            origin,
                            item2.SamplingSettings,
                            item2.AmplitudeValues.Length,
                            item2.SynchronizationIndex,
                            voltages,
                            poleNumbers,
                            minValueIndexes,
                            stampCurveDataBoundaries,
                            severities,
                            speed,
                            0f, 0f, 0, 0f, 0f, 0, 0f,
                            item2.SynchronizationIndexOffset,
                            item2.StartDeltaTime,
                            item2.EndDeltaTime));
                    }

                    // The scalar placeholders also carry zero, distinguished only by their origin
                    // flags.
                    if (_averageFluxDataEntity.IsActive && _dataProviderDataEntityControllers[_averageFluxDataEntity.Identifier].IsUsed)
                    {
                        outputDataItems.Add(new HydroScalarDataItem(_averageFluxDataEntity, item2.TimeStamp, origin, 0f, speed));
                    }

                    if (_totalHarmonicDistortionDataEntity.IsActive && _dataProviderDataEntityControllers[_totalHarmonicDistortionDataEntity.Identifier].IsUsed)
                    {
                        outputDataItems.Add(new HydroScalarDataItem(_totalHarmonicDistortionDataEntity, item2.TimeStamp, origin, 0f, speed));
                    }

                    if (_minGapDataEntity.IsActive && _dataProviderDataEntityControllers[_minGapDataEntity.Identifier].IsUsed)
                    {
                        outputDataItems.Add(new HydroPoleDataItem(_minGapDataEntity, item2.TimeStamp, origin, 0f, 0f, 0, speed));
                    }

                    if (_maxGapDataEntity.IsActive && _dataProviderDataEntityControllers[_maxGapDataEntity.Identifier].IsUsed)
                    {
                        outputDataItems.Add(new HydroPoleDataItem(_maxGapDataEntity, item2.TimeStamp, origin, 0f, 0f, 0, speed));
                    }
                }
            }
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose() { }

        /// <summary>
        /// Factory given to the aggregator; the entity cast throws InvalidCastException if the
        /// aggregated entity is not a HydroFluxShapeDataEntity, and flags are converted through
        /// Int32.
        /// </summary>
        private static HydroWaveformDataItem CreateHydroItem(AggregatedDataItem item)
        {
            return new HydroWaveformDataItem(
                (HydroFluxShapeDataEntity)item.Entity,
                item.Timestamp,
                (DataFlags)((Int32)item.Flags),
                item.Points.ToArray(),
                (HydroSamplingSettings)item.SamplingSettings,
                item.PointCountPerRotation,
                item.IsSpeedAvailable,
                item.StartSpeed,
                item.EndSpeed,
                item.Timestamp - item.TachoTime,
                item.Timestamp - item.StartTime,
                item.Timestamp - item.EndTime)
            {
                // Set through the initializer because the constructor used here takes no rotation
                // direction.
                RotationDirection = item.RotationDirection,
            };
        }
    }
}

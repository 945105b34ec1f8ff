/*
 * Turns per-probe rotor gap measurements of one hydro layer into layer-wide rotor and stator
 * results. Incoming channel items go to an items synchronizer, which groups them by time stamp and
 * calls back into the processor once a slot is synchronized. For each slot the flags of all probe
 * items are merged, items with sensor-level faults are dropped, and the smallest gap per pole is
 * kept across the remaining probes. From these come the rotor signature, eccentricity,
 * ellipticity, roundness and average and extreme gaps, while probe average gaps sorted by probe
 * angle give the stator results. All items of a slot are published together through DataProcessed.
 */
namespace ch.AlraBex.Lantaria.Hydro {
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using Common.Configuration;
    using Common.Configuration.DataEntities;
    using Common.Configuration.Items.Data;
    using Configuration;
    using Configuration.Hydro;
    using Configuration.Utils;
    using Configuration.Utils.DataHandling;
    using Configuration.Utils.DataHandling.Data;
    using Configuration.Utils.Extensions;
    using Configuration.Utils.Items;
    using Data.Hydro;
    using Server.Hydro;
    using static Common.Configuration.Extensions.ConfigurationNodeExtension;

    /// <summary>
    /// The constructor resolves every output entity once, so per-slot processing only reads fields;
    /// the controller dictionary is the only field that changes after construction.
    /// </summary>
    internal class HydroLayerDataProcessor
    {
        // --- Constants ---

        private const float SPEED_TOLERANCE = 0.01f;

        // --- Static members ---

        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(27139));

        // --- Readonly members ---

        private readonly HydroLayer _layer;
        /// <summary>
        /// Read in the reference unit once, at construction. The stator shape reports each probe as
        /// this value minus its average gap, so a probe whose average gap equals the nominal gap
        /// gives 0.
        /// </summary>
        private readonly float _nominalAirGap;

        // --- Lists ---

        private readonly IHydroFixedLimitAlarmEvaluator[] _poleGapGroupPoleDataEntityAlarmEvaluators;
        /// <summary>
        /// Active rotor entities of active probes. Only their count is used, to flag a slot that
        /// received fewer rotor items than expected.
        /// </summary>
        private readonly HydroRotorDataEntity[] _activeProbesRotorDataEntities;

        // --- Scalar data entities ---

        private readonly HydroRotorDataEntity _rotorSignatureDataEntity;
        private readonly HydroScalarDataEntity _averageGapDataEntity;
        private readonly HydroPoleDataEntity _minGapDataEntity;
        private readonly HydroPoleDataEntity _maxGapDataEntity;
        private readonly HydroVectorDataEntity _rotorEccentricityDataEntity;
        private readonly HydroVectorDataEntity _rotorEllipticityDataEntity;
        private readonly HydroScalarDataEntity _rotorRoundnessDataEntity;

        // --- Waveform data entities ---

        private readonly HydroWaveformDataEntity _statorShape;

        // --- Vector data entities ---

        private readonly HydroVectorDataEntity _statorEccentricityDataEntity;
        private readonly HydroVectorDataEntity _statorEllipticityDataEntity;
        private readonly HydroScalarDataEntity _statorRoundnessDataEntity;

        // --- Misc ---

        private readonly ItemsSynchronizer _itemsSynchronizer;
        /// <summary>
        /// True when at least one probe of the layer is inactive; every output of every slot then
        /// carries ChannelDisabled.
        /// </summary>
        private readonly bool _channelsDisabled;
        /// <summary>
        /// Keyed by entity identifier and empty at first. Process looks up the rotor-level entities
        /// here, so a lookup throws KeyNotFoundException until SetDataProviderControllers has
        /// supplied a controller for that entity.
        /// </summary>
        private Dictionary<ILantariaDataEntityIdentifier, IDataProviderDataEntityController> _dataProviderDataEntityControllers =
            new Dictionary<ILantariaDataEntityIdentifier, IDataProviderDataEntityController>();

        /// <summary>
        /// Initializes a new instance of the <see cref="HydroLayerDataProcessor" /> class.
        /// </summary>
        /// <param name="layer">
        /// The hydro layer.
        /// </param>
        public HydroLayerDataProcessor(HydroLayer layer)
        {
            _layer = layer ?? throw new ArgumentNullException(global::StringTable.Get(27406));
            _nominalAirGap = _layer.ProcessingBlock.NominalAirgap.ConvertToReference().Value;
            _activeProbesRotorDataEntities = _layer.Probes
                .Where(p => p.IsActive)
                .SelectMany(p => p.Object.HydroDataEntities.OfType<HydroRotorDataEntity>().Where(e => e.IsActive))
                .ToArray();
            _channelsDisabled = _layer.Probes.Any(p => !p.IsActive);

            // Union drops entities present in both the layer and its pole gap group; the combined
            // sequence is also exposed as ProvidedEntities.
            var providedEntities = ProvidedEntities = layer.HydroDataEntities.Union(layer.PoleGapGroup.HydroDataEntities);
            // Single throws InvalidOperationException when no entity, or more than one, matches
            // the type or measurement identifier. The constructor therefore fails on a layer
            // configuration that lacks or doubles any of these outputs.
            _rotorSignatureDataEntity = providedEntities.OfType<HydroRotorDataEntity>().Single();

            var vectorProvidedEntities = providedEntities.OfType<HydroVectorDataEntity>();
            _rotorEccentricityDataEntity = vectorProvidedEntities.Single(e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerRotorEccentricityMeasurementId));
            _rotorEllipticityDataEntity = vectorProvidedEntities.Single(e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerRotorEllipticityMeasurementId));
            _statorEccentricityDataEntity = vectorProvidedEntities.Single(e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerStatorEccentricityMeasurementId));
            _statorEllipticityDataEntity = vectorProvidedEntities.Single(e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerStatorEllipticityMeasurementId));

            var scalarProvidedEntities = providedEntities.OfType<HydroScalarDataEntity>();
            _rotorRoundnessDataEntity = scalarProvidedEntities.Single(e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerRotorRoundnessMeasurementId));
            _statorRoundnessDataEntity = scalarProvidedEntities.Single(e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerStatorRoundnessMeasurementId));
            _averageGapDataEntity = scalarProvidedEntities.Single(e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerAverageGapMeasurementId));
            _statorShape = providedEntities.OfType<HydroWaveformDataEntity>().Single();

            var poleProvidedEntities = providedEntities.OfType<HydroPoleDataEntity>();
            _minGapDataEntity = poleProvidedEntities.Single(e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerMinimumGapMeasurementId));
            _maxGapDataEntity = poleProvidedEntities.Single(e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerMaximumGapMeasurementId));
            // One alarm evaluator per pole gap group entity, ordered by pole number. Process
            // indexes this array with pole number minus one, so pole 5's severity comes from
            // element 4; this lines up only when pole numbers run 1, 2, 3 and so on without gaps.
            _poleGapGroupPoleDataEntityAlarmEvaluators = providedEntities
                .OfType<HydroPoleGapGroupPoleDataEntity>()
                .OrderBy(e => e.PoleNumber)
                .Select(e => HydroFixedLimitAlarmEvaluatorFactory.Create(e.FixedLimitAlarm))
                .ToArray();

            // The synchronizer gets the layer's source entities, a name built from a fixed prefix
            // and the layer's hardware hierarchy, and a ten-second span.
            _itemsSynchronizer = new ItemsSynchronizer(
                layer.SourcesEntities.OfType<IDataEntity>(),
                global::StringTable.Get(27444) + layer.GetStringHierarchy(ConfigurationView.Hardware),
                TimeSpan.FromSeconds(10));

            // Processing is driven only by this event; ProcessDataItems never calls Process
            // directly.
            _itemsSynchronizer.TimeSlotSynchronized += OnItemsSynchronizerOnTimeSlotSynchronized;
        }

        /// <summary>
        /// Specify the Data provider controllers.
        /// </summary>
        /// <param name="dataProviderControllers">
        /// The data provider controllers.
        /// </param>
        public void SetDataProviderControllers(IEnumerable<IDataProviderDataEntityController> dataProviderControllers)
        {
            if (dataProviderControllers == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(27589));
            }

            // Unhooks the previous controllers so a replaced set no longer calls back into this
            // instance. On the first call this iterates the initial empty dictionary.
            if (_dataProviderDataEntityControllers != null)
            {
                foreach (var controller in _dataProviderDataEntityControllers)
                {
                    controller.Value.IsUsedChanged -= OnControllerIsUsedChanged;
                }
            }

            // ToDictionary throws ArgumentException when two controllers share an entity
            // identifier. By then the old handlers are already removed, and the field still holds
            // the old dictionary.
            _dataProviderDataEntityControllers = dataProviderControllers.ToDictionary(c => c.EntityIdentifier, c => c);

            foreach (var controller in _dataProviderDataEntityControllers)
            {
                controller.Value.IsUsedChanged += OnControllerIsUsedChanged;
            }
        }

        /// <summary>
        /// Occurs when the complete data element is processed.
        /// </summary>
        public event EventHandler<HydroLayerDataProcessor, EventArgs<DateTime, IEnumerable<ILantariaDataItem>>> DataProcessed;

        /// <summary>
        /// One channel data has arrived and is ready for processing.
        /// </summary>
        public void ProcessDataItems(IConsumedData inputData)
        {
            if (inputData == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(27645));
            }

            // Only hands the item to the synchronizer. Results arrive later through DataProcessed,
            // when the synchronizer reports a synchronized time slot.
            _itemsSynchronizer.SetConsumedData(inputData);
        }

        /// <summary>
        /// Get the entities provided by this post-processing.
        /// </summary>
        public IEnumerable<IDataEntity> ProvidedEntities { get; }

        public void Dispose()
        {
        }

        /// <summary>
        /// Any exception thrown by Process propagates back into the synchronizer's event raise.
        /// </summary>
        private void OnItemsSynchronizerOnTimeSlotSynchronized(object sender, SynchronizationEventArgs synchronizationEventArgs)
        {
            // A fresh list for each slot, passed to subscribers as it is.
            var localOutputDataItems = new List<ILantariaDataItem>();

            Process(synchronizationEventArgs.DataItems, synchronizationEventArgs.TimeStamp, localOutputDataItems);

            // A slot with no usable rotor item, or with only inactive or unused outputs, raises no
            // event.
            if (localOutputDataItems.Count > 0)
            {
                _logger.Debug(global::StringTable.Get(27623), synchronizationEventArgs.TimeStamp);
                DataProcessed?.Invoke(this, new EventArgs<DateTime, IEnumerable<ILantariaDataItem>>(synchronizationEventArgs.TimeStamp, localOutputDataItems));
            }
        }

        private void OnControllerIsUsedChanged(object sender, IEntityController entityController)
        {
            var _ = entityController.IsUsed;
        }

        /// <summary>
        /// Fills outputDataItems for one synchronized slot. The rotor part runs only when at least
        /// one item is free of sensor-level flags, and the stator part is nested inside it.
        /// </summary>
        private void Process(
            IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> dataItems,
            DateTime timestamp,
            List<ILantariaDataItem> outputDataItems)
        {
            if (dataItems == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(27571));
            }

            if (outputDataItems == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(27581));
            }

            // This is a lazy query, so every foreach and Count below enumerates the slot's items
            // again. It is later replaced by a filtered query.
            var allRotorDataItems = dataItems.Values.OfType<HydroRotorDataItem>();
            // float.MinValue means no reference speed yet; the first usable item sets it.
            var speed = float.MinValue;

            // --- Flags ---
            var accumulatedFlags = DataFlags.None;

            // Merges the flags of all rotor items, including the faulty ones dropped below, so the
            // outputs still record any probe fault.
            foreach (var rotorDataItem in allRotorDataItems)
            {
                accumulatedFlags |= rotorDataItem.Flags;
            }

            // The three sensor-level flags are folded into one SignalOutOfRange. For example, a
            // slot where one probe reports SensorNotPlugged yields outputs with SignalOutOfRange
            // and without SensorNotPlugged.
            if ((accumulatedFlags & (DataFlags.GapTooSmall |
                                     DataFlags.SensorNotPlugged |
                                     DataFlags.SensorOutOfRange)) != 0)
            {
                accumulatedFlags &= ~(DataFlags.GapTooSmall |
                                      DataFlags.SensorNotPlugged |
                                      DataFlags.SensorOutOfRange);

                accumulatedFlags |= DataFlags.SignalOutOfRange;
            }

            // Counts rotor items before filtering, so a probe that delivered a faulty item is not
            // treated as missing. Only items absent from the slot set MissingInputData.
            if (allRotorDataItems.Count() < _activeProbesRotorDataEntities.Length)
            {
                accumulatedFlags |= DataFlags.MissingInputData;
            }

            if (_channelsDisabled)
            {
                accumulatedFlags |= DataFlags.ChannelDisabled;
            }

            // --- Sorting ---
            allRotorDataItems = allRotorDataItems
                .Where(i => (i.Flags & (DataFlags.GapTooSmall |
                                        DataFlags.SensorNotPlugged |
                                        DataFlags.SensorOutOfRange)) == 0);

            // Each usable item's speed is compared with the first one's. A relative deviation
            // beyond SPEED_TOLERANCE only logs a warning and changes no flag or result; for
            // example, 2.53 against 2.5 differs by about 1.2 percent and is logged.
            foreach (var dataItem in allRotorDataItems)
            {
                if (speed.Equals(float.MinValue))
                {
                    speed = dataItem.Speed;
                }
                else if (!dataItem.Speed.AlmostEqualsUsingRelativeTolerance(speed, SPEED_TOLERANCE))
                {
                    _logger.Warning(string.Format(global::StringTable.Get(27565), dataItem.Speed, speed, SPEED_TOLERANCE));
                }
            }

            // --- Compute ---
            float[] minGapValues = null;
            // The per-pole arrays are created from the first usable item. In them, int.MinValue in
            // poles and NaN in minGapValues mark poles that no probe has reported yet.
            int[] poles = null;
            SeverityLevel[] minGapValueSeverities = null;
            HydroSamplingSettings samplingSettings = null;
            float? rotationalFrequency = null;

            // One angle per usable probe; their mean becomes the signature phase.
            // usedProbesRotorValuesSynced ends equal to the number of usable items.
            var usedProbesRotorValues = new float[allRotorDataItems.Count()];
            var usedProbesRotorValuesSynced = 0;

            foreach (var item in allRotorDataItems)
            {
                // The scan runs from PoleCount positions before the last entry up to the last
                // entry, inclusive. For example, 100 values and 40 poles scan indexes 59 through
                // 99.
                var indexOfMinPoleValue = item.PoleValues.Length - 1; // index of maximum pole number
                var indexOfMaxPoleValue = indexOfMinPoleValue - item.Configuration.PoleCount; // index of minimum pole number

                // With at most PoleCount + 1 entries, the start would not be above 0, so the whole
                // array is scanned.
                if (indexOfMaxPoleValue < 0)
                {
                    indexOfMaxPoleValue = 0;
                }

                // The first usable item seeds the arrays directly. It also fixes the sampling
                // settings and rotational frequency reported for the whole slot.
                if (minGapValues == null)
                {
                    var numberOfPoles = item.Configuration.PoleCount;
                    minGapValues = Enumerable.Repeat(float.NaN, numberOfPoles).ToArray();
                    minGapValueSeverities = new SeverityLevel[numberOfPoles];
                    poles = Enumerable.Repeat(int.MinValue, numberOfPoles).ToArray();
                    samplingSettings = item.SamplingSettings;
                    // Stays null when the first usable item has no speed, even if later items do.
                    rotationalFrequency = item.IsSpeedAvailable ? item.Speed : null;

                    for (var index = indexOfMaxPoleValue; index <= indexOfMinPoleValue; ++index)
                    {
                        var poleValue = item.PoleValues[index];
                        // Arrays are indexed by pole number minus one. A pole number of 0, or one
                        // above the first item's PoleCount, therefore throws
                        // IndexOutOfRangeException.
                        poles[poleValue - 1] = poleValue;
                        minGapValues[poleValue - 1] = item.MinGapValues[index];
                        minGapValueSeverities[poleValue - 1] = _poleGapGroupPoleDataEntityAlarmEvaluators[poleValue - 1].EvaluateSeverity(item.MinGapValues[index]);
                    }
                }
                else
                {
                    for (var index = indexOfMaxPoleValue; index <= indexOfMinPoleValue; ++index)
                    {
                        var poleValue = item.PoleValues[index];
                        // Later probes replace a pole's entry only with a smaller gap, or when the
                        // pole is still NaN. For example, gaps 12.1 then 11.8 for pole 3 keep 11.8
                        // together with its newly evaluated severity.
                        if (float.IsNaN(minGapValues[poleValue - 1]) || item.MinGapValues[index] < minGapValues[poleValue - 1])
                        {
                            poles[poleValue - 1] = poleValue;
                            minGapValues[poleValue - 1] = item.MinGapValues[index];
                            minGapValueSeverities[poleValue - 1] = _poleGapGroupPoleDataEntityAlarmEvaluators[poleValue - 1].EvaluateSeverity(item.MinGapValues[index]);
                        }
                    }
                }

                // Takes one angle per item from AngleValues, at the index that IndexOfMin picks
                // over the full PoleValues array rather than only the scanned window.
                usedProbesRotorValues[usedProbesRotorValuesSynced++] = item.AngleValues[item.PoleValues.IndexOfMin()];
            }

            // Skipped when no item passed the filter, so such a slot yields no output at all, not
            // even flagged items.
            if (minGapValues != null && minGapValues.Any())
            {
                // Remove bad probes
                minGapValues = minGapValues.Where(v => !float.IsNaN(v)).ToArray();
                // Severities are filtered against poles before poles itself is compacted on the
                // next line. The Where index must still refer to uncompacted positions.
                minGapValueSeverities = minGapValueSeverities.Where((s, i) => poles[i] != int.MinValue).ToArray();
                poles = poles.Where(v => v != int.MinValue).ToArray();

                var angles = Enumerable.Repeat(float.NaN, poles.Length).ToArray();

                // One full turn is split evenly over the configured poles. For example, 40 poles
                // give about 0.157 rad per pole, and the sign is flipped for clockwise numbering.
                var angleStep = (float)(Math.PI * 2) / ((HydroProcessingBlock)_rotorSignatureDataEntity.ProcessingBlock).PoleCount;

                // The rotor signature block's PoleCount sets the angle step and is passed to the
                // extraction. It is independent of the PoleCount read from the probe items above.
                var rotorSignatureConfiguration = (HydroProcessingBlock)_rotorSignatureDataEntity.ProcessingBlock;
                if (rotorSignatureConfiguration.NumerotationDirection == RotationDirection.Clockwise)
                {
                    angleStep = -angleStep;
                }

                // The phase is the plain mean of the probes' recorded angles minus a quarter turn.
                // For example, angles 1.0 and 1.2 rad give 1.1 - 1.571, about -0.471 rad.
                var phase = usedProbesRotorValues.Average() - (float)(Math.PI / 2);

                // Each remaining pole's angle is derived from its pole number, the signed step and
                // the phase.
                for (var index = 0; index < poles.Length; ++index)
                {
                    angles[index] = HydroMath.CalculateSignatureConfigurationPoleAngle(poles[index], angleStep, phase);
                }

                // Runs over the whole compacted range, from index 0 to the last pole. It returns
                // the smallest and largest gaps with their angles and poles, the average gap, the
                // roundness error, and eccentricity and ellipticity.
                HydroMath.ExtractRotorSignatureComputedData(minGapValues,
                        poles,
                        angles,
                        0,
                        poles.Length - 1,
                        rotorSignatureConfiguration.PoleCount,
                        out float totalMinValue,
                        out float totalMinValueAngle,
                        out int totalMinValuePole,
                        out float totalMaxValue,
                        out float totalMaxValueAngle,
                        out int totalMaxValuePole,
                        out float avgGapValue,
                        out float rotorRoundnessError,
                        out var rotorEccentricity,
                        out var rotorEllipticity);

                // These corrections are applied only to the rotor results; the stator extraction
                // below is used without them.
                rotorEccentricity = HydroMath.CorrectPolarValueForRotor(rotorEccentricity);
                rotorEllipticity = HydroMath.CorrectPolarValueForRotor(rotorEllipticity);
                totalMinValueAngle = HydroMath.CorrectAngleValueForRotor(totalMinValueAngle);
                totalMaxValueAngle = HydroMath.CorrectAngleValueForRotor(totalMaxValueAngle);

                // MinGapMin
                foreach (var e in _layer.PoleGapGroup.HydroDataEntities.Where(e => e.IsActive))
                {
                    // Finds the entity's pole in the compacted array, and a pole no probe reported
                    // gets no item in this slot. Each item carries the computed pole angle. Unlike
                    // the layer-level outputs, these items are not gated by a controller's IsUsed.
                    var index = Array.LastIndexOf(poles, e.PoleNumber);
                    if (index != -1)
                    {
                        var minGapValue = minGapValues[index];
                        outputDataItems.Add(new HydroPoleDataItem(e,
                                                                  timestamp,
                                                                  accumulatedFlags,
                                                                  minGapValue,
                                                                  angles[index],
                                                                  e.PoleNumber,
                                                                  rotationalFrequency));
                    }
                }

                // RotorSignature
                if (_rotorSignatureDataEntity.IsActive && _dataProviderDataEntityControllers[_rotorSignatureDataEntity.Identifier].IsUsed)
                {
                    // Carries the compacted per-pole gaps, poles and severities together with
                    // every value from the rotor extraction.
                    outputDataItems.Add(new HydroLayerRotorDataItem(_rotorSignatureDataEntity,
                                                                    timestamp,
                                                                    accumulatedFlags,
                                                                    samplingSettings,
                                                                    minGapValues,
                                                                    poles,
                                                                    minGapValueSeverities,
                                                                    rotationalFrequency,
                                                                    totalMinValue,
                                                                    totalMinValueAngle,
                                                                    totalMinValuePole,
                                                                    totalMaxValue,
                                                                    totalMaxValueAngle,
                                                                    totalMaxValuePole,
                                                                    avgGapValue,
                                                                    rotorRoundnessError,
                                                                    rotorEccentricity,
                                                                    rotorEllipticity));
                }

                // RotorEccentricity
                if (_rotorEccentricityDataEntity.IsActive && _dataProviderDataEntityControllers[_rotorEccentricityDataEntity.Identifier].IsUsed)
                {
                    // Rotor-level outputs take the flags as they stand before the stator block, so
                    // LessThan4InputValues never appears on them.
                    outputDataItems.Add(new HydroVectorDataItem(_rotorEccentricityDataEntity, timestamp, accumulatedFlags, rotorEccentricity, rotationalFrequency));
                }

                // RotorEllipticity
                if (_rotorEllipticityDataEntity.IsActive && _dataProviderDataEntityControllers[_rotorEllipticityDataEntity.Identifier].IsUsed)
                {
                    outputDataItems.Add(new HydroVectorDataItem(_rotorEllipticityDataEntity, timestamp, accumulatedFlags, rotorEllipticity, rotationalFrequency));
                }

                // RotorRoundness
                if (_rotorRoundnessDataEntity.IsActive && _dataProviderDataEntityControllers[_rotorRoundnessDataEntity.Identifier].IsUsed)
                {
                    outputDataItems.Add(new HydroScalarDataItem(_rotorRoundnessDataEntity, timestamp, accumulatedFlags, rotorRoundnessError, rotationalFrequency));
                }

                // AverageGap
                if (_averageGapDataEntity.IsActive && _dataProviderDataEntityControllers[_averageGapDataEntity.Identifier].IsUsed)
                {
                    outputDataItems.Add(new HydroScalarDataItem(_averageGapDataEntity, timestamp, accumulatedFlags, avgGapValue, rotationalFrequency));
                }

                // MinGapMin
                if (_minGapDataEntity.IsActive && _dataProviderDataEntityControllers[_minGapDataEntity.Identifier].IsUsed)
                {
                    outputDataItems.Add(new HydroPoleDataItem(_minGapDataEntity,
                                                              timestamp,
                                                              accumulatedFlags,
                                                              totalMinValue,
                                                              totalMinValueAngle,
                                                              totalMinValuePole,
                                                              rotationalFrequency));
                }

                // MinGapMax
                if (_maxGapDataEntity.IsActive && _dataProviderDataEntityControllers[_maxGapDataEntity.Identifier].IsUsed)
                {
                    outputDataItems.Add(new HydroPoleDataItem(_maxGapDataEntity,
                                                              timestamp,
                                                              accumulatedFlags,
                                                              totalMaxValue,
                                                              totalMaxValueAngle,
                                                              totalMaxValuePole,
                                                              rotationalFrequency));
                }

                // Global plane probe results
                var numer = allRotorDataItems.Count();
                // Sized by the usable item count. That count is at least 1 here, since some item
                // created minGapValues.
                var minGaps = new float[numer];
                var minGapsPolar = new float[numer];
                var probeNumber = new int[numer];
                var probeAngles = new float[numer];

                // Stator values are computed only when roundness or shape is active. Stator
                // eccentricity and ellipticity are emitted only inside this branch, so they are
                // not produced when both of those are inactive.
                if (_statorRoundnessDataEntity.IsActive || _statorShape.IsActive)
                {
                    // Sorting by probe angle
                    var syncedGroundedProbes = 0;
                    // Each probe orientation is converted to the mathematical angle convention in
                    // the reference unit, and probes are sorted by it. The arrays therefore run in
                    // ascending angle whatever the probe order in the slot.
                    foreach (var item in allRotorDataItems
                                .Select(item => new Tuple<float, HydroRotorDataItem>(item.Configuration.GetProbeOrientation().ConvertTo(SystemUnitsProvider.AngleConventions.Mathematical).ConvertToReference().Value, item))
                                .OrderBy(t => t.Item1))
                    {
                        var rotorDataItem = item.Item2;

                        probeAngles[syncedGroundedProbes] = item.Item1;

                        // With a nominal gap of 20 and an average gap of 18.5, the shape gets 1.5
                        // while the polar array below gets -18.5.
                        minGaps[syncedGroundedProbes] = -rotorDataItem.AverageGapValue + _nominalAirGap;
                        minGapsPolar[syncedGroundedProbes] = -rotorDataItem.AverageGapValue;
                        // The probe number comes from the layer, using the item configuration's
                        // parent, which must be a HydroProbe or the cast throws
                        // InvalidCastException.
                        probeNumber[syncedGroundedProbes] = _layer.GetProbeNumber((HydroProbe)rotorDataItem.Configuration.Parent);
                        ++syncedGroundedProbes;
                    }

                    // Added after the rotor outputs were created, so only stator items carry this
                    // flag. For example, three usable probes give stator items flagged
                    // LessThan4InputValues.
                    if (syncedGroundedProbes < 4)
                    {
                        accumulatedFlags |= DataFlags.LessThan4InputValues;
                    }

                    // compute
                    HydroMath.ExtractRotorSignatureComputedData(minGapsPolar,
                                    probeNumber,
                                    probeAngles,
                                    0,
                                    numer - 1,
                                    rotorSignatureConfiguration.PoleCount,
                                    out _,
                                    out _,
                                    out _,
                                    out _,
                                    out _,
                                    out _,
                                    out var statorAvgGapValue,
                                    out var statorRoundnessError,
                                    out var statorEccentricity,
                                    out var statorEllipticity);

                    // StatorEccentricity
                    if (_statorEccentricityDataEntity.IsActive)
                    {
                        // Stator values come from the same extraction run over the negated probe
                        // average gaps, with probe numbers and angles in place of poles. It still
                        // passes the rotor PoleCount and discards the extreme-value outputs. None
                        // of the stator items are gated by a controller's IsUsed.
                        outputDataItems.Add(new HydroVectorDataItem(_statorEccentricityDataEntity, timestamp, accumulatedFlags, statorEccentricity, rotationalFrequency));
                    }

                    // StatorEllipticity
                    if (_statorEllipticityDataEntity.IsActive)
                    {
                        outputDataItems.Add(new HydroVectorDataItem(_statorEllipticityDataEntity, timestamp, accumulatedFlags, statorEllipticity, rotationalFrequency));
                    }

                    // StatorRoundness
                    if (_statorRoundnessDataEntity.IsActive)
                    {
                        outputDataItems.Add(new HydroScalarDataItem(_statorRoundnessDataEntity, timestamp, accumulatedFlags, statorRoundnessError, rotationalFrequency));
                    }

                    // StatorShape
                    if (_statorShape.IsActive)
                    {
                        // Combines the nominal-relative probe gaps and probe numbers with the
                        // rotor extremes computed above and the stator average, roundness,
                        // eccentricity and ellipticity.
                        outputDataItems.Add(new HydroStatorShapeWaveformDataItem(_statorShape,
                                                                                 timestamp,
                                                                                 accumulatedFlags,
                                                                                 samplingSettings,
                                                                                 minGaps,
                                                                                 probeNumber,
                                                                                 rotationalFrequency,
                                                                                 totalMinValue,
                                                                                 totalMinValueAngle,
                                                                                 totalMinValuePole,
                                                                                 totalMaxValue,
                                                                                 totalMaxValueAngle,
                                                                                 totalMaxValuePole,
                                                                                 statorAvgGapValue,
                                                                                 statorRoundnessError,
                                                                                 statorEccentricity,
                                                                                 statorEllipticity));
                    }
                }
            }
        }
    }
}

/*
 * Turns the per-probe rotor air-gap signature items of one hydro layer into layer-level results
 * for each synchronized time slot. The constructor resolves the layer's active output entities and
 * wires an ItemsSynchronizer over the layer's source entities. ProcessDataItems hands incoming
 * data to that synchronizer, and each synchronized slot runs Process. Process merges the probes
 * into a per-pole minimum-gap signature and derives rotor, stator and gap-flux correlation values,
 * which DataProcessed then publishes under the slot's timestamp. SetDataProviderControllers must
 * be called before the first slot, because Process looks up a controller for each optional output
 * entity by its identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ch.AlraBex.Lantaria.Configuration.Utils.Items;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.Server.Hydro;
using ch.AlraBex.Lantaria.SignalProcessing;

namespace ch.AlraBex.Lantaria.PostProcessing.Hydro
{
    ///<summary>
    /// Class <c>HydroLayerInterpretationModule</c> implements the interpretation module to be used for hydro rotor layers.
    ///</summary>
    internal class HydroLayerInterpretationModule : IDisposable
    {
        /// <summary>
        /// Passed as the relative tolerance when each probe's speed is compared with the first
        /// probe's speed. A mismatch only logs a warning and never changes flags or output.
        /// </summary>
        private const float SPEED_TOLERANCE = 0.01f;
        #region Private fields

        /// <summary>
        /// One static logger shared by every instance of the module.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("HydroLayerInterpretationModule");

        private readonly IHydroLayer _layer;
        /// <summary>
        /// Probes in the order returned by GetProbesSortedBySensorLocation. A probe's position in
        /// this array is the index that the stator computation stores for it.
        /// </summary>
        private readonly IHydroProbe[] _probesSortedBySensorLocation;
        /// <summary>
        /// Nominal air gap converted to reference units once. Each stator shape sample is stored as
        /// the nominal gap minus the probe's average gap.
        /// </summary>
        private readonly float _nominalAirGap;

        /// <summary>
        /// One fixed-limit alarm evaluator per active pole-gap-group entity, ordered by PoleNumber.
        /// Process selects an evaluator by array position (pole number − 1), so pole 3 uses the
        /// third entry.
        /// </summary>
        private readonly IHydroFixedLimitAlarmEvaluator[] _poleGapGroupPoleDataEntityAlarmEvaluators;

        /// <summary>
        /// Active rotor entities of active probes. The length of this array is the number of probe
        /// signatures a complete slot is expected to contain.
        /// </summary>
        private readonly HydroRotorDataEntity[] _activeProbesRotorDataEntities;
        private readonly HydroRotorDataEntity _rotorSignatureDataEntity;
        private readonly HydroScalarDataEntity _averageGapDataEntity;
        private readonly HydroPoleDataEntity _minGapDataEntity;
        private readonly HydroPoleDataEntity _maxGapDataEntity;
        private readonly HydroVectorDataEntity _rotorEccentricityDataEntity;
        private readonly HydroVectorDataEntity _rotorEllipticityDataEntity;
        private readonly HydroScalarDataEntity _rotorRoundnessDataEntity;
        /// <summary>
        /// The layer's only active waveform entity, whatever its measurement identifier.
        /// </summary>
        private readonly HydroWaveformDataEntity _statorShape;
        private readonly HydroVectorDataEntity _statorEccentricityDataEntity;
        private readonly HydroVectorDataEntity _statorEllipticityDataEntity;
        private readonly HydroScalarDataEntity _statorRoundnessDataEntity;

        /// <summary>
        /// Correlation outputs between the per-pole gap signature and the flux probe signature.
        /// They are only produced when a flux signature item is present in the slot.
        /// </summary>
        private readonly HydroScalarDataEntity _gapFluxCorrelationCoefficientEntity;
        private readonly HydroPoleDataEntity _gapFluxCorrelationDistanceEntity;

        /// <summary>
        /// Collects items from the source entities and raises TimeSlotSynchronized with one
        /// dictionary of items per timestamp.
        /// </summary>
        private readonly ItemsSynchronizer _itemsSynchronizer;
        /// <summary>
        /// Keyed by entity identifier. Process indexes this dictionary directly, so a provided
        /// entity without a controller makes the lookup throw KeyNotFoundException.
        /// </summary>
        private Dictionary<ILantariaDataEntityIdentifier, IDataProviderDataEntityController> _dataProviderDataEntityControllers = new Dictionary<ILantariaDataEntityIdentifier, IDataProviderDataEntityController>();
        /// <summary>
        /// Fixed at construction. It is true when any probe of the layer is inactive, and it then
        /// adds ChannelDisabled to every output.
        /// </summary>
        private readonly bool _channelsDisabled;
        private readonly HydroProcessingBlockBase _hydroProcessingBlock;

        #endregion

        #region LantariaInterpretationModuleBase members
        
        /// <summary>
        /// Raised once per synchronized slot, and only if at least one output item was produced.
        /// </summary>
        public event EventHandler<HydroLayerInterpretationModule, EventArgs<DateTime, IEnumerable<ILantariaDataItem>>> DataProcessed;
        /// <summary>
        /// A deferred query over the layer's active entities, so it is re-evaluated each time it is
        /// enumerated.
        /// </summary>
        public IEnumerable<IDataEntity> ProvidedEntities { get; }

        ///<summary>
        /// Method <c>SetDataProviderControllers</c> define the data provider controllers associated to this interpretation module.
        ///</summary>
        public void SetDataProviderControllers(IEnumerable<IDataProviderDataEntityController> dataProviderControllers)
        {
            // A null argument throws before the old subscriptions are touched, so the previous
            // controllers stay attached.
            if (dataProviderControllers == null) throw new ArgumentNullException(nameof(dataProviderControllers));

            // Detaches from the previous controllers before the set is replaced, so a controller
            // dropped from the new set no longer calls back into this module.
            if (_dataProviderDataEntityControllers != null)
            {
                foreach (KeyValuePair<ILantariaDataEntityIdentifier, IDataProviderDataEntityController> dataProviderDataEntityController in
                         _dataProviderDataEntityControllers)
                {
                    dataProviderDataEntityController.Value.IsUsedChanged -= OnControllerIsUsedChanged;
                }
            }

            // ToDictionary throws if two controllers share an identifier. By that point the old
            // handlers are already detached and the field still holds the old dictionary.
            _dataProviderDataEntityControllers = dataProviderControllers.ToDictionary(c => c.EntityIdentifier, c => c);
            foreach (KeyValuePair<ILantariaDataEntityIdentifier, IDataProviderDataEntityController> dataProviderDataEntityController in
                     _dataProviderDataEntityControllers)
            {
                dataProviderDataEntityController.Value.IsUsedChanged += OnControllerIsUsedChanged;
            }
        }

        ///<summary>
        /// Method <c>ProcessDataItems</c> processes data items coming from the provided IConsumedData.
        ///</summary>
        public void ProcessDataItems(IConsumedData inputData)
        {
            if (inputData == null) throw new ArgumentNullException(nameof(inputData));

            // Processing is not done here. Results appear only when the synchronizer raises
            // TimeSlotSynchronized for a slot.
            _itemsSynchronizer.SetConsumedData(inputData);
        }

        public void Dispose()
        {
            //no code for the time being
        }

        #endregion

        #region Public methods and properties

        ///<summary>
        /// Constructor <c>HydroLayerInterpretationModule</c> initializes the instance.
        ///</summary>
        ///<param name="layer"> The layer to be managed by this instance.</param>
        public HydroLayerInterpretationModule(IHydroLayer layer)
        {
            // The argument name is passed as a literal string here rather than through nameof.
            _layer = layer ?? throw new ArgumentNullException("layer");

            _hydroProcessingBlock = _layer.ProcessingBlock;

            // The sorted probe order is copied into an array once. Later index lookups therefore
            // use the layout as it was at construction.
            _probesSortedBySensorLocation = _layer.GetProbesSortedBySensorLocation().ToArray();

            _nominalAirGap = _layer.ProcessingBlock.NominalAirgap.ConvertToReference().Value;

            // Inactive probes are excluded at this stage, so a disabled probe does not count as
            // missing input.
            _activeProbesRotorDataEntities = _layer.Probes.Where(p => p.IsActive)
                .SelectMany(p => p.GetProbeEntities().OfType<HydroRotorDataEntity>().Where(e => e.IsActive)).ToArray();

            _channelsDisabled = _layer.Probes.Any(p => !p.IsActive);

            // Every SingleOrDefault below re-runs this deferred query. Each one throws if two
            // active entities match, and it yields null if none match; a null entity switches off
            // the matching output in Process.
            IEnumerable<HydroDataEntity> providedEntities = layer.GetLayerEntities().Where(e => e.IsActive);

            ProvidedEntities = providedEntities;

            _rotorSignatureDataEntity = providedEntities.OfType<HydroRotorDataEntity>().SingleOrDefault(
                e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerRotorSignatureMeasurementId));

            IEnumerable<HydroVectorDataEntity> vectorDataEntities = providedEntities.OfType<HydroVectorDataEntity>();
            _rotorEccentricityDataEntity = vectorDataEntities.SingleOrDefault(e =>
                e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerRotorEccentricityMeasurementId));

            _rotorEllipticityDataEntity = vectorDataEntities.SingleOrDefault(e =>
                e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerRotorEllipticityMeasurementId));

            _statorEccentricityDataEntity = vectorDataEntities.SingleOrDefault(e =>
                e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerStatorEccentricityMeasurementId));

            _statorEllipticityDataEntity = vectorDataEntities.SingleOrDefault(e =>
                e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerStatorEllipticityMeasurementId));

            IEnumerable<HydroScalarDataEntity> scalarDataEntities = providedEntities.OfType<HydroScalarDataEntity>();
            _rotorRoundnessDataEntity = scalarDataEntities.SingleOrDefault(e =>
                e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerRotorRoundnessMeasurementId));

            _statorRoundnessDataEntity = scalarDataEntities.SingleOrDefault(e =>
                e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerStatorRoundnessMeasurementId));

            _averageGapDataEntity = scalarDataEntities.SingleOrDefault(e =>
                e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerAverageGapMeasurementId));

            // There is no measurement filter here, so two active waveform entities would make
            // SingleOrDefault throw.
            _statorShape = providedEntities.OfType<HydroWaveformDataEntity>().SingleOrDefault();

            IEnumerable<HydroPoleDataEntity> polarDataEntities = providedEntities.OfType<HydroPoleDataEntity>();
            _minGapDataEntity = polarDataEntities.SingleOrDefault(e =>
                e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerMinimumGapMeasurementId));

            _maxGapDataEntity = polarDataEntities.SingleOrDefault(e =>
                e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityLayerMaximumGapMeasurementId));

            _gapFluxCorrelationCoefficientEntity = scalarDataEntities.SingleOrDefault(e =>
                e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityFluxLayerCorrelationCoefficientMeasurementId));

            _gapFluxCorrelationDistanceEntity = polarDataEntities.SingleOrDefault(e =>
                e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityFluxLayerCorrelationDistanceMeasurementId));

            // The evaluator array is built with no gaps, so its positions match pole numbers only
            // when active entities exist for every pole from 1 upward.
            _poleGapGroupPoleDataEntityAlarmEvaluators = providedEntities.OfType<HydroPoleGapGroupPoleDataEntity>()
                .OrderBy(e => e.PoleNumber).Select(
                    e =>HydroFixedLimitAlarmEvaluatorFactory.Create(e.FixedLimitAlarm)).ToArray();

            // The synchronizer name combines the module name with the layer's hardware hierarchy
            // string. The last argument is a 10 second span.
            _itemsSynchronizer = new ItemsSynchronizer(
                layer.SourcesEntities.OfType<IDataEntity>(),
                nameof(HydroLayerInterpretationModule) + " " +
                layer.GetStringHierarchy(ConfigurationView.Hardware, true, false, false,
                    out _, false, null, null),
                TimeSpan.FromSeconds(10));
            // The subscription is made after every entity field is set, so the handler never sees
            // a partly built module.
            _itemsSynchronizer.TimeSlotSynchronized += OnItemsSynchronizerOnTimeSlotSynchronized;
        }

        #endregion

        #region Private methods

        private void OnItemsSynchronizerOnTimeSlotSynchronized(object sender,
            SynchronizationEventArgs synchronizationEventArgs)
        {
            // Process fills a fresh list for each slot. A slot with no good probe data leaves the
            // list empty, and in that case no event is raised.
            List<ILantariaDataItem> outputDataItems = new List<ILantariaDataItem>();
            Process(synchronizationEventArgs.DataItems, synchronizationEventArgs.TimeStamp, outputDataItems);

            if (outputDataItems.Count > 0)
            {
                _logger.Debug("HydroLayer data ready. TimeStamp={0}", synchronizationEventArgs.TimeStamp);

                DataProcessed?.Invoke(this,
                    new EventArgs<DateTime, IEnumerable<ILantariaDataItem>>(synchronizationEventArgs.TimeStamp,
                        outputDataItems));
            }
        }

        private void OnControllerIsUsedChanged(object sender, IEntityController entityController)
        {
            bool isUsed = entityController.IsUsed;
        }

        private void Process(IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> dataItems, DateTime timestamp,
            List<ILantariaDataItem> outputDataItems)
        {
            if (dataItems == null) throw new ArgumentNullException(nameof(dataItems));
            if (outputDataItems == null) throw new ArgumentNullException(nameof(outputDataItems));
            
            IEnumerable<HydroRotorDataItem> probeRotorSignatureDataItemsEnumerable = dataItems.Values.OfType<HydroRotorDataItem>()
                .Where(rdi => rdi.Configuration.MeasurementIdentifier.Equals(
                    HydroGlobalProvider.DataEntityProbeRotorSignatureMeasurementId));
            
            // The flux probe signature is optional. SingleOrDefault throws if the slot contains
            // two of them.
            HydroRotorDataItem fluxSignature = dataItems.Values.OfType<HydroRotorDataItem>().SingleOrDefault(d =>
                d.Configuration.MeasurementIdentifier.Equals(
                    HydroGlobalProvider.DataEntityFluxProbeSignatureMeasurementId));

            // The flux signature joins this list only so that its flags are merged in. It takes no
            // part in the minimum-gap merge.
            List<HydroRotorDataItem> probeSignatures = probeRotorSignatureDataItemsEnumerable.ToList();
            if (fluxSignature != null)
            {
                probeSignatures.Add(fluxSignature);
            }

            // float.MinValue marks that no reference speed has been taken yet. The first good
            // probe then supplies it.
            float referenceSpeed = float.MinValue;
            DataFlags flags = 0;
            // Flags are OR-ed across all signatures. For example, Warning on one probe and
            // MissingInputData on another gives both flags.
            foreach (HydroRotorDataItem probeSignatureDataItem in probeSignatures)
            {
                flags |= probeSignatureDataItem.Flags;
            }

            //Handle the PostProcessing dependency : If some layer excitation probes have a warning or major violation or excessive state, the whole layer computation is skipped with state : PreProcessingDependencyViolated
            if ((flags & (DataFlags.Warning | DataFlags.Major | DataFlags.Excessive)) != 0)
            {
                flags &= ~(DataFlags.Warning | DataFlags.Major | DataFlags.Excessive);
                flags |= DataFlags.PreProcessingDependencyViolated;
            }
            
            // The count is taken before bad items are filtered out. Three signatures for four
            // active probe entities therefore sets MissingInputData, even when all three are good.
            if (probeRotorSignatureDataItemsEnumerable.Count() < _activeProbesRotorDataEntities.Length)
            {
                flags |= DataFlags.MissingInputData;
            }

            if (_channelsDisabled)
            {
                flags |= DataFlags.ChannelDisabled;
            }

            // From here on, only probes without Warning, Major or Excessive feed the computations.
            // The pole, angle and stator arrays are sized from this filtered count.
            probeRotorSignatureDataItemsEnumerable = probeRotorSignatureDataItemsEnumerable.Where(i =>
                (i.Flags & (DataFlags.Warning | DataFlags.Major | DataFlags.Excessive)) == 0);
            // The reference speed is not averaged. Every later probe is compared with the first
            // good probe.
            foreach (HydroRotorDataItem i in probeRotorSignatureDataItemsEnumerable)
            {
                if (referenceSpeed.Equals(float.MinValue))
                {
                    referenceSpeed = i.Speed;
                }
                else if (!i.Speed.AlmostEqualsUsingRelativeTolerance(referenceSpeed, SPEED_TOLERANCE))
                {
                    _logger.Warning("The rotor speed is out of the tolerance. Current speed = {0}, reference speed = {1}, tolerance = {2}", i.Speed, referenceSpeed, SPEED_TOLERANCE);
                }
            }


            //this code handles determining the minGap and the angle of occurence of these vales for each pole
            float[] minGapPerPole = null;
            int[] poleNumbers = null;
            HydroSamplingSettings samplingSettings = null;
            float? referenceSpeedConverted = null;
            // Holds one raw reference angle per good probe. The loop below fills each slot exactly
            // once.
            float[] referenceAnglesRaw = new float[probeRotorSignatureDataItemsEnumerable.Count()];
            int index1 = 0;
            SeverityLevel[] poleWiseSeveritySupervisionResults = null;
            // The first good probe sizes every per-pole array from its PoleCount. Later probes
            // only lower the stored minimum for a pole.
            foreach (HydroRotorDataItem rdi in probeRotorSignatureDataItemsEnumerable)
            {
                // The window covers the last PoleCount + 1 readings. For example, 36 poles and 100
                // values give indices 63 to 99, which is 37 readings. The start is clamped to 0
                // when there are fewer values.
                int firstPoleReadingIndex = rdi.PoleValues.Length - 1;
                int secondPoleReadingIndex = firstPoleReadingIndex - rdi.Configuration.PoleCount;

                if (secondPoleReadingIndex < 0)
                {
                    secondPoleReadingIndex = 0;
                }

                // Pole numbers are 1-based and index the arrays as pole − 1. A pole number outside
                // 1..PoleCount of the first probe throws IndexOutOfRangeException.
                if (minGapPerPole == null)
                {
                    int count = rdi.Configuration.PoleCount;
                    minGapPerPole = Enumerable.Repeat(float.NaN, count).ToArray();
                    poleWiseSeveritySupervisionResults = new SeverityLevel[count];
                    poleNumbers = Enumerable.Repeat(int.MinValue, count).ToArray();
                    samplingSettings = rdi.SamplingSettings;
                    // Speed and sampling settings come from the first good probe only. The speed
                    // is null when that probe reports none.
                    referenceSpeedConverted = rdi.IsSpeedAvailable ? rdi.Speed : null;


                    // In the first probe's window, a pole that appears twice keeps its later
                    // reading. No minimum is taken at this step.
                    for (int i = secondPoleReadingIndex; i <= firstPoleReadingIndex; ++i)
                    {
                        int rawPole = rdi.PoleValues[i];
                        poleNumbers[rawPole - 1] = rawPole;
                        minGapPerPole[rawPole - 1] = rdi.MinGapValues[i];

                        // Poles that have no evaluator at their position keep the default
                        // SeverityLevel value.
                        if (_poleGapGroupPoleDataEntityAlarmEvaluators.Length > (rawPole - 1))
                        {
                            poleWiseSeveritySupervisionResults[rawPole - 1] =
                                _poleGapGroupPoleDataEntityAlarmEvaluators[rawPole - 1]
                                    .EvaluateSeverity(rdi
                                        .MinGapValues[i]); //evaluate the severity for this specific value! 
                        }
                    }
                }
                else
                {
                    for (int i = secondPoleReadingIndex; i <= firstPoleReadingIndex; ++i)
                    {
                        int I = rdi.PoleValues[i];
                        // Either the pole has not been seen yet, or this reading is strictly
                        // smaller. Severity is then re-evaluated for the new minimum, so it always
                        // matches the stored gap.
                        if (float.IsNaN(minGapPerPole[I - 1]) || rdi.MinGapValues[i] < minGapPerPole[I - 1])
                        {
                            poleNumbers[I - 1] = I;
                            minGapPerPole[I - 1] = rdi.MinGapValues[i];
                            if (_poleGapGroupPoleDataEntityAlarmEvaluators.Length > (I - 1))
                            {
                                poleWiseSeveritySupervisionResults[I - 1] =
                                    _poleGapGroupPoleDataEntityAlarmEvaluators[I - 1]
                                        .EvaluateSeverity(rdi
                                            .MinGapValues[i]); //evaluate the severity for this specific value! 
                            }
                        }
                    }
                }

                // Records the probe's angle at the position returned by IndexOfMin over its pole
                // numbers. These angles are averaged after the loop.
                referenceAnglesRaw[index1++] = rdi.AngleValues[rdi.PoleValues.IndexOfMin()];
            }

            // minGapPerPole stays null when no good probe exists. The whole block is then skipped
            // and the slot produces no output.
            if ((minGapPerPole != null) && minGapPerPole.Any())
            {
                // Poles never seen are dropped from the gap, severity and pole arrays. NaN gaps and
                // int.MinValue pole numbers are always written together above, so the compacted
                // arrays stay index-aligned.
                minGapPerPole = minGapPerPole.Where(v => !float.IsNaN(v)).ToArray();
                // This must run before poleNumbers is compacted on the next line, because the
                // filter reads the uncompacted pole numbers by index.
                poleWiseSeveritySupervisionResults = poleWiseSeveritySupervisionResults.Where((s, i) => poleNumbers[i] != int.MinValue).ToArray();
                poleNumbers = poleNumbers.Where(v => v != int.MinValue).ToArray();
                // Filled below with the configured angular position of each remaining pole.
                float[] referenceAnglesConfigurationPoles = Enumerable.Repeat(float.NaN, poleNumbers.Length).ToArray();

                // The angular pitch is based on the configured pole count. For example, 36 poles
                // give 2π/36 ≈ 0.1745 rad per pole. The sign is flipped for reverse numbering.
                float signaturePoleRadAngleConfiguration = 2 * MathF.PI / _hydroProcessingBlock.PoleCount;
                if (_hydroProcessingBlock.NumerotationDirection == RotationDirection.Clockwise)
                {
                    signaturePoleRadAngleConfiguration = -signaturePoleRadAngleConfiguration;
                }

                // The mean raw angle shifted by −π/2. For example, raw angles 1.0 and 1.2 average
                // to 1.1, giving 1.1 − 1.5708 ≈ −0.4708 rad. Average cannot see an empty array
                // here, since reaching this block needs at least one good probe.
                float referenceAngleRad = referenceAnglesRaw.Average() - MathF.PI / 2;
                // Each seen pole gets its configured angle from its pole number, the signed pitch
                // and the shared reference angle.
                for (int i = 0; i < poleNumbers.Length; i++)
                {
                    referenceAnglesConfigurationPoles[i] = HydroMath.CalculateSignatureConfigurationPoleAngle(
                        poleNumbers[i],
                        signaturePoleRadAngleConfiguration, referenceAngleRad);
                }

                // Computes the signature statistics over the whole compacted range 0..Length − 1,
                // using the configured pole count rather than the number of poles seen.
                HydroMath.ExtractRotorSignatureComputedData(minGapPerPole, poleNumbers,
                    referenceAnglesConfigurationPoles,
                    0, poleNumbers.Length - 1, _hydroProcessingBlock.PoleCount,
                    out float estimatedReferenceAnglePole,
                    out float estimatedReferenceAngleMax, out int estimatedReferenceAngleMaxPoleNumber,
                    out float estimatedReferenceAngleMin, out float estimatedReferenceAngleMinPole,
                    out int estimatedReferenceAngleMinPoleNumber, out float signatureAvgGap,
                    out float signatureRoundness, out LantariaPolarValue rotorEccValue, out LantariaPolarValue rotorEllValue);

                // The rotor-specific correction is applied to the eccentricity and ellipticity
                // vectors and to two of the estimated angles before anything is emitted.
                rotorEccValue = HydroMath.CorrectPolarValueForRotor(rotorEccValue);
                rotorEllValue = HydroMath.CorrectPolarValueForRotor(rotorEllValue);
                estimatedReferenceAngleMax = HydroMath.CorrectAngleValueForRotor(estimatedReferenceAngleMax);
                estimatedReferenceAngleMinPole = HydroMath.CorrectAngleValueForRotor(estimatedReferenceAngleMinPole);
                
                // Per-pole items are produced for active pole-gap-group entities, with no
                // controller IsUsed check.
                IEnumerable<HydroPoleGapGroupPoleDataEntity> poleDataEntities = _layer
                    .GetPoleDataEntities().OfType<HydroPoleGapGroupPoleDataEntity>().Where(e => e.IsActive);
                foreach (HydroPoleGapGroupPoleDataEntity poleDataEntity in poleDataEntities)
                {
                    // A pole that no good probe saw is absent from the compacted array, so
                    // LastIndexOf returns −1 and that pole gets no item.
                    int poleIndex = Array.LastIndexOf(poleNumbers, poleDataEntity.PoleNumber);
                    if (poleIndex != -1)
                    {
                        float poleGap = minGapPerPole[poleIndex];

                        // Each per-pole item carries its minimum gap, its configured angle and the
                        // slot's shared flags.
                        outputDataItems.Add(new HydroPoleDataItem(poleDataEntity, timestamp, flags, poleGap,
                            referenceAnglesConfigurationPoles[poleIndex], poleDataEntity.PoleNumber,
                            referenceSpeedConverted));
                    }
                }

                // Each optional output below needs its entity to exist and its controller to
                // report IsUsed. All of them share the same flags and speed.
                if (_rotorSignatureDataEntity != null &&
                    _dataProviderDataEntityControllers[_rotorSignatureDataEntity.Identifier].IsUsed)
                {
                    outputDataItems.Add(new HydroLayerRotorDataItem(_rotorSignatureDataEntity, timestamp, flags,
                        samplingSettings, minGapPerPole, poleNumbers,
                        poleWiseSeveritySupervisionResults, referenceSpeedConverted,
                        estimatedReferenceAnglePole,
                        estimatedReferenceAngleMax, estimatedReferenceAngleMaxPoleNumber, estimatedReferenceAngleMin,
                        estimatedReferenceAngleMinPole, estimatedReferenceAngleMinPoleNumber, signatureAvgGap,
                        signatureRoundness, rotorEccValue,
                        rotorEllValue));
                }

                if ((_rotorEccentricityDataEntity != null) && _dataProviderDataEntityControllers[
                        _rotorEccentricityDataEntity.Identifier].IsUsed)
                {
                    outputDataItems.Add(new HydroVectorDataItem(_rotorEccentricityDataEntity, timestamp, flags, rotorEccValue,
                        referenceSpeedConverted));
                }

                if ((_rotorEllipticityDataEntity != null) &&
                    _dataProviderDataEntityControllers[_rotorEllipticityDataEntity.Identifier].IsUsed)
                {
                    outputDataItems.Add(new HydroVectorDataItem(_rotorEllipticityDataEntity, timestamp, flags, rotorEllValue,
                        referenceSpeedConverted));
                }

                if (_rotorRoundnessDataEntity != null && _dataProviderDataEntityControllers[
                        _rotorRoundnessDataEntity.Identifier].IsUsed)
                {
                    outputDataItems.Add(new HydroScalarDataItem(_rotorRoundnessDataEntity, timestamp, flags, signatureRoundness,
                        referenceSpeedConverted));
                }

                if (_averageGapDataEntity != null &&
                    _dataProviderDataEntityControllers[_averageGapDataEntity.Identifier].IsUsed)
                {
                    outputDataItems.Add(new HydroScalarDataItem(_averageGapDataEntity, timestamp, flags, signatureAvgGap,
                        referenceSpeedConverted));
                }

                // Carries the estimated reference-angle pole value and angle together with that
                // pole's number.
                if (_minGapDataEntity != null &&
                    _dataProviderDataEntityControllers[_minGapDataEntity.Identifier].IsUsed)
                {
                    outputDataItems.Add(new HydroPoleDataItem(_minGapDataEntity, timestamp, flags,
                        estimatedReferenceAnglePole, estimatedReferenceAngleMax,
                        estimatedReferenceAngleMaxPoleNumber,
                        referenceSpeedConverted));
                }

                if (_maxGapDataEntity != null &&
                    _dataProviderDataEntityControllers[_maxGapDataEntity.Identifier].IsUsed)
                {
                    outputDataItems.Add(new HydroPoleDataItem(_maxGapDataEntity, timestamp, flags,
                        estimatedReferenceAngleMin, estimatedReferenceAngleMinPole,
                        estimatedReferenceAngleMinPoleNumber,
                        referenceSpeedConverted));
                }

                if (fluxSignature != null)
                {
                    // Both signals are built as doubles aligned by pole order: element i of each
                    // refers to poleNumbers[i].
                    double[] gapSignatureDoubleArray = minGapPerPole
                        .Select(g => (double)g).ToArray();

                    // The flux gap for each pole comes from the last matching reading. A pole
                    // missing from the flux signature becomes NaN rather than shifting the
                    // alignment.
                    double[] fluxSignatureDoubleArray = poleNumbers.Select(p =>
                    {
                        int searchedIndex = Array.LastIndexOf(fluxSignature.PoleValues, p);
                        if (searchedIndex != -1)
                        {
                            return fluxSignature.MinGapValues[searchedIndex];
                        }

                        return double.NaN;
                    }).ToArray();

                    if ((_gapFluxCorrelationCoefficientEntity != null) && _dataProviderDataEntityControllers[
                            _gapFluxCorrelationCoefficientEntity.Identifier].IsUsed)
                    {
                        double corr =
                            SignalProcessing.SignalProcessing.ComputeCorrelationCoefficient(gapSignatureDoubleArray,
                                fluxSignatureDoubleArray);

                        outputDataItems.Add(new HydroScalarDataItem(_gapFluxCorrelationCoefficientEntity, timestamp,
                            flags,
                            (float)corr, referenceSpeedConverted));
                    }

                    // The distance call also receives pole numbers and configured angles, and
                    // returns a phase shift and its index, which the pole item stores.
                    if ((_gapFluxCorrelationDistanceEntity != null) &&
                        _dataProviderDataEntityControllers[_gapFluxCorrelationDistanceEntity.Identifier].IsUsed)
                    {
                        (double distance, float optimalPhaseShift, int optimalPhaseShiftIndex) =
                            SignalProcessing.SignalProcessing.ComputeCorrelationDistance(gapSignatureDoubleArray,
                                fluxSignatureDoubleArray,
                                poleNumbers,
                                referenceAnglesConfigurationPoles);
                        outputDataItems.Add(new HydroPoleDataItem(_gapFluxCorrelationDistanceEntity, timestamp, flags,
                            (float)distance, optimalPhaseShift, optimalPhaseShiftIndex,
                            referenceSpeedConverted));
                    }
                }

                // Stator eccentricity and ellipticity.
                int statorEmpProbeCount = probeRotorSignatureDataItemsEnumerable.Count();
                // Arrays are sized by the good-probe count, with one stator sample per probe.
                float[] statorAvgGapRaw = new float[statorEmpProbeCount];
                float[] statorAvgGapMinusNominalRaw = new float[statorEmpProbeCount];
                int[] probeIndexProbesSortedByLocation = new int[statorEmpProbeCount];
                float[] angles = new float[statorEmpProbeCount];
                // Stator eccentricity and ellipticity are only produced inside this block, that
                // is, when the roundness entity or the shape entity exists.
                if (_statorRoundnessDataEntity != null ||
                    _statorShape != null)
                {
                    int index = 0;
                    // Probes are ordered by their orientation in mathematical angle convention,
                    // converted to reference units. All four arrays share that order.
                    foreach ((float angle, HydroRotorDataItem probeRotorDataItem) in
                             probeRotorSignatureDataItemsEnumerable
                                 .Select(item => new Tuple<float, HydroRotorDataItem>(item.Configuration
                                     .GetProbeOrientation()
                                     .ConvertTo(SystemUnitsProvider.AngleConventions.Mathematical)
                                     .ConvertToReference().Value, item)).OrderBy(t => t.Item1))
                    {
                        angles[index] = angle;
                        // Gaps are negated so that the stator is described from its own side. The
                        // shape array is also offset by the nominal gap; for example, nominal 20
                        // and average 18 give 2.
                        statorAvgGapMinusNominalRaw[index] = -probeRotorDataItem.AverageGapValue + _nominalAirGap;
                        statorAvgGapRaw[index] = -probeRotorDataItem.AverageGapValue;
                        // FindIndex compares each probe with the item's parent and stores −1 if no
                        // probe matches.
                        probeIndexProbesSortedByLocation[index] = Array.FindIndex(_probesSortedBySensorLocation,
                            p => p.Equals(probeRotorDataItem.Configuration.Parent));
                        index++;
                    }

                    // For example, three good probes set LessThan4InputValues. The flag changes
                    // only this local copy, so it reaches the stator items but not the rotor items
                    // already created.
                    if (index < 4)
                    {
                        flags |= DataFlags.LessThan4InputValues;
                    }

                    // The same signature extraction is reused with probe angles and probe indices
                    // in place of pole angles and pole numbers. Only the average gap, roundness,
                    // eccentricity and ellipticity outputs are kept.
                    HydroMath.ExtractRotorSignatureComputedData(statorAvgGapRaw,
                        probeIndexProbesSortedByLocation,
                        angles,
                        0, statorEmpProbeCount - 1,
                        _hydroProcessingBlock.PoleCount, out float _,
                        out float _,
                        out int _,
                        out float _, out float _, out int _, out float empAvgGap,
                        out float empRoundness, out LantariaPolarValue empEccValue,
                        out LantariaPolarValue empEllValue);

                    // Unlike the rotor outputs, the stator outputs depend only on their entity
                    // being present and have no IsUsed check.
                    if (_statorEccentricityDataEntity != null)
                    {
                        outputDataItems.Add(new HydroVectorDataItem(_statorEccentricityDataEntity, timestamp, flags,
                            empEccValue, referenceSpeedConverted));
                    }

                    if (_statorEllipticityDataEntity != null)
                    {
                        outputDataItems.Add(new HydroVectorDataItem(_statorEllipticityDataEntity, timestamp, flags, empEllValue,
                            referenceSpeedConverted));
                    }

                    if (_statorRoundnessDataEntity != null)
                    {
                        outputDataItems.Add(new HydroScalarDataItem(_statorRoundnessDataEntity, timestamp, flags, empRoundness,
                            referenceSpeedConverted));
                    }

                    // The shape item combines the nominal-offset stator samples with the rotor
                    // reference-angle estimates computed earlier in the same slot.
                    if (_statorShape != null)
                    {
                        outputDataItems.Add(new HydroStatorShapeWaveformDataItem(_statorShape, timestamp, flags, samplingSettings,
                            statorAvgGapMinusNominalRaw,
                            probeIndexProbesSortedByLocation,
                            referenceSpeedConverted, estimatedReferenceAnglePole,
                            estimatedReferenceAngleMax, estimatedReferenceAngleMaxPoleNumber,
                            estimatedReferenceAngleMin, estimatedReferenceAngleMinPole,
                            estimatedReferenceAngleMinPoleNumber, empAvgGap, empRoundness, empEccValue, empEllValue));
                    }
                }
            }
        }

        #endregion
    }
}

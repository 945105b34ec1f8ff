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

namespace ch.AlraBex.Lantaria.Hydro.PostProcessing.EntityProcessors
{
	internal class ProbeProcessor : IDisposable
	{
		private readonly IHydroProbe _probe;

		private readonly HydroShapeDataEntity _rotorShapeDataEntity;

		private readonly HydroRotorDataEntity _rotorSignatureDataEntity;

		private readonly HydroPoleDataEntity _minGapDataEntity;

		private readonly HydroPoleDataEntity _maxGapDataEntity;

		private readonly HydroScalarDataEntity _averageGapDataEntity;

		private readonly HydroScalarDataEntity _roundnessDataEntity;

		private readonly HydroVectorDataEntity _eccentricityDataEntity;

		private readonly HydroVectorDataEntity _ellipticityDataEntity;

		private readonly HydroPoleGapGroupPoleDataEntity[] _poleGapGroupPoleDataEntities;

		private readonly IHydroFixedLimitAlarmEvaluator[] _poleGapGroupPoleDataEntityAlarmEvaluators;

		private readonly WaveformAggregator<HydroWaveformDataItem> _waveformAggregator;

		private Dictionary<ILantariaDataEntityIdentifier, IDataProviderDataEntityController> _dataProviderDataEntityControllers =
			new Dictionary<ILantariaDataEntityIdentifier, IDataProviderDataEntityController>();

		public IEnumerable<IDataEntity> ProvidedEntities { get; }

		public ProbeProcessor(IHydroProbe probe, TimeSpan minimumUpdateRate, int revolutionsPerWaveform, IWaveformSynchronizer waveformSynchronizer)
		{
			_probe = probe ?? throw new ArgumentNullException(nameof(probe));

			var dataEntities = new Dictionary<Guid, HydroDataEntity>();
			probe.GetEntities(dataEntities);
			var activeDataEntities = dataEntities.Values.Where(e => e.IsActive).ToList();
			ProvidedEntities = activeDataEntities;

			_rotorShapeDataEntity = activeDataEntities.OfType<HydroShapeDataEntity>().Single();
			_rotorSignatureDataEntity = activeDataEntities.OfType<HydroRotorDataEntity>().SingleOrDefault();

			var poleData = activeDataEntities.OfType<HydroPoleDataEntity>().ToList();
			_minGapDataEntity = poleData.SingleOrDefault(e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityProbeMinimumGapMeasurementId));
			_maxGapDataEntity = poleData.SingleOrDefault(e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityProbeMaximumGapMeasurementId));

			var scalarData = activeDataEntities.OfType<HydroScalarDataEntity>().ToList();
			_averageGapDataEntity = scalarData.SingleOrDefault(e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityProbeAverageGapMeasurementId));
			_roundnessDataEntity = scalarData.SingleOrDefault(e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityProbeRotorRoundnessMeasurementId));

			var vectorData = activeDataEntities.OfType<HydroVectorDataEntity>().ToList();
			_eccentricityDataEntity = vectorData.SingleOrDefault(e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityProbeRotorEccentricityMeasurementId));
			_ellipticityDataEntity = vectorData.SingleOrDefault(e => e.MeasurementIdentifier.Equals(HydroGlobalProvider.DataEntityProbeRotorEllipticityMeasurementId));

			_poleGapGroupPoleDataEntities = activeDataEntities
				.OfType<HydroPoleGapGroupPoleDataEntity>()
				.OrderBy(e => e.PoleNumber)
				.ToArray();

			_poleGapGroupPoleDataEntityAlarmEvaluators = _poleGapGroupPoleDataEntities
				.Select(e => e.Alarm != null && e.Alarm.IsActive ? HydroFixedLimitAlarmEvaluatorFactory.Create(e.Alarm) : null)
				.ToArray();

			_waveformAggregator = new WaveformAggregator<HydroWaveformDataItem>(
				item => CreateHydroItem(item),
				revolutionsPerWaveform,
				waveformSynchronizer,
				new UpdateRateWaveformFilter(minimumUpdateRate));
		}

		public void SetDataProviderControllers(IEnumerable<IDataProviderDataEntityController> dataProviderControllers)
		{
			if (dataProviderControllers == null)
			{
				throw new ArgumentNullException(nameof(dataProviderControllers));
			}
			_dataProviderDataEntityControllers = dataProviderControllers.ToDictionary(c => c.EntityIdentifier, c => c);
		}

		public void ProcessDataItems(IConsumedData inputData, ConcurrentBag<ILantariaDataItem> outputDataItems)
		{
			if (inputData == null)
			{
				throw new ArgumentNullException(nameof(inputData));
			}

			var waveforms = new List<HydroWaveformDataItem>();
			foreach (var waveform in inputData.Data
				.OfType<ILantariaWaveformDataItem>()
				.Where(i => _rotorShapeDataEntity.TypedSourceDataEntity.Equals(i.Configuration)))
			{
				if (HydroAdapter.TryCreateAggregatedItem(_rotorShapeDataEntity, waveform, out var item)
					&& _waveformAggregator.HandleNextWaveform(item, out var waveformDataItems))
				{
					waveforms.AddRange(waveformDataItems);
				}
			}

			foreach (var item in waveforms.Where(i => i.Configuration.Parent.Equals(_probe)))
			{
				if (IsUsed(_rotorShapeDataEntity))
				{
					outputDataItems.Add(item);
				}

				var usablePoleIndexInformations = HydroMath
					.GetPoleIndexInformation(item.Configuration, item, out var poleIndexFlags, out var revolutionCount, out var startCount)
					.Where(i => i.CanBeUsedToDetermineMinAmplitudeValue)
					.ToList();
				var usableCount = usablePoleIndexInformations.Count;
				if (usableCount == 0)
				{
					continue;
				}

				var origin = item.Flags | poleIndexFlags;
				var speed = item.IsSpeedAvailable ? item.Speed : (float?)null;
				var gaps = new float[usableCount];
				var poleNumbers = new int[usableCount];
				var angles = new float[usableCount];
				var boundaries = new float[usableCount + 1];
				var severities = new SeverityLevel[usableCount];
				var minValueIndexes = new int[usableCount];

				int j = 0;
				boundaries[j] = usablePoleIndexInformations[0].FirstDataIndex;
				foreach (var information in usablePoleIndexInformations)
				{
					gaps[j] = item.AmplitudeValues[information.PoleMinAmplitudeValueIndex];
					poleNumbers[j] = information.PoleNumber;
					minValueIndexes[j] = information.PoleMinAmplitudeValueIndex;
					var evaluatorIndex = information.PoleNumber - 1;
					if (evaluatorIndex >= 0 && evaluatorIndex < _poleGapGroupPoleDataEntityAlarmEvaluators.Length
						&& _poleGapGroupPoleDataEntityAlarmEvaluators[evaluatorIndex] != null)
					{
						severities[j] = _poleGapGroupPoleDataEntityAlarmEvaluators[evaluatorIndex].EvaluateSeverity(gaps[j]);
					}
					angles[j] = information.RelativeConfigurationAngle;
					boundaries[++j] = information.LastDataIndex;
				}

				foreach (var entity in _poleGapGroupPoleDataEntities.Where(IsUsed))
				{
					int index = Array.LastIndexOf(poleNumbers, entity.PoleNumber);
					if (index != -1)
					{
						outputDataItems.Add(new HydroPoleDataItem(entity, item.TimeStamp, origin, gaps[index], angles[index], entity.PoleNumber, speed));
					}
				}

				HydroMath.ExtractRotorSignatureComputedData(
					gaps, poleNumbers, angles,
					revolutionCount, startCount,
					((HydroProcessingBlockBase)item.Configuration.ProcessingBlock).PoleCount,
					out var gapMin,
					out var gapMinAngle,
					out var gapMinPoleNumber,
					out var gapMax,
					out var gapMaxAngle,
					out var gapMaxPoleNumber,
					out var gapAvg,
					out var roundness,
					out var eccentricity,
					out var ellipticity);

				gapMinAngle = HydroMath.CorrectAngleValueForRotor(gapMinAngle);
				gapMaxAngle = HydroMath.CorrectAngleValueForRotor(gapMaxAngle);
				eccentricity = HydroMath.CorrectPolarValueForRotor(eccentricity);
				ellipticity = HydroMath.CorrectPolarValueForRotor(ellipticity);

				if (IsUsed(_rotorSignatureDataEntity))
				{
					outputDataItems.Add(new HydroRotorDataItem(
						_rotorSignatureDataEntity,
						item.TimeStamp,
						origin,
						item.SamplingSettings,
						item.AmplitudeValues.Length,
						item.SynchronizationIndex,
						gaps,
						poleNumbers,
						minValueIndexes,
						boundaries,
						severities,
						speed,
						gapMin,
						gapMinAngle,
						gapMinPoleNumber,
						gapMax,
						gapMaxAngle,
						gapMaxPoleNumber,
						gapAvg,
						item.SynchronizationIndexOffset,
						item.StartDeltaTime,
						item.EndDeltaTime));
				}
				if (IsUsed(_minGapDataEntity))
				{
					outputDataItems.Add(new HydroPoleDataItem(_minGapDataEntity, item.TimeStamp, origin, gapMin, gapMinAngle, gapMinPoleNumber, speed));
				}
				if (IsUsed(_maxGapDataEntity))
				{
					outputDataItems.Add(new HydroPoleDataItem(_maxGapDataEntity, item.TimeStamp, origin, gapMax, gapMaxAngle, gapMaxPoleNumber, speed));
				}
				if (IsUsed(_averageGapDataEntity))
				{
					outputDataItems.Add(new HydroScalarDataItem(_averageGapDataEntity, item.TimeStamp, origin, gapAvg, speed));
				}
				if (IsUsed(_roundnessDataEntity))
				{
					outputDataItems.Add(new HydroScalarDataItem(_roundnessDataEntity, item.TimeStamp, origin, roundness, speed));
				}
				if (IsUsed(_eccentricityDataEntity))
				{
					outputDataItems.Add(new HydroVectorDataItem(_eccentricityDataEntity, item.TimeStamp, origin, eccentricity, speed));
				}
				if (IsUsed(_ellipticityDataEntity))
				{
					outputDataItems.Add(new HydroVectorDataItem(_ellipticityDataEntity, item.TimeStamp, origin, ellipticity, speed));
				}
			}
		}

		public void Dispose()
		{
		}

		private bool IsUsed(HydroDataEntity entity)
		{
			return entity != null && entity.IsActive
				&& _dataProviderDataEntityControllers.TryGetValue(entity.Identifier, out var controller)
				&& controller.IsUsed;
		}

		private static HydroWaveformDataItem CreateHydroItem(AggregatedDataItem item)
		{
			return new HydroWaveformDataItem(
				(HydroWaveformDataEntity)item.Entity,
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
				RotationDirection = item.RotationDirection,
			};
		}
	}
}

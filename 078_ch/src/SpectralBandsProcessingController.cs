/*
 * Builds a per-band calculation block from the active input spectra and their band peak items,
 * then runs composite band-spectrum and band-aggregation controllers over it. The constructor
 * creates one controller per active composite spectrum and one per band aggregation extraction.
 * Each PerformProcessing call builds the block, runs the composite controllers and then the
 * extraction controllers into one shared list, writes those results back into the available-items
 * dictionary and appends them to the output. Dispose releases both controller lists and empties
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Cm.Adapter;
using ch.AlraBex.Lantaria.Cm.PostProcessing;
using ch.AlraBex.Lantaria.Cm.PostProcessing.BandAggregationExtraction;
using ch.AlraBex.Lantaria.Cm.PostProcessing.CompositeBandSpectrump;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Data.Cm;
using LantariaCmPostProcessing;

internal class SpectralBandsProcessingController : ICmProcessingController, IDisposable
{
	public SpectralBandsProcessingController(CmSpectralBandsProcessing processing)
	{
		if (processing == null)
		{
			throw new ArgumentNullException(StringTable.Get(25953));
		}
		this.m_processing = processing;
		// The capacity counts inactive entities too, but only active ones get a controller.
		this.m_spectrumControllers = new List<CmCompositeSpectrumController>(this.m_processing.CompositeBandSpectrumDataEntities.Count);
		foreach (CmCompositeBandSpectrumDataEntity compositeSpectrum in from e in this.m_processing.CompositeBandSpectrumDataEntities
		where e.IsActive
		select e)
		{
			this.m_spectrumControllers.Add(new CmCompositeSpectrumController(compositeSpectrum));
		}
		this.m_extractionControllers = new List<CmBandAggregationExtractionController>(this.m_processing.BandAggregationExtractions.Count);
		foreach (CmBandAggregationExtraction extraction in this.m_processing.BandAggregationExtractions)
		{
			this.m_extractionControllers.Add(new CmBandAggregationExtractionController(extraction));
		}
		// ToArray fixes the active set at construction; later IsActive changes are not reflected
		// here.
		this.TreatedEntities = (from e in this.m_processing.GetEntities<IDataEntity>()
		where e.IsActive
		select e).ToArray<IDataEntity>();
	}

	public int OutputCount
	{
		get
		{
			// Re-evaluates IsActive on every call, unlike the controller list. Example:
			// extractions yielding 3 and 1 outputs plus 2 active composite spectra give 6.
			return (from c in this.m_extractionControllers
			select c.OutputCount).Sum() + (from s in this.m_processing.CompositeBandSpectrumDataEntities
			where s.IsActive
			select s).Count<CmCompositeBandSpectrumDataEntity>();
		}
	}

	public int SortIndex
	{
		get
		{
			return 0;
		}
	}

	public IEnumerable<IDataEntity> TreatedEntities { get; }

	public void PerformProcessing(DateTime timeStamp, IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> availableDataItems, List<ILantariaDataItem> outputDataItems)
	{
		CmSpectrumBuildingBlock calculationData = this.BuildCalculationData(availableDataItems, timeStamp);
		// If no enabled spectrum had a data item, nothing is produced and both the dictionary and
		// the output list stay untouched.
		if (!calculationData.HasData)
		{
			return;
		}
		List<ILantariaDataItem> newOutputDataItems = new List<ILantariaDataItem>();
		// Composite controllers run before the extraction controllers, and both append to the same
		// list in that order.
		this.m_spectrumControllers.ForEach(delegate(CmCompositeSpectrumController c)
		{
			c.PerformProcessing(calculationData, newOutputDataItems);
		});
		this.m_extractionControllers.ForEach(delegate(CmBandAggregationExtractionController c)
		{
			c.PerformProcessing(calculationData, newOutputDataItems);
		});
		// Results replace any item with the same identifier, so anything that later reads this
		// dictionary sees the new values.
		foreach (ILantariaDataItem lantariaDataItem in newOutputDataItems)
		{
			availableDataItems[lantariaDataItem.EntityIdentifier] = lantariaDataItem;
		}
		outputDataItems.AddRange(newOutputDataItems);
	}

	public void Dispose()
	{
		this.m_spectrumControllers.ForEach(delegate(CmCompositeSpectrumController c)
		{
			c.Dispose();
		});
		this.m_spectrumControllers.Clear();
		this.m_extractionControllers.ForEach(delegate(CmBandAggregationExtractionController c)
		{
			c.Dispose();
		});
		this.m_extractionControllers.Clear();
	}

	private CmSpectrumBuildingBlock BuildCalculationData(IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> availableDataItems, DateTime timeStamp)
	{
		IList<CmSpectrumDataEntityEntry> list = m_processing.ProcessingBlock.InputSpectra.Where(delegate(CmSpectrumDataEntityEntry e)
		{
			return !e.IsDisabled;
		}).ToArray<CmSpectrumDataEntityEntry>();
		// The block is sized for every band times every enabled spectrum, including spectra that
		// turn out to be missing.
		CmSpectrumBuildingBlock calculationData = new CmSpectrumBuildingBlock(timeStamp, this.m_processing.FrequencyBands.Count, list.Count);
		int spectrumIndex = 0;
		foreach (CmSpectrumDataEntityEntry binding in list)
		{
			ILantariaSpectrumDataItem spectrumDataItem = null;
			// The index is taken before the availability check, so it matches the position in the
			// enabled list. With three spectra and the second missing, cells are added only under
			// indices 0 and 2.
			CmSpectrumHeader bandState = new CmSpectrumHeader
			{
				Index = spectrumIndex++
			};
			ILantariaDataItem dataItem;
			if (availableDataItems.TryGetValue(binding.SpectrumDataEntity.Identifier, out dataItem))
			{
				spectrumDataItem = (dataItem as ILantariaSpectrumDataItem);
			}
			if (spectrumDataItem != null)
			{
				// The first spectrum found supplies the complementary data, and each later one is
				// checked against it.
				if (!calculationData.HasComplimentaryData)
				{
					calculationData.ExtractComplementaryData(spectrumDataItem);
				}
				else
				{
					calculationData.CheckConsistencyOfComplimentaryData(spectrumDataItem, true);
				}
			}
			else
			{
				// A missing spectrum flags the whole block and contributes no band cells.
				calculationData.SpectraDataFlags |= DataFlags.MissingInputData;
				continue;
			}
			IEnumerable<FrequencyDomainExtractionInfo> extractionInfos = CmAdapter.GetFrequencyDomainExtractionInfo(binding.SpectrumDataEntity);
			int bandIndex = 0;
			// Each band gets a header in configuration order, even when its cell is null.
			foreach (CmBand band in this.m_processing.FrequencyBands)
			{
				DataFlags dataFlags;
				CmBandPeakDataCell bandData = this.BuildCalculationDataCell(band, extractionInfos, availableDataItems, binding, spectrumDataItem, calculationData.SamplingSettings.Mode, out dataFlags);
				CmBandHeader bandCell = new CmBandHeader(bandIndex++, dataFlags, band);
				calculationData.AddDataCell(bandData, bandCell, bandState);
			}
		}
		return calculationData;
	}

	/// <summary>
	/// Returns null when the band has no extraction info or band peak entity, or when its line
	/// range cannot be resolved. A band peak without a measurement still yields a cell with
	/// amplitudes but sets MissingInputData.
	/// </summary>
	private CmBandPeakDataCell BuildCalculationDataCell(CmBand band, IEnumerable<FrequencyDomainExtractionInfo> extractionInfos, IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> availableDataItems, CmSpectrumDataEntityEntry spectrumDataEntity, ILantariaSpectrumDataItem spectrumDataItem, SamplingMode samplingMode, out DataFlags bandDataFlags)
	{
		CmBandPeakDataCell result = null;
		bandDataFlags = DataFlags.None;
		FrequencyDomainExtractionInfo extractionInfo;
		bool name;
		bool unit;
		IStaticDataEntity bandEntity;
		if (ch.AlraBex.Lantaria.FrequencyDomainExtractionValidator.TryGetExtractionInfoForBand(band, extractionInfos, out extractionInfo, out name, out unit) && ch.AlraBex.Lantaria.FrequencyDomainExtractionValidator.TryGetBandPeakEntityForExtraction(extractionInfo, this.m_processing.IsBandAggregated(band), out bandEntity))
		{
			result = new CmBandPeakDataCell();
			ILantariaDataItem bandDataItem;
			if (availableDataItems.TryGetValue(bandEntity.Identifier, out bandDataItem) && bandDataItem != null && bandDataItem.HasMeasurement)
			{
				result.BandPeakAmplitude = bandDataItem.GetAmplitude();
				result.BandPeakEntityIdentifier = bandEntity.Identifier;
				// The peak is credited to the user id of the spectrum entry currently being
				// processed.
				result.DominantBasketId = spectrumDataEntity.UserId;
				ILantariaFrequencyLineDataItem frequencyItem = bandDataItem as ILantariaFrequencyLineDataItem;
				if (frequencyItem != null)
				{
					result.BandPeakFrequency = frequencyItem.Value.Frequency;
				}
			}
			else
			{
				bandDataFlags |= DataFlags.MissingInputData;
			}
			int startIndex;
			int count;
			// Maps the band's start and stop to a start line and a line count in this spectrum
			// under the given sampling mode. A failure discards the cell even when a peak value
			// was already read.
			if (!ch.AlraBex.Lantaria.Cm.Math.BandLineIndex(spectrumDataItem, band.BandStart.Value, band.BandStop.Value, samplingMode, out startIndex, out count))
			{
				return null;
			}
			result.StartIndex = startIndex;
			result.Amplitudes = new float[count];
			// Copies only the band's slice of the spectrum amplitudes, so a cell's StartIndex and
			// the length of Amplitudes describe its place in the full spectrum.
			Array.Copy(spectrumDataItem.AmplitudeValues, startIndex, result.Amplitudes, 0, count);
		}
		return result;
	}

	public const int SORT_INDEX = 0;

	private readonly CmSpectralBandsProcessing m_processing;

	private readonly List<CmCompositeSpectrumController> m_spectrumControllers;

	private readonly List<CmBandAggregationExtractionController> m_extractionControllers;
}

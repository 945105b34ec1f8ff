/*
 * Combines the enabled input spectra line by line into composite spectra, taking the minimum,
 * maximum or average. The constructor records the identifiers of the enabled inputs and groups the
 * active composite entities by function. Each PerformProcessing call gathers the measured inputs
 * and takes speed and sampling settings from the first input, flagging any mismatch in the others.
 * It computes one line array per function for all entities of that function, then writes the
 * results back into the available dictionary and the output list. Flags accumulate through the
 * call, so items built for a later function also carry flags raised while an earlier one was
 * calculated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Cm.PostProcessing;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Data.Cm;

internal class SpectralLinesProcessingController : ICmProcessingController, IDisposable
{
	public SpectralLinesProcessingController(CmSpectralLinesProcessing processing)
	{
		if (processing == null)
		{
			throw new ArgumentNullException(StringTable.Get(25871));
		}
		this.m_processing = processing;
		this.m_entities = new Dictionary<CmSpectrumFunction, List<CmCompositeLineSpectrumDataEntity>>();
		// OfType drops null entities, so an entry with no spectrum entity is not waited for.
		IDataEntity[] inputEntities = (from s in processing.ProcessingBlock.InputSpectra
		where !s.IsDisabled
		select s.SpectrumDataEntity).OfType<IDataEntity>().ToArray<IDataEntity>();
		this.m_inputSpectra = (from p in inputEntities
		select p.Identifier).ToArray<ILantariaDataEntityIdentifier>();
		List<IDataEntity> treatedEntities = new List<IDataEntity>();
		// Only the active composite entities count as treated; the input spectra are not included.
		foreach (CmCompositeLineSpectrumDataEntity compositeSpectrum in from s in this.m_processing.CompositeLineSpectrumDataEntities
		where s.IsActive
		select s)
		{
			List<CmCompositeLineSpectrumDataEntity> entities;
			if (!this.m_entities.TryGetValue(compositeSpectrum.Function, out entities))
			{
				entities = new List<CmCompositeLineSpectrumDataEntity>(1);
				this.m_entities.Add(compositeSpectrum.Function, entities);
			}
			entities.Add(compositeSpectrum);
			treatedEntities.Add(compositeSpectrum);
		}
		this.TreatedEntities = treatedEntities;
	}

	public int OutputCount
	{
		get
		{
			// Re-evaluates IsActive on every call, while m_entities was fixed in the constructor.
			return (from s in this.m_processing.CompositeLineSpectrumDataEntities
			where s.IsActive
			select s).Count<CmCompositeLineSpectrumDataEntity>();
		}
	}

	public int SortIndex
	{
		get
		{
			return 1;
		}
	}

	public IEnumerable<IDataEntity> TreatedEntities { get; }

	public void PerformProcessing(DateTime timeStamp, IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> availableDataItems, List<ILantariaDataItem> outputDataItems)
	{
		DataFlags flags = DataFlags.None;
		List<ILantariaSpectrumDataItem> inputSpectra = this.ExtractInputSpectra(availableDataItems, ref flags);
		// With no measured input there is no output at all, and the flags gathered so far are
		// discarded.
		if (inputSpectra.Count <= 0)
		{
			return;
		}
		float? speed;
		CmSamplingSettings samplingSettings;
		SpectralLinesProcessingController.ExtractComplementaryData(inputSpectra, out speed, out samplingSettings, ref flags);
		List<ILantariaDataItem> newOutputDataItems = new List<ILantariaDataItem>();
		foreach (KeyValuePair<CmSpectrumFunction, List<CmCompositeLineSpectrumDataEntity>> pair in this.m_entities)
		{
			float[] lines = SpectralLinesProcessingController.CalculateLines(inputSpectra, pair.Key, ref flags);
			foreach (CmCompositeLineSpectrumDataEntity spectralLine in pair.Value)
			{
				// The same lines array is passed to every entity that shares this function.
				newOutputDataItems.Add(new CmSpectrumDataItem(spectralLine, timeStamp, lines, samplingSettings, speed, flags));
			}
		}
		foreach (ILantariaDataItem lantariaDataItem in newOutputDataItems)
		{
			availableDataItems[lantariaDataItem.EntityIdentifier] = lantariaDataItem;
		}
		outputDataItems.AddRange(newOutputDataItems);
	}

	public void Dispose()
	{
	}

	private static float[] CalculateLines(List<ILantariaSpectrumDataItem> inputSpectra, CmSpectrumFunction function, ref DataFlags flags)
	{
		SpectralLinesProcessingController.IAggregationStrategy strategy;
		switch (function)
		{
		default:
			throw new NotSupportedException();
		case CmSpectrumFunction.Min:
			strategy = new SpectralLinesProcessingController.MinimumStrategy();
			break;
		case CmSpectrumFunction.Max:
			strategy = new SpectralLinesProcessingController.MaximumStrategy();
			break;
		case CmSpectrumFunction.Avg:
			strategy = new SpectralLinesProcessingController.AverageStrategy();
			break;
		}
		int lineCount = inputSpectra[0].LinesCount;
		float[] result = new float[lineCount];
		float[][] valuesArrays = new float[inputSpectra.Count][];
		for (int i = 0; i < inputSpectra.Count; i++)
		{
			valuesArrays[i] = inputSpectra[i].AmplitudeValues;
		}
		for (int j = 0; j < lineCount; j++)
		{
			// One strategy instance is reused, so it must be reset before each line.
			strategy.Clear();
			for (int i = 0; i < inputSpectra.Count; i++)
			{
				try
				{
					strategy.Aggregate(valuesArrays[i][j]);
				}
				catch (IndexOutOfRangeException)
				{
					flags |= DataFlags.CalculationFailure;
				}
			}
			result[j] = strategy.GetResult();
		}
		return result;
	}

	private List<ILantariaSpectrumDataItem> ExtractInputSpectra(IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> availableDataItems, ref DataFlags flags)
	{
		List<ILantariaSpectrumDataItem> inputSpectra = new List<ILantariaSpectrumDataItem>(this.m_inputSpectra.Length);
		for (int i = 0; i < this.m_inputSpectra.Length; i++)
		{
			ILantariaDataItem dataItem;
			// A missing, null or unmeasured item sets MissingInputData; the remaining inputs are
			// still used.
			if (availableDataItems.TryGetValue(this.m_inputSpectra[i], out dataItem) && dataItem != null && dataItem.HasMeasurement)
			{
				inputSpectra.Add((ILantariaSpectrumDataItem)dataItem);
			}
			else
			{
				flags |= DataFlags.MissingInputData;
			}
		}
		return inputSpectra;
	}

	private static void ExtractComplementaryData(List<ILantariaSpectrumDataItem> inputSpectra, out float? speed, out CmSamplingSettings samplingSettings, ref DataFlags flags)
	{
		ILantariaSpectrumDataItem firstSpectrum = inputSpectra[0];
		if (!firstSpectrum.IsSpeedAvailable)
		{
			speed = null;
		}
		else
		{
			speed = new float?(firstSpectrum.Speed);
		}
		samplingSettings = new CmSamplingSettings(firstSpectrum.SamplingSettings);
		for (int i = 1; i < inputSpectra.Count; i++)
		{
			float? currentSpeed;
			if (!inputSpectra[i].IsSpeedAvailable)
			{
				currentSpeed = null;
			}
			else
			{
				currentSpeed = new float?(inputSpectra[i].Speed);
			}
			// object.Equals compares the boxed nullables: two missing speeds count as equal, while
			// a missing speed and a present one differ.
			if (!object.Equals(speed, currentSpeed))
			{
				flags |= DataFlags.SpeedNotEqualsOnInputData;
			}
			// A mismatch only sets a flag; the first spectrum's settings are still used for every
			// output.
			if (!samplingSettings.Equals(inputSpectra[i].SamplingSettings))
			{
				flags |= DataFlags.SamplingSettingsNotEqualsOnInputData;
			}
		}
	}

	public const int SORT_INDEX = 1;

	private readonly CmSpectralLinesProcessing m_processing;

	private readonly Dictionary<CmSpectrumFunction, List<CmCompositeLineSpectrumDataEntity>> m_entities;

	private readonly ILantariaDataEntityIdentifier[] m_inputSpectra;

	private interface IAggregationStrategy
	{
		void Clear();

		void Aggregate(float value);

		float GetResult();
	}

	private class MaximumStrategy : SpectralLinesProcessingController.IAggregationStrategy
	{
		/// <summary>
		/// If no value is aggregated for a line, the result stays float.MinValue.
		/// </summary>
		private float m_value = float.MinValue;

		void SpectralLinesProcessingController.IAggregationStrategy.Clear()
		{
			this.m_value = float.MinValue;
		}

		void SpectralLinesProcessingController.IAggregationStrategy.Aggregate(float value)
		{
			// A NaN value never compares greater, so it is skipped here, whereas the average would
			// turn NaN.
			if (value > this.m_value)
			{
				this.m_value = value;
			}
		}

		float SpectralLinesProcessingController.IAggregationStrategy.GetResult()
		{
			return this.m_value;
		}
	}

	private class MinimumStrategy : SpectralLinesProcessingController.IAggregationStrategy
	{
		/// <summary>
		/// If no value is aggregated for a line, the result stays float.MaxValue.
		/// </summary>
		private float m_value = float.MaxValue;

		void SpectralLinesProcessingController.IAggregationStrategy.Clear()
		{
			this.m_value = float.MaxValue;
		}

		void SpectralLinesProcessingController.IAggregationStrategy.Aggregate(float value)
		{
			if (value < this.m_value)
			{
				this.m_value = value;
			}
		}

		float SpectralLinesProcessingController.IAggregationStrategy.GetResult()
		{
			return this.m_value;
		}
	}

	private class AverageStrategy : SpectralLinesProcessingController.IAggregationStrategy
	{
		private float m_sum;

		private int m_count;

		void SpectralLinesProcessingController.IAggregationStrategy.Clear()
		{
			this.m_sum = 0f;
			this.m_count = 0;
		}

		void SpectralLinesProcessingController.IAggregationStrategy.Aggregate(float value)
		{
			this.m_sum += value;
			this.m_count++;
		}

		float SpectralLinesProcessingController.IAggregationStrategy.GetResult()
		{
			// Lines with no aggregated value average to 0 instead of dividing by zero.
			if (this.m_count <= 0)
			{
				return 0f;
			}
			// Example: values 1, 2 and 3 give a sum of 6 and a count of 3, so the result is 2.
			return this.m_sum / m_count;
		}
	}
}

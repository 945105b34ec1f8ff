namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	using System.Collections.Generic;
	using System.Linq;
	using Lantaria.Common.Configuration.DataEntities;

	/// <summary>
	/// Helper class that describes certain extension to the CM (combustion monitoring) configurationobjects
	/// </summary>
	public static class Extension
	{
		/// <summary>
		/// Gets all available input spectra.
		/// </summary>
		/// <param name="processing">The processing.</param>
		/// <returns></returns>
		public static IEnumerable<ISpectrumDataEntity> GetAvailableInputSpectra(this CmPeakHoldProcessing processing)
		{
			// get all spectra which are used by ProcessingBlock
			if (processing != null && processing.ProcessingBlock != null)
			{
				// Null spectrum entities among the block inputs are dropped.
				var entityList = processing.ProcessingBlock
					.InputSpectra
					.Select(e => e.SpectrumDataEntity)
					.Where(e => e != null)
					.ToList();

				// get all spectra which are results of other processings (excluding peak hold results)
				foreach (var proc in processing.ProcessingBlock.Processings.Where(p => !(p is CmPeakHoldProcessing)))
				{
					// Peak hold processings are skipped, so a peak hold never lists its own or
					// another peak hold's results as input. Duplicates are not removed.
					entityList.AddRange(proc.GetEntities<ISpectrumDataEntity>());
				}

				return entityList;
			}

			// empty result
			return new ISpectrumDataEntity[0];
		}

		/// <summary>
		/// Gets all frequency bands which are defined in the filter
		/// </summary>
		/// <param name="extraction"></param>
		/// <returns></returns>
		public static IEnumerable<CmBand> GetAvailableFrequencyBands(this CmBandAggregationExtraction extraction)
		{
			// get all frequency bands of the processing
			if (extraction != null && extraction.Processing != null)
			{
				// Returns the processing's collection itself, not a copy; an empty array is
				// returned only when the extraction or processing is missing.
				return extraction.Processing.FrequencyBands;
			}

			// empty result
			return new CmBand[0];
		}
	}
}

using System;

namespace ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator
{
	public interface IWaveformSynchronizer
	{
		bool CanUseItem(AggregatedDataItem aggregatedDataItem, out DateTime[] tachoTimesToUse);
	}
}

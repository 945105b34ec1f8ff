namespace ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator
{
	public interface IWaveformFilter
	{
		bool Filter(AggregatedDataItem item, int numberOfRevolutions);

		void Reset();
	}
}

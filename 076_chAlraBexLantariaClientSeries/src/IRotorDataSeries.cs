namespace ch.AlraBex.Lantaria.Client.Series
{
	public interface IRotorDataSeries : IWaveformSeries, IStepSeries
	{
	}
}

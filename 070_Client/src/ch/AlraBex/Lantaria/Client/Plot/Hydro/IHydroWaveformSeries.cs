using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
	public interface IHydroWaveformSeries : IWaveformSeries, IHydroSeries
	{
	}
}

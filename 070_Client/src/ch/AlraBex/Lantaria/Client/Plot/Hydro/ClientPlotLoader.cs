/*
 * Plugs the hydro package into the client plot layer. RegisterFactories adds six hydro series
 * factories to the shared SeriesFactoryManager singleton. RegisterAdditionalPlotType lets polar
 * waveform plots offer a pole dimension for this package.
 */
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Plot.Hydro
{
    public class ClientPlotLoader : IClientPlotLoader
    {
        #region ClientPlotLoader Members

        public PackageIdentifier Package
        {
            get { return HydroGlobalProvider.PackageId; }
        }

        public void RegisterFactories()
        {
            RegisterSeriesFactories();
        }

        public void RegisterAdditionalPlotType()
        {
            // Registers a one-element array that holds only the pole dimension type, keyed by the
            // identifier that Package returns.
            PolarWaveformPlotModel.AddAvailableSeriesDimensionType(Package, new[]
            {
                SeriesDimensionType.Pole
            });
        }

        #endregion

        private static void RegisterSeriesFactories()
        {
            SeriesFactoryManager.Instance.RegisterFactory(new HydroWaveformSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new HydroPoleDataSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new HydroVectorDataSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new HydroRotorDataSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new HydroLayerRotorDataSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new HydroLayerWaveformSeriesFactory());
        }
    }
}

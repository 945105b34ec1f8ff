/*
 * Adds four hydro legend item factories, covering waveform and rotor data series on waveform and
 * polar waveform plots, to the shared PlotLegendItemManager instance through the single public
 * entry point RegisterPlotFactories.
 */
using System.Xml.Serialization;

using ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro.Factories;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Hydro
{
    /// <summary>
    /// Plot client setup for hydro machinery series.
    /// </summary>
    public class ClientPlotWinformLoader : IClientPlotWinformLoader
    {
        /// <summary>
        /// Registers custom plot legend item factories. 
        /// </summary>
        public void RegisterPlotFactories()
        {
            RegisterPlotLegendItemFactories();
        }

        private static void RegisterPlotLegendItemFactories()
        {
            // Each factory reports priority 2048. Their IsApplicable checks decide which plot and
            // series pairs each one covers, and the polar waveform factory also accepts rotor data
            // series.
            PlotLegendItemManager.Instance.RegisterFactory(new HydroWaveformPlotWaveformLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new HydroWaveformPlotRotorDataLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new HydroPolarWaveformPlotRotorDataLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new HydroPolarWaveformPlotWaveformLegendItemFactory());
        }
    }
}

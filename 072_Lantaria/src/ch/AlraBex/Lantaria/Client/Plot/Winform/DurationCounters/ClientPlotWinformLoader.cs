/*
 * Registers the duration-counter plug-in with two singleton managers: first the factory for scalar
 * duration-counter measurements, then the table-plot organisation factory that lays those
 * measurements out.
 */
using Lantaria.Client.Plot.Winform.DurationCounters.Factories.TablePlotOrganisationFactories;

namespace ch.AlraBex.Lantaria.Client.Plot.Winform.DurationCounters
{
    public class ClientPlotWinformLoader : IClientPlotWinformLoader
    {
        #region IComponentLoader Members
        public void RegisterPlotFactories()
        {
            SingleDataPlotMeasurementsFactoryManager.Instance.RegisterFactory(new global::ch.AlraBex.Lantaria.Client.Plot.DurationCounters.DurationCountersScalarSingleDataPlotMeasurementsFactory());
            RegisterTablePlotOrganisationFactories();
        }
        #endregion


        /// <summary>
        /// Adds a single new factory instance to the shared organisation manager on each call.
        /// </summary>
        private static void RegisterTablePlotOrganisationFactories()
        {
            TablePlotOrganisationManager.Instance.RegisterOrganisationFactory(new DurationCountersTablePlotOrganisationFactory());
        }
    }
}

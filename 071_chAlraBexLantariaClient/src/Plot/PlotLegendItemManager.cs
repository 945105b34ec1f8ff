#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Singleton class to manage all PlotLegendItemFactories.
    /// </summary>
    public class PlotLegendItemManager
    {
        /// <summary>
        /// Created once in the static initializer, so every caller shares the same registered
        /// factories.
        /// </summary>
        public static PlotLegendItemManager Instance => m_instance;

        /// <summary>
        /// Adapts the <see cref="PlotLegend.PlotLegendItems"/> of a <see cref="PlotLegend"/> to fit the IDs of the passed series.
        /// </summary>
        /// <param name="plotLegend">
        /// The <see cref="PlotLegend"/> which specifies the <see cref="PlotLegend.PlotLegendItems"/>
        /// which should be adapted to fit the passed <paramref name="seriesList"/>.
        /// </param>
        /// <param name="seriesList">
        /// For every series of this list for which a factory is applicable, a new legend item is added
        /// if no legend item with the same identifier exists yet; otherwise the series is added to the existing item.
        /// </param>
        public void AdaptPlotLegendItems(PlotLegend plotLegend, IEnumerable<IDataSeries> seriesList)
        {
            // Keyed by series, so the same series object passed twice in seriesList throws from
            // Add.
            Dictionary<IDataSeries, Tuple<IPlotLegendItemIdentifier, IPlotLegendItemFactory>> identifiers = new Dictionary<IDataSeries, Tuple<IPlotLegendItemIdentifier, IPlotLegendItemFactory>>();

            // get identifiers and corresponding factories for all series
            foreach (IDataSeries series in seriesList)
            {
                // Series with no applicable factory get no legend item and are skipped.
                IPlotLegendItemFactory? factory = GetFactory(series, plotLegend.Plot);
                if (factory == null)
                {
                    continue;
                }

                IPlotLegendItemIdentifier identifier = factory.CreateIdentifier(series);
                identifiers.Add(series, new Tuple<IPlotLegendItemIdentifier, IPlotLegendItemFactory>(identifier, factory));
            }

            
            List<PlotLegendItem> newLegendItems = new List<PlotLegendItem>();

            // Grouping happens here: several series with equal identifiers end up in one legend
            // item, the first creating it and the rest being added to it.
            foreach (KeyValuePair<IDataSeries, Tuple<IPlotLegendItemIdentifier, IPlotLegendItemFactory>> pair in identifiers)
            {
                // check, if identifier already exists
                // first in the existing legend item, then in the new legend items
                PlotLegendItem? item = plotLegend.PlotLegendItems.Union(newLegendItems).SingleOrDefault(i => i.Identifier.Equals(pair.Value.Item1));

                // New items are collected first and handed to the legend together after the loop.
                if (item == null)
                {
                    // add new item
                    newLegendItems.Add(pair.Value.Item2.CreatePlotLegendItem(pair.Key, plotLegend));
                }
                else
                {
                    // add series to existing item
                    item.AddSeries(pair.Key);
                }
            }

            // adapt legend
            plotLegend.AddPlotLegendItems(newLegendItems);
        }

        public void RegisterFactory(IPlotLegendItemFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            // Registration and lookup share this lock, so the list is not changed while GetFactory
            // enumerates it.
            lock (m_lock)
            {
                m_factories.Add(factory);
            }
        }

        public void UnregisterFactory(IPlotLegendItemFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            lock (m_lock)
            {
                // Removing an unregistered factory does nothing.
                if (m_factories.Contains(factory))
                {
                    m_factories.Remove(factory);
                }
            }
        }

        private IPlotLegendItemFactory? GetFactory(IDataSeries series, Plot plot)
        {
            lock (m_lock)
            {
                // The highest FactoryPriority wins; among equal priorities the earliest registered
                // factory is taken, because OrderByDescending keeps the original order for ties.
                // Returns null if none applies.
                return m_factories.Where(f => f.IsApplicable(series, plot)).OrderByDescending(f => f.FactoryPriority).FirstOrDefault();
            }
        }

        private PlotLegendItemManager()
        {

        }

        private readonly List<IPlotLegendItemFactory> m_factories = new List<IPlotLegendItemFactory>();

        private readonly object m_lock = new object();

        private static readonly PlotLegendItemManager m_instance = new PlotLegendItemManager();
    }
}

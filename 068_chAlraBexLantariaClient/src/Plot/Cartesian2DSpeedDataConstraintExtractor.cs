using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Data constraint extractor for 2d Cartesian speed curves. The extractor will set a single filter for every speed curve in this kind of view.
    /// It will make sure that the speed curve is only sent once initially.
    /// </summary>
    public class Cartesian2DSpeedDataConstraintExtractor
    {
        #region Methods

        /// <summary>
        /// Extracts the constraints for the specified axis system elements.
        /// </summary>
        /// <param name="axisSystemElements">The axis systems for which to extract the constraints.</param>
        public Dictionary<Guid, ICollection<IDataFilterConstraint>> ExtractConstraints(IEnumerable<IAxisSystemElement> axisSystemElements)
        {
            // Sub-area filtering matches the 2D range extractor, so both work on the same set of
            // axis systems.
            var constraints = new Dictionary<Guid, ICollection<IDataFilterConstraint>>();
            var cartesianAxisSystems = axisSystemElements.SelectMany(e => e.AxisSystems).OfType<Cartesian2DAxisSystem>().Where(s => s.Active && s.SubAreaComponentType != SubAreaComponentType.TrendMachine).ToArray();
            // The cap is applied only when every plot model opts in to the speed smart loader. A
            // model that does not implement the interface counts as not requiring it. An empty set
            // passes All() and returns no constraints.
            if (!cartesianAxisSystems.All(a => (a.PlotModel as IPlotModelSpeedSmartLoaderCompatible)?.IsSpeedSmartLoaderRequired == true))
            {
                return constraints;
            }
            foreach (var axisSystem in cartesianAxisSystems)
            {
                // The series are taken from the axis system's own active data list, not from the
                // axes. Distinct keeps one constraint per series per axis system.
                foreach (var dataSeries in axisSystem.AxisSystemDataList.Where(a => a.Active).Select(a => a.Series).OfType<IDataSeries>().Distinct())
                {
                    // The direct cast throws if a series does not carry a data-entity identifier.
                    // Every active data series here is expected to have one.
                    var dataEntityId = ((DataEntitySeriesDataIdentifier)dataSeries.DataIdentifier).Id;
                    if (!constraints.TryGetValue(dataEntityId, out var constraintCollection))
                    {
                        constraintCollection = new List<IDataFilterConstraint>();
                        constraints.Add(dataEntityId, constraintCollection);
                    }
                    // The constraint keeps the oldest items, up to the configured maximum. The
                    // setting is read anew for each series, so a change applies on the next
                    // extraction.
                    constraintCollection.Add(new Common.Configuration.Filters.OldestConstraint(LantariaSingletonSettingsBase<PerformanceSettings>.Instance.MaxSpeedCurveItemsCount, true));
                }
            }
            return constraints;
        }

        #endregion Methods
    }
}

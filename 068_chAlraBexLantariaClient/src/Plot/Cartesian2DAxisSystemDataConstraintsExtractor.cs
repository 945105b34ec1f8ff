using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.PrioritizationConstraint;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Extracts the data constraints for the defined axis system elements.
    /// </summary>
    public class Cartesian2DAxisSystemDataConstraintsExtractor
    {
        #region Properties

        /// <summary>
        /// Gets the data constraint extractors.
        /// </summary>
        protected IEnumerable<IDimensionDataConstraintExtractor> DataConstraintsExtractors { get; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Cartesian2DAxisSystemDataConstraintsExtractor class.
        /// </summary>
        /// <param name="dataConstraintsExtractors">The available data constraint extractors.</param>
        public Cartesian2DAxisSystemDataConstraintsExtractor(IEnumerable<IDimensionDataConstraintExtractor> dataConstraintsExtractors)
        {
            DataConstraintsExtractors = dataConstraintsExtractors;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Extracts the constraints for the specified axis system elements.
        /// </summary>
        /// <param name="axisSystemElements">The axis systems for which to extract the constraints.</param>
        /// <param name="xResolution">The horizontal resolution of the master view port in pixels.</param>
        /// <param name="yResolution">The vertical resolution of the master view port in pixels.</param>
        public Dictionary<Guid, ICollection<IDataFilterConstraint>> ExtractConstraints(IEnumerable<IAxisSystemElement> axisSystemElements, int xResolution, int yResolution)
        {
            var constraints = new Dictionary<Guid, ICollection<IDataFilterConstraint>>();
            // Trend machine sub-areas and inactive axis systems are left out. The array is
            // enumerated by several passes below, so it is materialised once.
            var cartesianAxisSystems = axisSystemElements.SelectMany(e => e.AxisSystems).OfType<Cartesian2DAxisSystem>().Where(s => s.Active && s.SubAreaComponentType != SubAreaComponentType.TrendMachine).ToArray();
            // All() is true on an empty sequence, so with no qualifying axis systems both flags
            // are true. The loop then simply adds nothing.
            var areAllXAxisTimeBased = cartesianAxisSystems.All(a => Equals(a.XAxis.SeriesDimensionType, SeriesDimensionType.Time));
            var areAllXAxisElapsedTimeBased = cartesianAxisSystems.All(a => Equals(a.XAxis.SeriesDimensionType, SeriesDimensionType.ElapsedTime));
            // Range constraints are built only when every X axis shares one time kind. If time and
            // elapsed-time axes are mixed, or any other X dimension is present, the result is
            // empty.
            if (areAllXAxisTimeBased || areAllXAxisElapsedTimeBased)
            {
                foreach (var axisSystem in cartesianAxisSystems)
                {
                    if (axisSystem.XAxis.FullyDisplayed)
                    {
                        continue;
                    }
                    foreach (var yAxis in axisSystem.YAxes)
                    {
                        // A Y axis can carry dimensions from other axis systems or from inactive
                        // data. Only active data owned by this axis system count. Several
                        // dimensions of one series collapse into a single entry, so each series is
                        // asked for once.
                        var distinctSeriesCollection = yAxis.Dimensions.Where(d =>
                            {
                                if (!d.AxisSystemData.Active)
                                {
                                    return false;
                                }
                                return d.AxisSystemData.AxisSystem == axisSystem;
                            }).Select(d => d.AxisSystemData.Series).Distinct();
                        foreach (var dataSeries in distinctSeriesCollection.OfType<IDataSeries>())
                        {
                            // The highest-priority extractor that accepts this axis and series
                            // wins. First() throws if none accepts, so the injected extractors
                            // must cover every series kind reaching this point. The X axis range
                            // is extracted at the horizontal pixel resolution.
                            var resultRangeInformation = DataConstraintsExtractors.OrderByDescending(c => c.Priority).First(c => c.CanExtractConstraint(axisSystem, axisSystem.XAxis, dataSeries)).ExtractConstraint(axisSystem,
                                axisSystem.XAxis, dataSeries, xResolution);
                            // A null range means this series needs no limit. Series without a
                            // data-entity identifier have no key to file the constraint under, so
                            // they are skipped.
                            if (resultRangeInformation != null && TryGetDataEntityId(dataSeries, out var dataEntityId))
                            {
                                // Different series or axis systems may point at the same data
                                // entity, so constraints are gathered per entity rather than
                                // replaced.
                                if (!constraints.TryGetValue(dataEntityId, out var constraintCollection))
                                {
                                    constraintCollection = new List<IDataFilterConstraint>();
                                    constraints.Add(dataEntityId, constraintCollection);
                                }
                                // The two flags here are true, true. The 3D extractor passes
                                // false, true for the same call.
                                constraintCollection.Add(PrioritizationConstraint.CreateFromDimensionRangeInformation(resultRangeInformation, true, true));
                            }
                        }
                    }
                }
            }
            return constraints;
        }

        /// <summary>
        /// Tries to get the data entity Id from the specified series.
        /// </summary>
        /// <param name="series">The series for which to get the Id.</param>
        /// <param name="dataEntityId">The data entity Id.</param>
        /// <returns><c>true</c>, if the id could be retrieved, otherwise <c>false</c>.</returns>
        protected virtual bool TryGetDataEntityId(IDataSeries series, out Guid dataEntityId)
        {
            // Any other identifier kind, or a null identifier, yields false and Guid.Empty instead
            // of an exception.
            var dimensionDataSeries = series.DataIdentifier as DataEntitySeriesDataIdentifier;
            if (dimensionDataSeries == null)
            {
                dataEntityId = Guid.Empty;
                return false;
            }
            dataEntityId = dimensionDataSeries.Id;
            return true;
        }

        #endregion Methods
    }
}

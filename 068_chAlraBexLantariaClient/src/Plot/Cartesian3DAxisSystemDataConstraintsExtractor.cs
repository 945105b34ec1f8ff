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
    public class Cartesian3DAxisSystemDataConstraintsExtractor
    {
        #region Fields

        private readonly IEnumerable<IDimensionDataConstraintExtractor> _dataConstraintsExtractors;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Cartesian3DAxisSystemDataConstraintsExtractor class.
        /// </summary>
        /// <param name="dataConstraintsExtractors">The available data constraint extractors.</param>
        public Cartesian3DAxisSystemDataConstraintsExtractor(IEnumerable<IDimensionDataConstraintExtractor> dataConstraintsExtractors)
        {
            // The sequence is stored as given and re-enumerated and re-sorted for every axis
            // system.
            _dataConstraintsExtractors = dataConstraintsExtractors;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Extracts the constraints for the specified axis system elements.
        /// </summary>
        /// <param name="axisSystemElements">The axis systems for which to extract the constraints.</param>
        /// <param name="xResolution">The horizontal resolution of the master view port in pixels.</param>
        /// <param name="seriesDimensionType">The type of the series.</param>
        public Dictionary<Guid, ICollection<IDataFilterConstraint>> ExtractConstraints(IEnumerable<IAxisSystemElement> axisSystemElements, int xResolution, SeriesDimensionType seriesDimensionType)
        {
            var constraints = new Dictionary<Guid, ICollection<IDataFilterConstraint>>();
            // Unlike the 2D path, there is no all-axes-agree precondition. Each 3D axis system is
            // judged on its own, and nothing is materialised.
            var cartesianAxisSystems = axisSystemElements.SelectMany(e => e.AxisSystems).OfType<Cartesian3DAxisSystem>().Where(s => s.Active);
            foreach (var axisSystem in cartesianAxisSystems)
            {
                // SingleOrDefault throws if two axes share the requested dimension type. Axes with
                // no dimension type are skipped before Equals is called.
                var axis = axisSystem.Axes.SingleOrDefault(a => a.SeriesDimensionType != null && a.SeriesDimensionType.Equals(seriesDimensionType));
                // An axis that is absent, or already shows its whole range, needs no range limit.
                if (axis == null || axis.FullyDisplayed)
                {
                    continue;
                }
                // Only the Y axis dimensions are searched. They are filtered to active data owned
                // by this axis system.
                var dataEntitySeries = axisSystem.YAxis.Dimensions.Where(d =>
                    {
                        if (!d.AxisSystemData.Active)
                        {
                            return false;
                        }
                        return d.AxisSystemData.AxisSystem == axisSystem;
                    }).Select(d => d.AxisSystemData.Series).Distinct().OfType<IDataSeries>().SingleOrDefault();
                if (dataEntitySeries == null)
                {
                    continue;
                }
                // Unlike the 2D path, a missing extractor is tolerated here and leads to a skip.
                var extractor = _dataConstraintsExtractors.OrderByDescending(c => c.Priority).FirstOrDefault(c => c.CanExtractConstraint(axisSystem, axis, dataEntitySeries));
                var resultRangeInformation = extractor?.ExtractConstraint(axisSystem, axis, dataEntitySeries, xResolution);
                // The range is extracted along the axis matching seriesDimensionType, at the
                // horizontal pixel resolution.
                if (resultRangeInformation == null || !TryGetDataEntityId(dataEntitySeries, out var dataEntityId))
                {
                    continue;
                }
                // Entries for the same data entity from several axis systems are appended to one
                // list.
                if (!constraints.TryGetValue(dataEntityId, out var constraintCollection))
                {
                    constraintCollection = new List<IDataFilterConstraint>();
                    constraints.Add(dataEntityId, constraintCollection);
                }
                // The first flag is false here, while the 2D time-axis path passes true.
                constraintCollection.Add(PrioritizationConstraint.CreateFromDimensionRangeInformation(resultRangeInformation, false, true));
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
            // The cast throws for other identifier kinds, so this override never returns false.
            var dimensionDataSeries = (DataEntitySeriesDataIdentifier)series.DataIdentifier;
            dataEntityId = dimensionDataSeries.Id;
            return true;
        }

        #endregion Methods
    }
}

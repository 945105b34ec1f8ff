using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.PrioritizationConstraint;
using static ch.AlraBex.Lantaria.SystemRectifierProvider;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Data constraint extractor for circular 2d speed curves. The extractor will set a single filter for every speed curve in this kind of view.
    /// It will make sure that the speed curve is only sent once initially.
    /// </summary>
    public class Circular2DSpeedDataConstraintsExtractor
    {
        #region Methods

        /// <summary>
        /// Extracts the constraints for the specified axis system elements.
        /// </summary>
        /// <param name="axisSystemElements">The axis systems for which to extract the constraints.</param>
        public Dictionary<Guid, ICollection<IDataFilterConstraint>> ExtractConstraints(IEnumerable<IAxisSystemElement> axisSystemElements)
        {
            var constraints = new Dictionary<Guid, ICollection<IDataFilterConstraint>>();
            // Only active polar amplitude-and-phase sub-areas are handled, though they are held as
            // Cartesian 2D axis systems.
            var cartesianAxisSystems = axisSystemElements.SelectMany(e => e.AxisSystems).OfType<Cartesian2DAxisSystem>().Where(s => s.Active && s.SubAreaComponentType == SubAreaComponentType.PolarAmplitudeAndPhase).ToArray();
            // The cap applies only if every selected plot model requires the speed smart loader.
            // One model not opting in cancels all constraints. An empty selection passes All() and
            // returns an empty dictionary.
            if (!cartesianAxisSystems.All(a => (a.PlotModel as IPlotModelSpeedSmartLoaderCompatible)?.IsSpeedSmartLoaderRequired == true))
            {
                return constraints;
            }
            foreach (var axisSystem in cartesianAxisSystems)
            {
                // Each distinct active series of an axis system receives one constraint. The same
                // series in another axis system adds a further entry under the same key.
                foreach (var dataSeries in axisSystem.AxisSystemDataList.Where(a => a.Active).Select(a => a.Series).OfType<IDataSeries>().Distinct())
                {
                    // A series without a data-entity identifier makes this cast throw.
                    var dataEntityId = ((DataEntitySeriesDataIdentifier)dataSeries.DataIdentifier).Id;
                    if (!constraints.TryGetValue(dataEntityId, out var constraintCollection))
                    {
                        constraintCollection = new List<IDataFilterConstraint>();
                        constraints.Add(dataEntityId, constraintCollection);
                    }
                    // The constraint keeps the oldest items, limited to the configured maximum
                    // speed-curve item count, which is read for each series.
                    constraintCollection.Add(new Common.Configuration.Filters.OldestConstraint(LantariaSingletonSettingsBase<PerformanceSettings>.Instance.MaxSpeedCurveItemsCount, true));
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
            var dimensionDataSeries = (DataEntitySeriesDataIdentifier)series.DataIdentifier;
            dataEntityId = dimensionDataSeries.Id;
            return true;
        }

        private bool IsPhaseInverted(ISeriesDimensionFloat valueDimension, AngularValueAxis angularAxis)
        {
            var measuredRectifierFamily = valueDimension.MeasuredRectifier.Family;
            var rectifierFamily = valueDimension.Rectifier.Family;
            var phaseSystemMultiplierMeasured = measuredRectifierFamily.Equals(Family.PhaseCosLeadAllPositive) || measuredRectifierFamily.Equals(Family.PhaseCosLeadNegativeAndPositive) ? 1 : -1;
            var phaseSystemMultiplierFiltered = rectifierFamily.Equals(Family.PhaseCosLeadAllPositive) || rectifierFamily.Equals(Family.PhaseCosLeadNegativeAndPositive) ? 1 : -1;
            var rotationDirectionMultiplier = angularAxis.RotationDirection == RotationDirection.Clockwise ? 1 : -1;
            return !(phaseSystemMultiplierMeasured == phaseSystemMultiplierFiltered * rotationDirectionMultiplier);
        }

        private void GetFromTo(ValueAxis radialAxis, ISeriesDimensionFloat valueDimension, float x1, float x2, out float from, out float to)
        {
            var rectifier = valueDimension.Rectifier;
            var measuredrectifier = valueDimension.MeasuredRectifier;
            from = radialAxis.Unit.ConvertToReference(x1);
            to = radialAxis.Unit.ConvertToReference(x2);
            if (rectifier != null && measuredrectifier != null)
            {
                from = rectifier.ConvertTo(measuredrectifier, from);
                to = rectifier.ConvertTo(measuredrectifier, to);
            }
        }

        #endregion Methods
    }
}

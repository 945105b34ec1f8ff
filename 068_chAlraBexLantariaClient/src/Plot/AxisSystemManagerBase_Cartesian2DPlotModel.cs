/*
 * Keeps, for a Cartesian 2D plot model, one set of overlaid axis systems for each Y-axis mode, and
 * applies every add, remove and clear to all three modes: Single, GroupedByPhysicalQuantity and
 * OnePerCurve. Subclasses pass a series to AddCurve. It finds or creates an axis system that
 * matches the Y dimension and sub-area, builds a curve, attaches a value axis, and registers both.
 * Removal goes through AxisSystemHelper and then rechecks grouping for that mode, while clearing
 * drops every overlaid element of each mode. All these steps work on the _cartesian2DPlotModel
 * reference inherited from the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal abstract class AxisSystemManagerBase_Cartesian2DPlotModel : Cartesian2DPlotAxisSystemManager
    {
        #region Constructors & Destructor

        protected AxisSystemManagerBase_Cartesian2DPlotModel([NotNull] Cartesian2DPlotModel cartesian2DPlotModel) : base(cartesian2DPlotModel)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Each mode keeps its own element collection, so all three are cleared, and the true flag
        /// is passed on to the model for each.
        /// </summary>
        public override void HandleAllSeriesRemoved()
        {
            HandleAllSeriesRemoved(YAxisMode.Single);
            HandleAllSeriesRemoved(YAxisMode.GroupedByPhysicalQuantity);
            HandleAllSeriesRemoved(YAxisMode.OnePerCurve);
        }

        public override void HandleBeforeAllSeriesRemoved()
        {
        }

        /// <summary>
        /// Removal runs once per mode, and each pass also re-runs CheckAxisSystemGrouping for that
        /// mode through the private overload.
        /// </summary>
        public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            HandleSeriesRemoved(seriesList, YAxisMode.Single);
            HandleSeriesRemoved(seriesList, YAxisMode.GroupedByPhysicalQuantity);
            HandleSeriesRemoved(seriesList, YAxisMode.OnePerCurve);
        }

        public override void HandleBeforeDataCursorChanged()
        {
        }

        public override void HandleDataCursorChanged()
        {
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Adds the same series once per mode, so the series ends up as three separate Curve
        /// instances in three axis systems, one per mode. axisType defaults to ValueAxis, and a
        /// null adapter is passed through unchanged.
        /// </summary>
        protected void AddCurve([NotNull] ISeries1Index series, SeriesDimensionType ySeriesDimensionType, SubAreaComponentType subAreaComponentType, BaselineMode baselineMode, bool applySlowRollCompensation, AxisType axisType = AxisType.ValueAxis, CurveSeries1IndexAdapter curveSeries1IndexAdapter = null)
        {
            AddCurve(series, ySeriesDimensionType, YAxisMode.Single, subAreaComponentType, baselineMode, applySlowRollCompensation, axisType, curveSeries1IndexAdapter);
            AddCurve(series, ySeriesDimensionType, YAxisMode.GroupedByPhysicalQuantity, subAreaComponentType, baselineMode, applySlowRollCompensation, axisType, curveSeries1IndexAdapter);
            AddCurve(series, ySeriesDimensionType, YAxisMode.OnePerCurve, subAreaComponentType, baselineMode, applySlowRollCompensation, axisType, curveSeries1IndexAdapter);
        }

        /// <summary>
        ///     Checks if we can reorganize the axis system
        /// </summary>
        protected virtual void CheckAxisSystemGrouping(YAxisMode yAxisMode)
        {
            // Virtual, so subclasses can replace the regrouping check that runs after each
            // removal.
            AxisSystemHelper.CheckAxisSystemGrouping(_cartesian2DPlotModel, yAxisMode);
        }

        /// <summary>
        /// Returns the first Cartesian2DAxisSystem in the mode's overlaid elements whose Y
        /// dimension and sub-area both match. If none matches, it creates one, gives it an X axis
        /// for the model's X dimension, and registers it with the model under that mode. Example:
        /// the first Amplitude/Main series creates a system, and a second Amplitude/Main series
        /// reuses it.
        /// </summary>
        protected virtual Cartesian2DAxisSystem GetAxisSystem(SeriesDimensionType ySeriesDimensionType, YAxisMode yAxisMode, SubAreaComponentType subAreaComponentType)
        {
            // SelectMany flattens the elements because one element can hold several axis systems,
            // and OfType skips any that are not Cartesian2D ones.
            Cartesian2DAxisSystem axisSystem = _cartesian2DPlotModel.OverlaidAxisSystemElements[yAxisMode].SelectMany(e => e.AxisSystems).OfType<Cartesian2DAxisSystem>().FirstOrDefault(a => a.YDimensionType.Equals(ySeriesDimensionType)
                                                                                                                                                                                       && a.SubAreaComponentType.Equals(subAreaComponentType));

            if (axisSystem == null)
            {
                // No axis system compatible: create a new one
                axisSystem = new Cartesian2DAxisSystem(_cartesian2DPlotModel, ySeriesDimensionType, subAreaComponentType);
                Axis xAxis = GetXAxis(yAxisMode, _cartesian2DPlotModel.XDimensionType, subAreaComponentType);
                axisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);
                _cartesian2DPlotModel.AddOverlaidAxisSystemElements(new IAxisSystemElement[] { axisSystem }, yAxisMode);
            }

            return axisSystem;
        }
        #endregion

        #region Private methods

        private void AddCurve([NotNull] ISeries1Index series, SeriesDimensionType ySeriesDimensionType, YAxisMode yAxisMode, SubAreaComponentType subAreaComponentType, BaselineMode baselineMode, bool applySlowRollCompensation, AxisType axisType, CurveSeries1IndexAdapter curveSeries1IndexAdapter = null)
        {
            Cartesian2DAxisSystem axisSystem = GetAxisSystem(ySeriesDimensionType, yAxisMode, subAreaComponentType);

            // A series that cannot supply the model's X dimension gets no curve in this mode.
            if (!series.IsDimensionSupported(_cartesian2DPlotModel.XDimensionType))
            {
                return; //  X dimension not supported by series
            }

            Curve curve = axisSystem.CreateCurve(series, _cartesian2DPlotModel.XDimensionType, ySeriesDimensionType, baselineMode, applySlowRollCompensation, curveSeries1IndexAdapter);

            int chartPositionIndex;
            // -1 marks a Y dimension for which the model has no chart position.
            if (!_cartesian2DPlotModel.TryGetChartPositionIndex(ySeriesDimensionType, out chartPositionIndex))
            {
                chartPositionIndex = -1;
            }
            curve.ChartPositionIndex = chartPositionIndex;

            // The cast expects the curve's entry for the Y dimension to be a CurveValueDimension,
            // and it throws InvalidCastException otherwise.
            var curveValueDimension = (CurveValueDimension)curve[ySeriesDimensionType];

            // The value axis comes from GetValueAxis. It is registered under CartesianY only if
            // that slot is still empty, and the curve is added after that.
            curveValueDimension.ValueAxis = GetValueAxis(axisSystem, yAxisMode, curveValueDimension, subAreaComponentType, AxisId.CartesianY, axisType);

            axisSystem.AddAxisIfNotExist(AxisId.CartesianY, curveValueDimension.ValueAxis);
            axisSystem.AddCurve(curve);
        }

        private void HandleAllSeriesRemoved(YAxisMode yAxisMode)
        {
            _cartesian2DPlotModel.RemoveAllOverlaidAxisSystemElements(yAxisMode, true);
        }

        private void HandleSeriesRemoved(IEnumerable<ISeries> seriesList, YAxisMode yAxisMode)
        {
            AxisSystemHelper.HandleSeriesRemoved(_cartesian2DPlotModel, seriesList, yAxisMode);
            // Grouping is rechecked only after the series' curves have been removed from this
            // mode.
            CheckAxisSystemGrouping(yAxisMode);
        }
        #endregion
    }
}

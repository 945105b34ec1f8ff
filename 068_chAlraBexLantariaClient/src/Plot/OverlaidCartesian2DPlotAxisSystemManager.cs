/*
 * Base for plot axis system managers that overlay curves: curves with the same Y dimension type
 * and sub-area component share one Cartesian 2D axis system, found among the model's overlaid
 * elements and created on first use. Every add and removal is repeated for the Single,
 * GroupedByPhysicalQuantity and OnePerCurve Y axis modes, so each mode keeps its own set of axis
 * systems holding the same curves. Subclasses call AddCurve, and removal events go through
 * AxisSystemHelper before grouping is rechecked. The before-change and data cursor hooks do
 * nothing.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Dimensions.CurveDimensions;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal abstract class OverlaidCartesian2DPlotAxisSystemManager
        : Cartesian2DPlotAxisSystemManager
    {
        protected OverlaidCartesian2DPlotAxisSystemManager( Cartesian2DPlotModel cartesian2DPlotModel )
            : base( cartesian2DPlotModel )
        {
        }

        #region Event Handling

        public override void HandleAllSeriesRemoved( )
        {
            HandleAllSeriesRemoved( YAxisMode.Single );
            HandleAllSeriesRemoved( YAxisMode.GroupedByPhysicalQuantity );
            HandleAllSeriesRemoved( YAxisMode.OnePerCurve );
        }

        public override void HandleBeforeAllSeriesRemoved( )
        {
        }

        public override void HandleSeriesRemoved( IEnumerable<ISeries> seriesList )
        {
            HandleSeriesRemoved( seriesList, YAxisMode.Single );
            HandleSeriesRemoved( seriesList, YAxisMode.GroupedByPhysicalQuantity );
            HandleSeriesRemoved( seriesList, YAxisMode.OnePerCurve );
        }

        public override void HandleBeforeDataCursorChanged( )
        {
        }

        public override void HandleDataCursorChanged( )
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Builds one curve per Y axis mode, so one series yields three curves, each on the axis
        /// system of its own mode. axisType must match the dimension kind the curve creates for
        /// ySeriesDimensionType.
        /// </summary>
        protected void AddCurve( ISeries1Index series,
                                 SeriesDimensionType ySeriesDimensionType,
                                 SubAreaComponentType subAreaComponentType,
                                 BaselineMode baselineMode,
                                 Boolean applySlowRollCompensation,
                                 AxisType axisType = AxisType.ValueAxis,
                                 CurveSeries1IndexAdapter curveSeries1IndexAdapter = null )
        {
            AddCurve( series, ySeriesDimensionType, YAxisMode.Single, subAreaComponentType, baselineMode, applySlowRollCompensation, axisType, curveSeries1IndexAdapter );
            AddCurve( series, ySeriesDimensionType, YAxisMode.GroupedByPhysicalQuantity, subAreaComponentType, baselineMode, applySlowRollCompensation, axisType, curveSeries1IndexAdapter );
            AddCurve( series, ySeriesDimensionType, YAxisMode.OnePerCurve, subAreaComponentType, baselineMode, applySlowRollCompensation, axisType, curveSeries1IndexAdapter );
        }

        /// <summary>
        /// Runs after each per-mode removal; by default it passes the model and the mode to
        /// AxisSystemHelper.
        /// </summary>
        protected virtual void CheckAxisSystemGrouping( YAxisMode yAxisMode )
        {
            AxisSystemHelper.CheckAxisSystemGrouping( _cartesian2DPlotModel, yAxisMode );
        }

        protected virtual Cartesian2DAxisSystem GetAxisSystem( SeriesDimensionType ySeriesDimensionType,
                                                               YAxisMode yAxisMode,
                                                               SubAreaComponentType subAreaComponentType )
        {
            // Takes the first axis system in this mode whose Y dimension type and sub-area
            // component both match. For example, an existing Amplitude system for component A is
            // reused by every later Amplitude curve on A.
            Cartesian2DAxisSystem axisSystem = _cartesian2DPlotModel
                .OverlaidAxisSystemElements[ yAxisMode ]
                .SelectMany( e => e.AxisSystems )
                .OfType<Cartesian2DAxisSystem>( )
                .FirstOrDefault( a => a.YDimensionType.Equals( ySeriesDimensionType ) && a.SubAreaComponentType.Equals( subAreaComponentType ) );

            // On a miss, the new system gets the mode's X axis from GetXAxis and is registered
            // with the model for this mode right away, so the next lookup for the same pair can
            // find it.
            if( axisSystem == null )
            {
                axisSystem = new Cartesian2DAxisSystem( _cartesian2DPlotModel, ySeriesDimensionType, subAreaComponentType );

                Axis xAxis = GetXAxis( yAxisMode, _cartesian2DPlotModel.XDimensionType, subAreaComponentType );
                axisSystem.AddAxisIfNotExist( AxisId.CartesianX, xAxis );
                _cartesian2DPlotModel.AddOverlaidAxisSystemElements( new IAxisSystemElement[ ] { axisSystem }, yAxisMode );
            }

            return axisSystem;
        }

        #endregion

        #region Private Methods

        private void AddCurve( ISeries1Index series,
                               SeriesDimensionType ySeriesDimensionType,
                               YAxisMode yAxisMode,
                               SubAreaComponentType subAreaComponentType,
                               BaselineMode baselineMode,
                               Boolean applySlowRollCompensation,
                               AxisType axisType,
                               CurveSeries1IndexAdapter curveSeries1IndexAdapter = null )
        {
            // The axis system is fetched or created before the X dimension check, so it exists
            // even when the series cannot supply the plot's X dimension and the method returns
            // without a curve.
            Cartesian2DAxisSystem axisSystem = GetAxisSystem( ySeriesDimensionType, yAxisMode, subAreaComponentType );
            if( !series.IsDimensionSupported( _cartesian2DPlotModel.XDimensionType ) )
            {
                return;
            }

            Curve curve = axisSystem.CreateCurve( series, _cartesian2DPlotModel.XDimensionType, ySeriesDimensionType, baselineMode, applySlowRollCompensation, curveSeries1IndexAdapter );

            // Dimension types that have no chart position in the model get -1.
            if( !_cartesian2DPlotModel.TryGetChartPositionIndex( ySeriesDimensionType, out Int32 chartPositionIndex ) )
            {
                chartPositionIndex = -1;
            }

            curve.ChartPositionIndex = chartPositionIndex;

            switch( axisType )
            {
                case AxisType.StateAxis:
                    {
                        // The explicit cast throws InvalidCastException if the curve built a
                        // different dimension kind for this Y type than axisType says.
                        CurveStateDimension curveStateDimension = ( CurveStateDimension )curve[ ySeriesDimensionType ];
                        curveStateDimension.StateAxis = GetStateAxis( axisSystem, yAxisMode, curveStateDimension, subAreaComponentType, AxisId.CartesianY );
                        axisSystem.AddAxisIfNotExist( AxisId.CartesianY, curveStateDimension.StateAxis );
                        break;
                    }

                case AxisType.ValueAxis:
                    {
                        CurveValueDimension valueDimension = ( CurveValueDimension )curve[ ySeriesDimensionType ];
                        valueDimension.ValueAxis = GetValueAxis( axisSystem, yAxisMode, valueDimension, subAreaComponentType, AxisId.CartesianY, axisType );
                        axisSystem.AddAxisIfNotExist( AxisId.CartesianY, valueDimension.ValueAxis );
                        break;
                    }

                default:
                    // Any AxisType other than StateAxis and ValueAxis fails here, after the curve
                    // was created but before it is added to the axis system.
                    throw new NotSupportedException( $"{nameof( axisType )} {nameof( AxisType )}.{axisType} not supported" );
            }

            // The curve is attached last, once its Y dimension carries its axis.
            axisSystem.AddCurve( curve );
        }

        private void HandleAllSeriesRemoved( YAxisMode yAxisMode )
        {
            _cartesian2DPlotModel.RemoveAllOverlaidAxisSystemElements( yAxisMode, true );
        }

        private void HandleSeriesRemoved( IEnumerable<ISeries> seriesList, YAxisMode yAxisMode )
        {
            // Each mode is handled by the helper first and only then regrouped, so the grouping
            // check sees the state left after the removal.
            AxisSystemHelper.HandleSeriesRemoved( _cartesian2DPlotModel, seriesList, yAxisMode );
            CheckAxisSystemGrouping( yAxisMode );
        }

        #endregion
    }
}

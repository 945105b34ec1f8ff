/*
 * Base for plot axis system managers that give a series its own Cartesian 2D axis system in the
 * model's separated elements, reused by series paired to it, instead of grouping curves by
 * dimension type. AddCurves runs once per Y axis mode. Within one run, axis systems created for
 * earlier entries are kept in a pending list that later lookups also search, and the whole list is
 * handed to the model in one call at the end. Removal detaches the axis system data of each
 * removed series and disposes elements whose axis systems hold only removed series. Removing all
 * series calls the model's remove-all for each mode.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Dimensions.CurveDimensions;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal abstract class SeparatedCartesian2DPlotAxisSystemManager
        : Cartesian2DPlotAxisSystemManager
    {
        protected SeparatedCartesian2DPlotAxisSystemManager( Cartesian2DPlotModel cartesian2DPlotModel )
            : base( cartesian2DPlotModel )
        {
        }

        #region Event Handling

        public override void HandleSeriesRemoved( IEnumerable<ISeries> seriesList )
        {
            HandleSeriesRemoved( seriesList, YAxisMode.Single );
            HandleSeriesRemoved( seriesList, YAxisMode.GroupedByPhysicalQuantity );
            HandleSeriesRemoved( seriesList, YAxisMode.OnePerCurve );
        }

        public override void HandleBeforeAllSeriesRemoved( )
        {
        }

        public override void HandleAllSeriesRemoved( )
        {
            HandleAllSeriesRemoved( YAxisMode.Single );
            HandleAllSeriesRemoved( YAxisMode.GroupedByPhysicalQuantity );
            HandleAllSeriesRemoved( YAxisMode.OnePerCurve );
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
        /// Each CurveInfo is processed three times, once per Y axis mode, and each pass finds or
        /// creates its own axis systems.
        /// </summary>
        protected void AddCurves( IEnumerable<CurveInfo> curveInfo, BaselineMode baselineMode, Boolean applySlowRollCompensation )
        {
            AddCurves( curveInfo, YAxisMode.Single, baselineMode, applySlowRollCompensation );
            AddCurves( curveInfo, YAxisMode.GroupedByPhysicalQuantity, baselineMode, applySlowRollCompensation );
            AddCurves( curveInfo, YAxisMode.OnePerCurve, baselineMode, applySlowRollCompensation );
        }

        /// <summary>
        /// Searches the registered elements of this mode plus any pending ones by series id; Union
        /// also drops duplicate elements. Returns null when no axis system holds the id.
        /// </summary>
        protected virtual Cartesian2DAxisSystem GetAxisSystem( Guid seriesId, YAxisMode yAxisMode, IEnumerable<IAxisSystemElement> pendingAdditionElements = null )
        {
            IEnumerable<IAxisSystemElement> axisSystemElements = _cartesian2DPlotModel.SeparatedAxisSystemElements[ yAxisMode ];
            if( pendingAdditionElements != null )
            {
                axisSystemElements = axisSystemElements.Union( pendingAdditionElements );
            }
            Cartesian2DAxisSystem axisSystem = axisSystemElements
                .SelectMany( e => e.AxisSystems )
                .OfType<Cartesian2DAxisSystem>( )
                .FirstOrDefault( a => a.GetSeriesIds( ).Contains( seriesId ) );

            return axisSystem;
        }

        /// <summary>
        /// The new axis system carries only the mode's X axis and is not registered with the model;
        /// the caller registers it, and Y axes are added per curve.
        /// </summary>
        protected Cartesian2DAxisSystem CreateAxisSystem( SeriesDimensionType yDimensionType, SubAreaComponentType subAreaComponentType, YAxisMode yAxisMode )
        {
            Cartesian2DAxisSystem axisSystem = new Cartesian2DAxisSystem( _cartesian2DPlotModel, yDimensionType, subAreaComponentType );
            Axis xAxis = GetXAxis( yAxisMode, _cartesian2DPlotModel.XDimensionType, subAreaComponentType );
            axisSystem.AddAxisIfNotExist( AxisId.CartesianX, xAxis );

            return axisSystem;
        }

        protected virtual void AddCurveToAxisSystem( Cartesian2DAxisSystem axisSystem,
                                                     SeriesDimensionType ySeriesDimensionType,
                                                     YAxisMode       yAxisMode,
                                                     SubAreaComponentType subAreaComponentType,
                                                     ISeries              series,
                                                     BaselineMode baselineMode,
                                                     Boolean applySlowRollCompensation,
                                                     CurveSeries1IndexAdapter curveSeries1IndexAdapter = null )
        {
            // A series that is not single-index, or cannot supply the plot's X dimension, is
            // skipped without error and gets no curve.
            if( series is ISeries1Index series1Index
                && series1Index.IsDimensionSupported( _cartesian2DPlotModel.XDimensionType ) )
            {
                if( !_cartesian2DPlotModel.TryGetChartPositionIndex( ySeriesDimensionType, out Int32 chartPositionIndex ) )
                {
                    chartPositionIndex = -1;
                }

                Curve curve = axisSystem.CreateCurve( series1Index, _cartesian2DPlotModel.XDimensionType, ySeriesDimensionType, baselineMode, applySlowRollCompensation, curveSeries1IndexAdapter );
                curve.ChartPositionIndex = chartPositionIndex;
                IDimension dimension = curve[ ySeriesDimensionType ];
                // The Y axis kind follows the runtime type of the curve's dimension: value
                // dimensions get a value axis and state dimensions a state axis. Any other type
                // throws after the curve was created but before it is added.
                switch( dimension )
                {
                    case CurveValueDimension valueDimension:
                        valueDimension.ValueAxis = GetValueAxis( axisSystem, yAxisMode, valueDimension, subAreaComponentType, AxisId.CartesianY, AxisType.ValueAxis );
                        axisSystem.AddAxisIfNotExist( AxisId.CartesianY, valueDimension.ValueAxis );
                        break;
                    case CurveStateDimension stateDimension:
                        stateDimension.StateAxis = GetStateAxis( axisSystem, yAxisMode, stateDimension, subAreaComponentType, AxisId.CartesianY );
                        axisSystem.AddAxisIfNotExist( AxisId.CartesianY, stateDimension.StateAxis );
                        break;
                    default:
                        throw new NotSupportedException( $"{nameof( dimension )} of type {dimension.GetType( )} not supported" );
                }

                axisSystem.AddCurve( curve );
            }
        }

        #endregion

        #region Private methods

        private void AddCurves( IEnumerable<CurveInfo> curveInfos, YAxisMode yAxisMode, BaselineMode baselineMode, Boolean applySlowRollCompensation )
        {
            // Collects axis systems created in this pass. Searching them lets a later entry, such
            // as a paired series, reuse a system made earlier in the same pass before it reaches
            // the model.
            List<IAxisSystemElement> pendingAdditionElements = new List<IAxisSystemElement>( );

            // Entries with no Y dimension types create nothing.
            foreach( CurveInfo curveInfo in curveInfos
                .Where( curveInfo => curveInfo.YSeriesDimensionTypes.Any( ) ) )
            {
                Cartesian2DAxisSystem axisSystem = GetAxisSystem( curveInfo.Series.Id, yAxisMode, pendingAdditionElements );
                if( axisSystem == null )
                {
                    // If the series itself has no axis system, the first paired series that has
                    // one lends it.
                    foreach( ISeries pairedSeries in _cartesian2DPlotModel.GetPairedSeries( curveInfo.Series ) )
                    {
                        axisSystem = GetAxisSystem( pairedSeries.Id, yAxisMode, pendingAdditionElements );
                        if( axisSystem != null )
                        {
                            break;
                        }
                    }
                }
                if( axisSystem == null )
                {
                    // A new system always gets Amplitude as its Y dimension type and the entry's
                    // first sub-area component, whatever Y types the entry holds.
                    axisSystem = CreateAxisSystem( SeriesDimensionType.Amplitude, curveInfo.SubAreaComponentTypes[ 0 ], yAxisMode );
                    pendingAdditionElements.Add( axisSystem );
                }

                // Both lists are read at the same index: Y types [T1, T2] with components [C1, C2]
                // add a T1 curve on C1 and a T2 curve on C2, both on the same axis system.
                for( Int32 i = 0; i < curveInfo.YSeriesDimensionTypes.Count; i++ )
                {
                    SeriesDimensionType yDimension = curveInfo.YSeriesDimensionTypes[ i ];
                    AddCurveToAxisSystem( axisSystem, yDimension, yAxisMode, curveInfo.SubAreaComponentTypes[ i ], curveInfo.Series, baselineMode, applySlowRollCompensation, curveInfo.CurveSeriesAdapter );
                }
            }

            // Pending systems are registered in one batch, and only when this pass created any.
            if( pendingAdditionElements.Any( ) )
            {
                _cartesian2DPlotModel.AddSeparatedAxisSystemElements( pendingAdditionElements.ToArray( ), yAxisMode );
            }
        }

        private void HandleSeriesRemoved( IEnumerable<ISeries> seriesList, YAxisMode yAxisMode )
        {
            // An empty removal list changes nothing.
            if( !seriesList.Any( ) )
            {
                return;
            }

            List<IAxisSystemElement> axisSystemElements = _cartesian2DPlotModel.SeparatedAxisSystemElements[ yAxisMode ].ToList( );
            // Elements to discard are chosen before any data is removed: every series id of every
            // axis system in the element must be among the removed ids. LINQ All is true on an
            // empty sequence, so an element whose axis systems report no series ids is discarded
            // too.
            IAxisSystemElement[ ]    oldElements        = axisSystemElements
                .Where( axisSystemElement => axisSystemElement.AxisSystems
                            .All( axisSystem => axisSystem.GetSeriesIds( )
                                      .All( seriesId => seriesList.Select( sl => sl.Id )
                                                .Contains( seriesId ) ) ) )
                .ToArray( );

            // For each removed series, only the first AxisSystemData with a matching
            // DataIdentifier across this mode's elements is taken. Entries with a null series are
            // ignored, and a series with no match is skipped.
            foreach( AxisSystemData axisSystemData in seriesList
                    .Select( series => axisSystemElements.SelectMany( a => a.AxisSystems ).SelectMany( a => a.AxisSystemDataList ).FirstOrDefault( a => ( a.Series != null ) && series.DataIdentifier.Equals( a.Series.DataIdentifier ) ) )
                    .Where( axisSystemData => axisSystemData != null ) )
            {
                axisSystemData.AxisSystem.RemoveAxisSystemData( axisSystemData );
                axisSystemData.Dispose( );
            }

            if( !oldElements.Any( ) )
            {
                return;
            }

            // Discarded elements are removed from the model first and disposed afterwards.
            _cartesian2DPlotModel.RemoveSeparatedAxisSystemElements( oldElements, yAxisMode );

            foreach( IAxisSystemElement axisSystemElement in oldElements )
            {
                axisSystemElement.Dispose( );
            }
        }

        private void HandleAllSeriesRemoved( YAxisMode yAxisMode )
        {
            _cartesian2DPlotModel.RemoveAllSeparatedAxisSystemElements( yAxisMode );
        }

        #endregion
    }
}

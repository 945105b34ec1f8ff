/*
 * Connects plot models to their axis systems as series are added or removed. Both spectrum
 * controllers make an amplitude curve on a decibel axis and a phase curve on a plain value axis.
 * The overlaid one puts every curve into one shared Cartesian axis system per Y axis mode. The
 * separated one passes curve info to the base AddCurves and places each curve by its chart
 * position index. The spider controller finds or creates a spider axis system per dimension and
 * sub-area, then tears emptied ones down. Baseline mode is forced to Off whenever the model does
 * not support baselines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal class SpectrumPlotModelController : OverlaidCartesian2DPlotAxisSystemManager
    {
        /// <summary>
        /// Held with its concrete type so SupportsBaseline and BaselineMode can be read; the base
        /// receives the same instance.
        /// </summary>
        private readonly SpectrumPlotModel _spectrumPlotModel;

        public SpectrumPlotModelController( SpectrumPlotModel spectrumPlotModel )
            : base( spectrumPlotModel )
        {
            _spectrumPlotModel = spectrumPlotModel;
        }

        public override void HandleSeriesAdded( IEnumerable<ISeries> seriesList )
        {
            // Series that are not ISpectrumSeries are skipped without error; each remaining series
            // always gets an amplitude curve and gets a phase curve only when it supports that
            // dimension.
            foreach ( var spectrumSeries in seriesList.OfType<ISpectrumSeries>() )
            {
                // When SupportsBaseline is false, Off is passed whatever BaselineMode holds.
                AddCurve( spectrumSeries, SeriesDimensionType.Amplitude, SubAreaComponentType.SpectrumAmplitude, _spectrumPlotModel.SupportsBaseline ? _spectrumPlotModel.BaselineMode : BaselineMode.Off, false, AxisType.DecibelValueAxis );

                if ( spectrumSeries.IsDimensionSupported( SeriesDimensionType.Phase ) ) // Some spectrum series may not have phase
                {
                    AddCurve( spectrumSeries, SeriesDimensionType.Phase, SubAreaComponentType.SpectrumPhase, _spectrumPlotModel.SupportsBaseline ? _spectrumPlotModel.BaselineMode : BaselineMode.Off, false, AxisType.ValueAxis );
                }
            }

            // Fix possibly wrong axis system grouping (this is not taken care in the case of default bode plot display settings, because spectrum only plot can not have multiple series)
            CheckAxisSystemGrouping( YAxisMode.Single );
            // These checks run after the loop, so they see every curve added in this call, across
            // all three Y axis modes.
            CheckAxisSystemGrouping( YAxisMode.GroupedByPhysicalQuantity );
            CheckAxisSystemGrouping( YAxisMode.OnePerCurve );
        }

        /// <summary>
        /// Dispose the controller.
        /// </summary>
        public override void Dispose()
        {
        }

        /// <summary>
        /// Keeps at most one Cartesian axis system per Y axis mode, and SingleOrDefault throws if a
        /// mode already holds two. A new system is always built as Amplitude/Main whatever
        /// ySeriesDimensionType is, so amplitude and phase curves share it. subAreaComponentType
        /// only picks the X axis. A reused system keeps the X axis it was created with.
        /// </summary>
        protected override Cartesian2DAxisSystem GetAxisSystem( SeriesDimensionType ySeriesDimensionType, YAxisMode yAxisMode, SubAreaComponentType subAreaComponentType )
        {
            // Get the axisSystem for addition of curve
            var axisSystem = _cartesian2DPlotModel.OverlaidAxisSystemElements[yAxisMode].OfType<Cartesian2DAxisSystem>().SingleOrDefault();
            if ( axisSystem == null )
            {
                axisSystem = new Cartesian2DAxisSystem( _cartesian2DPlotModel, SeriesDimensionType.Amplitude, SubAreaComponentType.Main );

                var xAxis = GetXAxis( yAxisMode, _cartesian2DPlotModel.XDimensionType, subAreaComponentType );

                axisSystem.AddAxisIfNotExist( AxisId.CartesianX, xAxis );

                // Registering the new system lets the next call for this mode find it instead of
                // creating a second one.
                _cartesian2DPlotModel.AddOverlaidAxisSystemElements( new[] { axisSystem }, yAxisMode );
            }

            return axisSystem;
        }
    }

    internal class MultiChartSpectrumPlotModelController : SeparatedCartesian2DPlotAxisSystemManager
    {
        private readonly SpectrumPlotModel _spectrumPlotModel;

        public MultiChartSpectrumPlotModelController( SpectrumPlotModel cartesian2DPlotModel )
            : base( cartesian2DPlotModel )
        {
            // Unlike the overlaid controller, a null model is rejected here before the field is
            // set.
            _spectrumPlotModel = cartesian2DPlotModel ?? throw new ArgumentNullException( nameof( cartesian2DPlotModel ) );
        }

        public override void HandleSeriesAdded( IEnumerable<ISeries> seriesList )
        {
            // Phase is requested for every series. AddCurveToAxisSystem below drops a dimension
            // the series does not support, so series without phase lose nothing.
            var dimensionsType = new[] { SeriesDimensionType.Amplitude, SeriesDimensionType.Phase };

            const SubAreaComponentType amplitudeAreaComponentType = SubAreaComponentType.SpectrumAmplitude;
            const SubAreaComponentType phaseAreaComponentType = SubAreaComponentType.SpectrumPhase;
            // Listed in the same order as dimensionsType: Amplitude with SpectrumAmplitude, Phase
            // with SpectrumPhase.
            var areaComponentsType = new[] { amplitudeAreaComponentType, phaseAreaComponentType };

            // ToArray builds the curve info once, before AddCurves enumerates it.
            AddCurves( seriesList.OfType<ISpectrumSeries>().Select( s => new CurveInfo( s, dimensionsType, areaComponentsType ) ).ToArray(), _spectrumPlotModel.SupportsBaseline ? _spectrumPlotModel.BaselineMode : BaselineMode.Off, false );
        }

        /// <summary>
        /// Dispose the controller.
        /// </summary>
        public override void Dispose()
        {
        }

        protected override void AddCurveToAxisSystem( Cartesian2DAxisSystem axisSystem, SeriesDimensionType ySeriesDimensionType, YAxisMode yAxisMode, SubAreaComponentType subAreaComponentType, ISeries series, BaselineMode baselineMode, bool applySlowRollCompensation, CurveSeries1IndexAdapter curveSeries1IndexAdapter = null )
        {
            // A series must be ISeries1Index and support both the model's X dimension and this Y
            // dimension. Otherwise the method returns without adding anything.
            if ( series is ISeries1Index typedSeries && typedSeries.IsDimensionSupported( _cartesian2DPlotModel.XDimensionType ) && typedSeries.IsDimensionSupported( ySeriesDimensionType ) ) // Discard some series that are not compatible with the XAxis mode (VMX spectrum has frequencies with natural order values)
            {
                // When the model has no chart position for this dimension, -1 is stored instead.
                if ( !_cartesian2DPlotModel.TryGetChartPositionIndex( ySeriesDimensionType, out var chartIndex ) )
                {
                    chartIndex = -1;
                }

                // The curve is created here but added to the axis system only after its value axis
                // is set.
                var curve = axisSystem.CreateCurve( typedSeries, _cartesian2DPlotModel.XDimensionType, ySeriesDimensionType, baselineMode, applySlowRollCompensation );

                // Add an axis to store amplitude data
                curve.ChartPositionIndex = chartIndex;
                // The cast throws InvalidCastException if the dimension is not a
                // CurveValueDimension.
                var curveValueDimension = (CurveValueDimension)curve[ySeriesDimensionType];
                // Phase curves get a plain value axis; other curves get a decibel value axis.
                curveValueDimension.ValueAxis = AxisSystemManagerBase.GetValueAxis( axisSystem, yAxisMode, curveValueDimension, subAreaComponentType, AxisId.CartesianY, ySeriesDimensionType == SeriesDimensionType.Phase ? AxisType.ValueAxis : AxisType.DecibelValueAxis );
                // The value axis may be shared with earlier curves, so it is added only if absent.
                axisSystem.AddAxisIfNotExist( AxisId.CartesianY, curveValueDimension.ValueAxis );

                axisSystem.AddCurve( curve );
            }
        }
    }

    internal class SpiderPlotModelController : AbstractSingleDataPlotOverlaidAxisSystemManager
    {
        public SpiderPlotModelController( SingleDataPlotModel spiderPlotModel )
            : base( spiderPlotModel, AxisId.SpiderValue )
        {
        }

        /// <summary>
        /// Searches top-level systems and those inside groups, matching both dimension and
        /// sub-area. The result is one spider system per pair and mode, and FirstOrDefault picks
        /// the first if several match. A new system is registered as a top-level element.
        /// </summary>
        protected override SingleDataAxisSystem GetAxisSystem( SeriesDimensionType seriesDimensionType, YAxisMode yAxisMode, SubAreaComponentType subAreaComponentType )
        {
            // Get the axisSystem for addition of curve
            var axisSystem = SingleDataPlotModel
                .OverlaidAxisSystemElements[yAxisMode]
                .SelectMany( e => e.AxisSystems )
                .OfType<SpiderAxisSystem>()
                .FirstOrDefault( a => a.DimensionType.Equals( seriesDimensionType ) && a.SubAreaComponentType.Equals( subAreaComponentType ) );
            if ( axisSystem == null )
            {
                axisSystem = new SpiderAxisSystem( SingleDataPlotModel, subAreaComponentType, seriesDimensionType );

                SingleDataPlotModel.AddOverlaidAxisSystemElements( new[] { axisSystem }, yAxisMode );
            }

            return axisSystem;
        }

        protected override void AddSeries( IEnumerable<ISeries> seriesList, YAxisMode yAxisMode )
        {
            // Only DataSeries are measured, in ascending Rank order; other series are ignored.
            // Data setting mode, validity timeout, live flag and display time all come from the
            // model.
            var newPlotMeasurements = PlotMeasurementsGroups[yAxisMode].AddMeasurementsForSeries( seriesList.OfType<DataSeries>().OrderBy( s => s.Rank ), SingleDataPlotModel.DataSettingMode, SingleDataPlotModel.ValidityTimeout, SingleDataPlotModel.IsLiveData, SingleDataPlotModel.CurrentDisplayDateTime );

            AddSingleDatas( newPlotMeasurements, yAxisMode );

            // Grouping is rechecked only for the mode just updated.
            AxisSystemHelper.CheckAxisSystemGrouping( SingleDataPlotModel, yAxisMode );
        }

        protected override void RemoveAllSeries( YAxisMode yAxisMode )
        {
            // Remove only series not displayed by another axis mode
            RemoveSeries( SingleDataPlotModel.Series, yAxisMode );

            base.RemoveAllSeries( yAxisMode );
        }

        /// <summary>
        /// Remove all the series of the series list from the axis systems of the plot model.
        /// </summary>
        /// <param name="seriesList">List of all the series to remove.</param>
        /// <param name="yAxisMode">Y axis mode whose axis systems are updated.</param>
        /// <remarks>
        /// This method will also remove list axis and axis systems that contain no series at the end.
        /// </remarks>
        protected override void RemoveSeries( IEnumerable<ISeries> seriesList, YAxisMode yAxisMode )
        {
            // A snapshot, because the loop removes elements from OverlaidAxisSystemElements while
            // iterating.
            var axisSystems = SingleDataPlotModel.OverlaidAxisSystemElements[yAxisMode].ToList();

            foreach ( var removedSeries in seriesList )
            {
                foreach ( var axisSystem in axisSystems )
                {
                    foreach ( var spiderAxisSystem in axisSystem.AxisSystems.OfType<SpiderAxisSystem>() )
                    {
                        // ToList lets RemoveAxisSystemData change the list during the loop;
                        // entries with a null series are skipped.
                        foreach ( var axisSystemData in spiderAxisSystem.AxisSystemDataList.ToList()
                        .Where( d => d.Series != null && Equals( d.Series, removedSeries ) ) )
                        {
                            var valueDimension = (IValueDimension)axisSystemData[spiderAxisSystem.DimensionType];

                            // The axis is looked up before its data is removed and disposed.
                            // Single throws if no axis, or more than one, holds this dimension.
                            var axis = spiderAxisSystem.Axes.Single( a => a.Dimensions.Contains( valueDimension ) );
                            spiderAxisSystem.RemoveAxisSystemData( axisSystemData );
                            axisSystemData.Dispose();

                            // If axis has no dimension left remove it
                            if ( axis.Dimensions.All( d => d.AxisSystemData.AxisSystem != spiderAxisSystem ) )
                            {
                                spiderAxisSystem.RemoveAxis( AxisId.SpiderValue, axis );
                            }
                        }

                        // A top-level system is removed directly. One inside a group is removed
                        // from the group, and the group itself is removed and disposed when it
                        // empties. The spider system is disposed in both cases.
                        if ( !spiderAxisSystem.AxisSystemDataList.Any() ) // If the axisSystem is empty, remove it
                        {
                            if ( axisSystem is AxisSystem.AxisSystem )
                            {
                                SingleDataPlotModel.RemoveOverlaidAxisSystemElements( new[] { spiderAxisSystem }, yAxisMode );
                            }
                            else if ( axisSystem is AxisSystemGroup axisSystemGroup )
                            {
                                axisSystemGroup.RemoveAxisSystem( spiderAxisSystem );

                                if ( !axisSystemGroup.AxisSystems.Any() )
                                {
                                    SingleDataPlotModel.RemoveOverlaidAxisSystemElements( new[] { axisSystemGroup }, yAxisMode );
                                    axisSystemGroup.Dispose();
                                }
                            }

                            spiderAxisSystem.Dispose();
                        }
                    }
                }
            }

            // The base removal runs only after the spider-specific teardown.
            base.RemoveSeries( seriesList, yAxisMode );
        }
    }

    /// <summary>
    /// Every override is empty, so series, data cursor and live data notifications have no effect.
    /// </summary>
    internal class NullSingleDataPlotModelController : AbstractLiveDataAxisSystemManager
    {
        public override void HandleSeriesAdded( IEnumerable<ISeries> seriesList )
        {
        }

        public override void HandleSeriesRemoved( IEnumerable<ISeries> seriesList )
        {
        }

        public override void HandleBeforeAllSeriesRemoved()
        {
        }

        public override void HandleAllSeriesRemoved()
        {
        }

        public override void HandleBeforeDataCursorChanged()
        {
        }

        public override void HandleDataCursorChanged()
        {
        }

        public override void Dispose()
        {
        }

        public override void CheckLiveDataValidity()
        {
        }
    }
}

/*
 * Keeps the correlation plot's axis systems in step with its series, with a separate set of
 * axis-system groups for each of the three Y-axis modes in the plot model; every add, remove and
 * clear is repeated once per mode. A group holds a level axis system on a shared trend X axis,
 * carrying the X-channel curve at chart position 0 and Y-channel curves at position 1, and may
 * hold a main axis system with dual-channel X-versus-Y curves. Groups are found or created by
 * series id, data identifier or filter descriptors, taken out of the model's element list while
 * they change, and put back when done. Removal disposes the series' curves, Y axes no longer tied
 * to their axis system, axis systems left without curves, and groups left without curves.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal class CorrelationAxisSystemManager : AxisSystemManagerBase
    {
        /// <summary>
        /// Source of the per-mode element lists, the series collection, the shared axes, and the
        /// trend X dimension type and slow-roll setting used for every curve created here.
        /// </summary>
        private readonly CorrelationPlotModel _correlationPlotModel;

        public CorrelationAxisSystemManager(CorrelationPlotModel correlationPlotModel)
        {
            _correlationPlotModel = correlationPlotModel;
        }

        /// <summary>
        /// Dispatches each series by runtime type. A null list is ignored. Anything that is neither
        /// single- nor dual-channel correlation throws NotSupportedException after the earlier
        /// series in the list have already been added.
        /// </summary>
        public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            if(seriesList == null)
                return;

            foreach(var series in seriesList)
            {
                if(series as SingleChannelCorrelationSeries != null)
                    AddSingleChannelCorrelationSeries(series as SingleChannelCorrelationSeries);
                else if(series as DualChannelCorrelationSeries != null)
                    AddDualChannelCorrelationSeries(series as DualChannelCorrelationSeries);
                else
                    throw new NotSupportedException(nameof(series));
            }
        }
        /// <summary>
        /// Runs once per Y-axis mode because each mode keeps its own groups and curves for the same
        /// series.
        /// </summary>
        public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            HandleSeriesRemoved(seriesList, YAxisMode.Single);
            HandleSeriesRemoved(seriesList, YAxisMode.GroupedByPhysicalQuantity);
            HandleSeriesRemoved(seriesList, YAxisMode.OnePerCurve);
        }

        public override void HandleBeforeAllSeriesRemoved()
        {
            // Nothing to do
        }

        /// <summary>
        /// Only asks the model to drop every element of each mode; this class disposes nothing
        /// itself when clearing.
        /// </summary>
        public override void HandleAllSeriesRemoved()
        {
            HandleAllSeriesRemoved(YAxisMode.Single);
            HandleAllSeriesRemoved(YAxisMode.GroupedByPhysicalQuantity);
            HandleAllSeriesRemoved(YAxisMode.OnePerCurve);
        }

        public override void HandleBeforeDataCursorChanged()
        {
            // Nothing to do
        }

        public override void HandleDataCursorChanged()
        {
            // Nothing to do
        }

        public override void Dispose()
        {
        }
        /// <summary>
        /// The group array is snapshotted once, so groups taken out of or put back into the model
        /// during the loop are still visited for later series. For each series, every Cartesian
        /// axis system in every group loses the first curve whose series compares Equal.
        /// </summary>
        private void HandleSeriesRemoved(IEnumerable<ISeries> seriesList, YAxisMode yAxisMode)
        {
            var axisSystemGroups = _correlationPlotModel.SeparatedAxisSystemElements[yAxisMode].OfType<AxisSystemGroup>().ToArray();
            foreach(var series in seriesList)
            {
                foreach(var axisSystemGroup in axisSystemGroups)
                {
                    foreach(var cartesian2DAxisSystem in axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>())
                    {
                        var curveToBeRemoved = cartesian2DAxisSystem.Curves.FirstOrDefault(c => Equals(c.Series, series));
                        if(curveToBeRemoved != null)
                        {
                            cartesian2DAxisSystem.RemoveCurve(curveToBeRemoved);
                            curveToBeRemoved.Dispose();

                            // After the curve goes, Y axes none of whose dimensions still point at
                            // this axis system are detached. ToArray copies the selection first,
                            // so removal does not run while YAxes is being enumerated.
                            cartesian2DAxisSystem.YAxes.Where(a => a.Dimensions.All(d => d.AxisSystemData.AxisSystem != cartesian2DAxisSystem)).ToArray().ForEach(a => cartesian2DAxisSystem.RemoveAxis(AxisId.CartesianY, a));
                        }
                        // Checked on every axis system visited, not only the one that just lost a
                        // curve, so any empty axis system in a scanned group is also removed and
                        // disposed.
                        if(!cartesian2DAxisSystem.Curves.Any())
                        {
                            axisSystemGroup.RemoveAxisSystem(cartesian2DAxisSystem);
                            cartesian2DAxisSystem.Dispose();

                            // The group leaves the model's list here and is only put back if it
                            // still has something to show.
                            _correlationPlotModel.RemoveSeparatedAxisSystemElements(new[] { axisSystemGroup }, yAxisMode);
                            if(axisSystemGroup.AxisSystems.SelectMany(a => a.Curves).Any())
                            {
                                // Since && binds tighter than ||, the group is re-added when any
                                // axis system is a Y or main sub-area with curves, or is an X
                                // sub-area with curves whose first curve's data identifier appears
                                // in no other group. Example: a group left with only an X-channel
                                // curve that another group also shows stays out of the list but is
                                // not disposed.
                                if(axisSystemGroup.AxisSystems.Any(a => a.SubAreaComponentType == SubAreaComponentType.CorrelationY && a.Curves.Any() || a.SubAreaComponentType == SubAreaComponentType.CorrelationMain && a.Curves.Any() || a.SubAreaComponentType == SubAreaComponentType.CorrelationX && a.Curves.Any() && !axisSystemGroups.Any(g => !ReferenceEquals(g, axisSystemGroup) && g.AxisSystems.SelectMany(axisSystem => axisSystem.Curves).Any(c => c.Series.DataIdentifier.Equals(a.Curves.First().Series.DataIdentifier)))))
                                {
                                    _correlationPlotModel.AddSeparatedAxisSystemElements(new[] { axisSystemGroup }, yAxisMode);
                                }
                            }
                            else
                            {
                                // A group without curves is disposed, and the break leaves its
                                // axis-system loop and moves on to the next group.
                                axisSystemGroup.Dispose();
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void HandleAllSeriesRemoved(YAxisMode yAxisMode)
        {
            _correlationPlotModel.RemoveAllSeparatedAxisSystemElements(yAxisMode);
        }

        private void AddSingleChannelCorrelationSeries(SingleChannelCorrelationSeries series)
        {
            AddSingleChannelCorrelationSeries(series, YAxisMode.Single);
            AddSingleChannelCorrelationSeries(series, YAxisMode.GroupedByPhysicalQuantity);
            AddSingleChannelCorrelationSeries(series, YAxisMode.OnePerCurve);
        }

        /// <summary>
        /// An X-channel series never gets a curve of its own here. If some group in this mode
        /// already holds data with the same identifier, the call returns early. Otherwise
        /// GetAxisSystemGroup puts the first matching X-channel series from the model onto an empty
        /// level axis system. A Y-channel series gets a curve on the level axis system, plotted
        /// against the trend X dimension.
        /// </summary>
        private void AddSingleChannelCorrelationSeries(SingleChannelCorrelationSeries series, YAxisMode yAxisMode)
        {
            AxisSystemGroup axisSystemGroup;
            if(series is XChannelCorrelationSeries)
            {
                if (_correlationPlotModel.SeparatedAxisSystemElements[yAxisMode].OfType<AxisSystemGroup>().SelectMany(g => g.AxisSystems).Any(a => a.AxisSystemDataList.Any(l => l.Series.DataIdentifier.Equals(series.DataIdentifier))))
                    return;
                axisSystemGroup = GetAxisSystemGroup(yAxisMode, series, SubAreaComponentType.CorrelationX);
                // The group is pulled from the mode's list here and re-added at the end of the
                // method, in both branches.
                _correlationPlotModel.RemoveSeparatedAxisSystemElements(new[] { axisSystemGroup }, yAxisMode);
            }
            else if(series is YChannelCorrelationSeries)
            {
                axisSystemGroup = GetAxisSystemGroup(yAxisMode, series, SubAreaComponentType.CorrelationY);
                _correlationPlotModel.RemoveSeparatedAxisSystemElements(new[] { axisSystemGroup }, yAxisMode);

                // The first non-main axis system is the level axis system that GetAxisSystemGroup
                // ensures; the exception covers a group that has none.
                var cartesian2DAxisSystem = axisSystemGroup.AxisSystems.FirstOrDefault(a => a.SubAreaComponentType != SubAreaComponentType.CorrelationMain) as Cartesian2DAxisSystem;
                if(cartesian2DAxisSystem == null)
                    throw new ApplicationException("There is no correct sub-area for Y- type transient");

                var curve = cartesian2DAxisSystem.CreateCurve(series, _correlationPlotModel.TrendXDimensionType, SeriesDimensionType.Y, BaselineMode.Off, _correlationPlotModel.ApplySlowRollCompensation);
                // Position 1 places Y-channel curves after the X-channel curve, which
                // AddXCurveToXyCorrelationAxisSystem gives position 0.
                curve.ChartPositionIndex = 1;

                var yValueDimension = (CurveValueDimension)curve[SeriesDimensionType.Y];
                yValueDimension.ValueAxis = GetValueAxis(cartesian2DAxisSystem, yAxisMode, yValueDimension, SubAreaComponentType.CorrelationY, AxisId.CartesianY, AxisType.ValueAxis);
                cartesian2DAxisSystem.AddAxisIfNotExist(AxisId.CartesianY, yValueDimension.ValueAxis);
                cartesian2DAxisSystem.AddCurve(curve);
            }
            else
            {
                throw new NotSupportedException(series.GetType().ToString());
            }
            // Re-added without a check, unlike the dual-channel path, which tests Contains first.
            _correlationPlotModel.AddSeparatedAxisSystemElements(new IAxisSystemElement[] { axisSystemGroup } , yAxisMode);
        }

        private void AddDualChannelCorrelationSeries(DualChannelCorrelationSeries series)
        {
            AddDualChannelCorrelationSeries(series, YAxisMode.Single);
            AddDualChannelCorrelationSeries(series, YAxisMode.GroupedByPhysicalQuantity);
            AddDualChannelCorrelationSeries(series, YAxisMode.OnePerCurve);
        }

        /// <summary>
        /// A dual-channel series goes onto the group's main axis system as an X-versus-Y curve. The
        /// X axis is picked from the X dimension's physical quantity before the curve exists, and
        /// the Y axis is picked from the curve's Y dimension.
        /// </summary>
        private void AddDualChannelCorrelationSeries(DualChannelCorrelationSeries series, YAxisMode yAxisMode)
        {
            var axisSystemGroup = GetAxisSystemGroup(yAxisMode, series, SubAreaComponentType.CorrelationMain);
            _correlationPlotModel.RemoveSeparatedAxisSystemElements(new[] { axisSystemGroup }, yAxisMode);
            
            // GetAxisSystemGroup has already added a main axis system when the group lacked one,
            // so this finds either that one or an existing one.
            var cartesian2DAxisSystem = axisSystemGroup.AxisSystems.FirstOrDefault(a => a.SubAreaComponentType == SubAreaComponentType.CorrelationMain) as Cartesian2DAxisSystem;
            if(cartesian2DAxisSystem == null)
                throw new ApplicationException("There is no correct sub-area");

            var xValueDimension = (SeriesDimensionFloat)series[SeriesDimensionType.X];
            var xAxis = GetValueAxis(cartesian2DAxisSystem, yAxisMode, xValueDimension.PhysicalQuantity, series, SeriesDimensionType.X, SubAreaComponentType.CorrelationMain, AxisId.CartesianX, AxisType.ValueAxis);
            cartesian2DAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);

            var curve = cartesian2DAxisSystem.CreateCurve(series, SeriesDimensionType.X, SeriesDimensionType.Y, BaselineMode.Off, _correlationPlotModel.ApplySlowRollCompensation);

            var yValueDimension = (CurveValueDimension)curve[SeriesDimensionType.Y];
            yValueDimension.ValueAxis = GetValueAxis(cartesian2DAxisSystem, yAxisMode, yValueDimension, SubAreaComponentType.CorrelationMain, AxisId.CartesianY, AxisType.ValueAxis);
            cartesian2DAxisSystem.AddAxisIfNotExist(AxisId.CartesianY, yValueDimension.ValueAxis);
            cartesian2DAxisSystem.AddCurve(curve);

            if(!_correlationPlotModel.SeparatedAxisSystemElements[yAxisMode].Contains(axisSystemGroup))
                _correlationPlotModel.AddSeparatedAxisSystemElements(new IAxisSystemElement[] { axisSystemGroup }, yAxisMode);
        }

        /// <summary>
        /// Finds or creates the group for a series and sub-area, and makes sure the group has a
        /// level axis system. An empty level axis system gets the matching X-channel curve, and
        /// dual-channel series get a main axis system. SingleOrDefault throws
        /// InvalidOperationException when more than one group matches, so most lookups expect at
        /// most one candidate; only the X-channel case uses FirstOrDefault.
        /// </summary>
        private AxisSystemGroup GetAxisSystemGroup(YAxisMode yAxisMode, Series1IndexBase series, SubAreaComponentType subAreaComponentType)
        {
            AxisSystemGroup axisSystemGroup;
            var allAxisSystemGroups = _correlationPlotModel.SeparatedAxisSystemElements[yAxisMode].OfType<AxisSystemGroup>();
            switch(subAreaComponentType)
            {
                case SubAreaComponentType.CorrelationX:
                    // X-channel: reuse whichever group first lists this series id.
                    axisSystemGroup = allAxisSystemGroups.FirstOrDefault(asg => asg.AxisSystems.Any(axisSystem => axisSystem.GetSeriesIds().Contains(series.Id)));
                    break;

                case SubAreaComponentType.CorrelationMain:
                    // Dual-channel: the group already holding the series, or else the one group
                    // without a main axis system whose data the series' data identifier contains
                    // (ContainsData called with true).
                    axisSystemGroup = GetAxisSystemGroupContainingSeries(series.Id, allAxisSystemGroups);
                    if(axisSystemGroup == null)
                        axisSystemGroup = allAxisSystemGroups.SingleOrDefault(g => g.AxisSystems.All(a => a.SubAreaComponentType != SubAreaComponentType.CorrelationMain) && g.AxisSystems.Any(a => a.AxisSystemDataList.Any(l => series.DataIdentifier.ContainsData(l.Series.DataIdentifier, true))));
                    break;

                case SubAreaComponentType.CorrelationY:
                    // Y-channel tries three lookups in turn. First, the group already holding the
                    // series. Next, a group made only of main axis systems whose data the series'
                    // identifier contains. Last, a group without main axis systems whose data has
                    // equal filter descriptors.
                    axisSystemGroup = GetAxisSystemGroupContainingSeries(series.Id, allAxisSystemGroups);
                    if(axisSystemGroup == null)
                    {
                        axisSystemGroup = allAxisSystemGroups.SingleOrDefault(g => g.AxisSystems.All(a => a.SubAreaComponentType == SubAreaComponentType.CorrelationMain) && g.AxisSystems.Any(a => a.SubAreaComponentType == SubAreaComponentType.CorrelationMain && a.AxisSystemDataList.Any(l => series.DataIdentifier.ContainsData(l.Series.DataIdentifier, true))));
                        if(axisSystemGroup == null)
                        {
                            axisSystemGroup = allAxisSystemGroups.SingleOrDefault(g => g.AxisSystems.All(a => a.SubAreaComponentType != SubAreaComponentType.CorrelationMain) && g.AxisSystems.Any(a => a.AxisSystemDataList.Any(l => series.DataIdentifier.FiltersDescriptors.Equals(l.Series.DataIdentifier.FiltersDescriptors))));
                        }
                    }
                    break;
                default:
                    throw new NotSupportedException(subAreaComponentType.ToString());
            }
            if(axisSystemGroup == null)
            {
                // With no match, a fresh group is bound to the plot model; it is not put in any
                // list here, because the callers add it.
                axisSystemGroup = new AxisSystemGroup(_correlationPlotModel);
            }

            // The level axis system is the group's one non-main axis system. New ones are built
            // through the CorrelationX branch of CreateCartesian2DAxisSystem, which attaches the
            // shared trend X axis.
            var levelAxisSystem = axisSystemGroup.AxisSystems.SingleOrDefault(a => a.SubAreaComponentType != SubAreaComponentType.CorrelationMain) as Cartesian2DAxisSystem;
            if(levelAxisSystem == null)
    	    {
                levelAxisSystem = CreateCartesian2DAxisSystem(yAxisMode, SubAreaComponentType.CorrelationX);
                axisSystemGroup.AddAxisSystemIfNotExist(levelAxisSystem);
            }
            // An empty level axis system gets the X-channel curve whose filter descriptors equal
            // the series'; if the model has no such series, the axis system stays empty.
            if(!levelAxisSystem.Curves.Any())
            {
                AddXCurveToXyCorrelationAxisSystem(levelAxisSystem, yAxisMode, series.DataIdentifier.FiltersDescriptors);
            }

            // Case order does not affect matching; CorrelationX needs nothing beyond the level
            // axis system.
            switch(subAreaComponentType)
            {
                case SubAreaComponentType.CorrelationY:
                    if(axisSystemGroup.AxisSystems.All(a => a.SubAreaComponentType == SubAreaComponentType.CorrelationMain))
                    {
                        var ySubAxisSystem = CreateCartesian2DAxisSystem(yAxisMode, SubAreaComponentType.CorrelationY);
                        axisSystemGroup.AddAxisSystemIfNotExist(ySubAxisSystem);
                    }
                    break;

                case SubAreaComponentType.CorrelationMain:
                    // Dual-channel groups get a main axis system when none exists yet.
                    if(axisSystemGroup.AxisSystems.All(a => a.SubAreaComponentType != SubAreaComponentType.CorrelationMain))
                    {
                        var xySubAxisSystem = CreateCartesian2DAxisSystem(yAxisMode, SubAreaComponentType.CorrelationMain);
                        axisSystemGroup.AddAxisSystemIfNotExist(xySubAxisSystem);
                    }
                    break;

                default:
                    throw new NotSupportedException(subAreaComponentType.ToString());

                case SubAreaComponentType.CorrelationX:
                    break;
            }
            return axisSystemGroup;
        }

        /// <summary>
        /// SingleOrDefault turns a series id found in two groups into an InvalidOperationException
        /// rather than a silent pick.
        /// </summary>
        private static AxisSystemGroup GetAxisSystemGroupContainingSeries(Guid seriesId, IEnumerable<AxisSystemGroup> allAxisSystemGroups)
        {
            return allAxisSystemGroups.SingleOrDefault(asg => asg.AxisSystems.Any(axisSystem => axisSystem.GetSeriesIds().Contains(seriesId)));
        }

        /// <summary>
        /// Puts the X-channel curve on the level axis system passed in: the trend X dimension
        /// against the series' X values, drawn at position 0. Its value axis is registered under
        /// CartesianY, so the X channel's values run vertically.
        /// </summary>
        private void AddXCurveToXyCorrelationAxisSystem(Cartesian2DAxisSystem xyAxisSystem, YAxisMode yAxisMode, SeriesDataFilterDescriptors filtersDescriptors)
        {
            SingleChannelCorrelationSeries series;
            if(!TryGetXCorrelationSeries(filtersDescriptors, out series))
                return;

            var curve = xyAxisSystem.CreateCurve(series, _correlationPlotModel.TrendXDimensionType, SeriesDimensionType.X, BaselineMode.Off, _correlationPlotModel.ApplySlowRollCompensation);
            curve.ChartPositionIndex = 0;

            var xValueDimension = (CurveValueDimension)curve[SeriesDimensionType.X];
            xValueDimension.ValueAxis = GetValueAxis(xyAxisSystem, yAxisMode, xValueDimension, SubAreaComponentType.CorrelationX, AxisId.CartesianY, AxisType.ValueAxis);
            xyAxisSystem.AddAxisIfNotExist(AxisId.CartesianY, xValueDimension.ValueAxis);
            xyAxisSystem.AddCurve(curve);
        }

        private Cartesian2DAxisSystem CreateCartesian2DAxisSystem(YAxisMode yAxisMode, SubAreaComponentType subAreaComponentType)
        {
            Cartesian2DAxisSystem axisSystem;
            // Example: with TrendXDimensionType Time the shared trend X axis is a time axis; any
            // other dimension type gives a value axis.
            var xAxisType = _correlationPlotModel.TrendXDimensionType == SeriesDimensionType.Time ? AxisType.TimeAxis : AxisType.ValueAxis;
            switch(subAreaComponentType)
            {
                case SubAreaComponentType.CorrelationMain:
                    // Main axis systems get no X axis here; AddDualChannelCorrelationSeries adds
                    // one per series from the X dimension's physical quantity.
                    axisSystem = new Cartesian2DAxisSystem(_correlationPlotModel, SeriesDimensionType.Y, subAreaComponentType);
                    break;

                case SubAreaComponentType.CorrelationX:
                case SubAreaComponentType.CorrelationY:
                    // X and Y requests both build the same CorrelationXandY axis system on the
                    // Amplitude dimension; only the requested sub-area is passed to GetAxis to
                    // fetch this mode's shared X axis.
                    axisSystem = new Cartesian2DAxisSystem(_correlationPlotModel, SeriesDimensionType.Amplitude, SubAreaComponentType.CorrelationXandY);
                    var xAxis = _correlationPlotModel.GetAxis(yAxisMode, AxisId.CartesianX, subAreaComponentType, xAxisType);
                    axisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);
                    break;

                default:
                    throw new NotSupportedException($"The SubAreaComponentType '{subAreaComponentType}' is not supported");
            }
            return axisSystem;
        }

        private bool TryGetXCorrelationSeries(SeriesDataFilterDescriptors seriesDataFilterDescriptors, out SingleChannelCorrelationSeries series)
        {
            // Takes the first X-channel series in the model whose filter descriptors equal the
            // given ones; false means there is none.
            series = _correlationPlotModel.Series.OfType<XChannelCorrelationSeries>().FirstOrDefault(s => s.DataIdentifier.FiltersDescriptors.Equals(seriesDataFilterDescriptors));
            return series != null;
        }
    }
}

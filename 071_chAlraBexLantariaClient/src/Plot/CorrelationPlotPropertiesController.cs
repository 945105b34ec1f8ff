/*
 * Drives the properties dialog of a correlation plot. On construction it adds the correlation
 * general pane, builds the X, Y and trend-X axis tabs from the properties items of the plot
 * model's axes, and refreshes every axis pane. When the X axis pane reports a new X series, the
 * handler rearranges the properties items inside the dialog: it moves series ids between the X
 * pane and rebuilt Y panes, going through the model's current X channel series when neither end is
 * that series. ApplyChanges writes the chosen X data to the model before the base class applies
 * the rest. The tab fields set in AddAxisTabs are read by every later step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public sealed class CorrelationPlotPropertiesController : PlotPropertiesController
    {
        #region Instance fields

        /// <summary>
        /// Typed reference to the same plot the base holds as Plot, giving access to
        /// correlation-specific members of its model.
        /// </summary>
        private readonly CorrelationPlot _correlationPlot;

        /// <summary>
        /// Filled in AddAxisTabs; an empty list means no X tab is created.
        /// </summary>
        private List<AxisPropertiesItem> _xAxisPropertiesItems;

        private List<AxisPropertiesItem> _yAxisPropertiesItems;

        /// <summary>
        /// Drawn from the same CartesianX main group as the X items, filtered to time or value axes
        /// by the model's trend X dimension type.
        /// </summary>
        private List<AxisPropertiesItem> _trendXAxisPropertiesItems;

        /// <summary>
        /// Each tab field stays null when its item list is empty; ApplyChanges and the trend lookup
        /// in SwitchXSeries check for null, while SwitchXSeries reads _xAxisTab and _yAxisTab
        /// directly.
        /// </summary>
        private PlotPropertiesAxisTab _xAxisTab;

        private PlotPropertiesAxisTab _yAxisTab;

        private PlotPropertiesAxisTab _trendXAxisTab;

        #endregion

        #region Constructors

        public CorrelationPlotPropertiesController(CorrelationPlot plot, PlotPropertiesDialog propertiesDialog) : base(plot, propertiesDialog)
        {
            _correlationPlot = plot;

            // The panes must exist before UpdateAxisPanesGui refreshes the axis pane controllers.
            AddPlotSpecificGeneralPane();
            AddAxisTabs();
            UpdateAxisPanesGui();
        }

        #endregion

        #region Overriden methods

        public override void ApplyChanges()
        {
            // Null when the model holds no X channel series, which skips the model update below.
            var oldXSeriesDataIdentifier = (_correlationPlot.PlotViewModel.PlotModel.Series)
                .OfType<XChannelCorrelationSeries>()
                .Select(s => s.DataEntitySeriesDataIdentifier)
                .FirstOrDefault();

            // The as cast yields null when the pane's identifier is not a data entity identifier;
            // like a missing X tab, this skips the update.
            var newXSeriesDataIdentifier = _xAxisTab == null ? null : ((CorrelationXAxisPaneController)_xAxisTab.AxisPanes.Single().Controller).XSeriesDataIdentifier as DataEntitySeriesDataIdentifier;

            // Example: if the model's X series holds entity A and the pane now holds B,
            // SetXCorrelationData runs with B's Id; if the pane still holds exactly A's data,
            // nothing is written. This runs before base.ApplyChanges, so the model already has the
            // new X data when the base applies the edited properties.
            if (oldXSeriesDataIdentifier != null && newXSeriesDataIdentifier != null && !newXSeriesDataIdentifier.ContainsExactlySameData(oldXSeriesDataIdentifier, false))
            {
                ((CorrelationPlotModel)Plot.PlotViewModel.PlotModel).SetXCorrelationData(newXSeriesDataIdentifier.Id);
            }

            base.ApplyChanges();
        }

        protected override void AddAxisTabs()
        {
            var plotModel = Plot.PlotViewModel.PlotModel;

            // Single throws unless exactly one group holds the main CartesianX position, and
            // likewise for Y below.
            var xAxisPositionGroup = plotModel.AxisPositionGroups.Single(g => g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.Main)));
            var yAxisPositionGroup = plotModel.AxisPositionGroups.Single(g => g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.Main)));
            // Looked up by the same CartesianX main position as the X group, so both lists come
            // from one group; only the axis type filter further down tells the trend list apart.
            var trendXAxisPositionGroup = plotModel.AxisPositionGroups.Single(g => g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.Main)));

            var yAxisMode = SelectedYAxisMode;

            _xAxisPropertiesItems = new List<AxisPropertiesItem>();
            plotModel.GetAxes(yAxisMode, xAxisPositionGroup).ForEach(axis =>
            {
                if (axis.TryGetPropertiesItem(this, out var propertiesItem))
                {
                    _xAxisPropertiesItems.Add(propertiesItem);
                }
            });

            _yAxisPropertiesItems = new List<AxisPropertiesItem>();
            plotModel.GetAxes(yAxisMode, yAxisPositionGroup).ForEach(axis =>
            {
                if (axis.TryGetPropertiesItem(this, out var propertiesItem))
                {
                    _yAxisPropertiesItems.Add(propertiesItem);
                }
            });

            // A Time trend dimension keeps only TimeAxis items; any other dimension type keeps
            // only ValueAxis items.
            var xAxisType = ((CorrelationPlotModel)_correlationPlot.PlotViewModel.PlotModel).TrendXDimensionType.Equals(SeriesDimensionType.Time) ? AxisType.TimeAxis : AxisType.ValueAxis;
            _trendXAxisPropertiesItems = new List<AxisPropertiesItem>();
            plotModel.GetAxes(yAxisMode, trendXAxisPositionGroup).Where(a => a.Type.Equals(xAxisType)).ForEach(axis =>
            {
                if (axis.TryGetPropertiesItem(this, out var propertiesItem))
                {
                    _trendXAxisPropertiesItems.Add(propertiesItem);
                }
            });

            // A tab and its panes are added only when at least one axis yielded a properties item.
            if (_xAxisPropertiesItems.Any())
            {
                _xAxisTab = AddAxisTab(AxisId.CartesianX);
                CreatePanesForValueAxes(_xAxisTab, _xAxisPropertiesItems);
            }

            if (_yAxisPropertiesItems.Any())
            {
                _yAxisTab = AddAxisTab(AxisId.CartesianY);
                CreatePanesForValueAxes(_yAxisTab, _yAxisPropertiesItems);
            }

            if (_trendXAxisPropertiesItems.Any())
            {
                // The trend tab shares AxisId.CartesianX with the X tab, so its text is replaced
                // to tell them apart, and it gets a dimension-selection pane rather than value
                // axis panes.
                _trendXAxisTab = AddAxisTab(AxisId.CartesianX);
                _trendXAxisTab.Text = Properties.Resources.PlotPropertiesTabCorrelationTrendsXAxis;
                CreatePaneWithDimensionSelection(_trendXAxisTab, _trendXAxisPropertiesItems);
            }
        }

        protected override void AddPlotSpecificGeneralPane()
        {
            var generalPane = new CorrelationPlotGeneralPropertiesPane(_correlationPlot);
            // The pane is placed into the dialog's general tab and its controller registered as a
            // sub controller of this one.
            PropertiesDialog.GeneralTab.Pane.PlotSpecificPane = generalPane;
            AddSubController(generalPane.Controller);
        }

        protected override void HandleSubControllerAdded(IPlotPropertiesController controller)
        {
            // Only correlation X axis pane controllers are hooked; other controller kinds are
            // ignored.
            if ((controller is CorrelationXAxisPaneController xAxisPaneController))
            {
                RegisterCorrelationXAxisPaneControllerEvents(xAxisPaneController);
            }
        }

        protected override void HandleSubControllerRemoved(IPlotPropertiesController controller)
        {
            // Removes the handler so a removed pane no longer triggers SwitchXSeries.
            if ((controller is CorrelationXAxisPaneController xAxisPaneController))
            {
                UnregisterCorrelationXAxisPaneControllerEvents(xAxisPaneController);
            }
        }

        private void RegisterCorrelationXAxisPaneControllerEvents(CorrelationXAxisPaneController controller)
        {
            if (controller == null)
            {
                return;
            }

            controller.XSeriesChanged += OnCorrelationXAxisPaneControllerXSeriesChanged;
        }

        private void UnregisterCorrelationXAxisPaneControllerEvents(CorrelationXAxisPaneController controller)
        {
            if (controller == null)
            {
                return;
            }

            controller.XSeriesChanged -= OnCorrelationXAxisPaneControllerXSeriesChanged;
        }

        /// <summary>
        /// Swaps roles after a switch: the first argument, built from a Y item, goes to the
        /// CartesianX main group and X dimension; the second, cloned from the old X item, goes to
        /// the Y group and Y dimension.
        /// </summary>
        private void InvertAxisPropertiesItem(ValueAxisPropertiesItem newXAxisPropertiesItem, ValueAxisPropertiesItem newYAxisPropertiesItem)
        {
            newYAxisPropertiesItem.AxisPositionGroup = Plot.PlotViewModel.PlotModel.AxisPositionGroups.Single(g => g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.Main)));
            newYAxisPropertiesItem.SeriesDimensionType = SeriesDimensionType.Y;

            newXAxisPropertiesItem.AxisPositionGroup = Plot.PlotViewModel.PlotModel.AxisPositionGroups.Single(g => g.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.Main)));
            newXAxisPropertiesItem.SeriesDimensionType = SeriesDimensionType.X;
        }

        /// <summary>
        /// Drops every current Y pane controller, clears the tab control, then creates fresh panes
        /// from the given items.
        /// </summary>
        private void RebuildYAxesPanes(IEnumerable<ValueAxisPropertiesItem> yAxisPropertiesItems)
        {
            foreach (var controller in _yAxisTab.AxisPanes.Select(p => p.Controller))
            {
                RemoveSubController(controller);
            }

            _yAxisTab.Control = null;

            CreatePanesForValueAxes(_yAxisTab, yAxisPropertiesItems);
        }

        private PhysicalQuantity GetSingleChannelPhysicalQuantity(Guid seriesId)
        {
            // Selector handed to the generic lookup, which returns null for unknown series ids.
            Func<ISeriesDimensionFloat, PhysicalQuantity> action = d =>
            {
                return d.PhysicalQuantity;
            };

            return GetSingleChannelSeriesDimensionProperty(seriesId, action);
        }

        private Unit GetSingleChannelUnit(Guid seriesId)
        {
            Func<ISeriesDimensionFloat, Unit> action = d =>
            {
                return d.Unit;
            };

            return GetSingleChannelSeriesDimensionProperty(seriesId, action);
        }

        private RectifierFamily GetSingleChannelRectifierFamily(Guid seriesId)
        {
            Func<ISeriesDimensionFloat, RectifierFamily> action = d =>
            {
                // Null when the dimension has no rectifier.
                return d.Rectifier == null ? null : d.Rectifier.Family;
            };

            return GetSingleChannelSeriesDimensionProperty(seriesId, action);
        }

        /// <summary>
        /// Finds the single-channel correlation series with the id and applies the selector to its
        /// X dimension for an X channel series or its Y dimension for a Y channel series; any other
        /// case yields null. SingleOrDefault throws on duplicate ids, and the cast throws for a
        /// non-float dimension.
        /// </summary>
        private T GetSingleChannelSeriesDimensionProperty<T>(Guid seriesId, Func<ISeriesDimensionFloat, T> action) where T : class
        {
            var series = (_correlationPlot.PlotViewModel.PlotModel.Series)
                .OfType<SingleChannelCorrelationSeries>()
                .SingleOrDefault(s => s.Id == seriesId);

            if(series == null)
            {
                return null;
            }

            if(series is XChannelCorrelationSeries)
            {
                return action((ISeriesDimensionFloat)series[SeriesDimensionType.X]);
            }
            if (series is YChannelCorrelationSeries)
            {
                return action((ISeriesDimensionFloat)series[SeriesDimensionType.Y]);
            }

            return null;
        }

        private IEnumerable<RectifierFamily> GetSingleChannelAvailableRectifierFamilies(IEnumerable<Guid> seriesIds)
        {
            // Collects dimensions as the generic lookup does, but unknown ids and non-float
            // dimensions are skipped, so RectifierHelper sees only the usable set.
            var dimensions = new List<ISeriesDimensionFloat>();
            foreach (var seriesId in seriesIds)
            {
                var series = (_correlationPlot.PlotViewModel.PlotModel.Series)
                    .OfType<SingleChannelCorrelationSeries>()
                    .SingleOrDefault(s => s.Id == seriesId);
                ISeriesDimensionFloat dimension = null;
                if (series != null)
                {
                    if (series is XChannelCorrelationSeries)
                    {
                        dimension = series[SeriesDimensionType.X] as ISeriesDimensionFloat;
                    }
                    else if (series is YChannelCorrelationSeries)
                    {
                        dimension = series[SeriesDimensionType.Y] as ISeriesDimensionFloat;
                    }

                    if (dimension != null)
                    {
                        dimensions.Add(dimension);
                    }
                }
            }

            return RectifierHelper.GetAvailableRectifierFamilies(dimensions);
        }

        /// <summary>
        /// Rearranges dialog items when the X series moves from old to new; the model itself is not
        /// changed here.
        /// </summary>
        private void SwitchXSeries(ISeriesDataIdentifier oldXSeriesDataIdentifier, ISeriesDataIdentifier newXSeriesDataIdentifier)
        {
            // These are deferred queries over the model series, which this method never alters, so
            // re-evaluating them in the loops yields the same ids.
            var oldXSeriesList = _correlationPlot.PlotViewModel.PlotModel.Series.Where(s => s.DataIdentifier.ContainsExactlySameData(oldXSeriesDataIdentifier, false));
            var newXSeriesList = _correlationPlot.PlotViewModel.PlotModel.Series.Where(s => s.DataIdentifier.ContainsExactlySameData(newXSeriesDataIdentifier, false));

            // Dual-channel series holding both old and new data; their ids end up on both the new
            // X item and the new Y item.
            var xySeriesList = Plot.PlotViewModel.PlotModel.Series
                .OfType<DualChannelCorrelationSeries>()
                .Where(s => s.DataIdentifier.ContainsData(oldXSeriesDataIdentifier, false) && s.DataIdentifier.ContainsData(newXSeriesDataIdentifier, false));

            // Single throws unless the X tab has exactly one pane.
            var xAxisPaneController = (CorrelationXAxisPaneController)_xAxisTab.AxisPanes.Single().Controller;

            var oldXAxisPropertiesItem = xAxisPaneController.AxisPropertiesItems
                .Cast<ValueAxisPropertiesItem>()
                .SingleOrDefault();

            var yAxisPropertiesItems = _yAxisTab.AxisPanes
                .Select(p => p.Controller)
                .SelectMany(c => c.AxisPropertiesItems)
                .Cast<ValueAxisPropertiesItem>()
                .ToList();

            var trendXAxisPropertiesItem = _trendXAxisTab?.AxisPanes
                .Select(p => p.Controller)
                .SelectMany(c => c.AxisPropertiesItems)
                .SingleOrDefault();

            // Nothing is rearranged unless the X pane holds an item and a trend tab with a single
            // item exists.
            if (oldXAxisPropertiesItem == null || trendXAxisPropertiesItem == null)
            {
                return;
            }

            // Y items holding both a new-X series and a dual series; the query is deferred, so
            // First below still sees the unmodified list.
            var affectedyAxisPropertiesItems = yAxisPropertiesItems.Where(i => i.SeriesIds.Intersect(newXSeriesList.Select(s => s.Id)).Any() && i.SeriesIds.Intersect(xySeriesList.Select(s => s.Id)).Any());
            if (!affectedyAxisPropertiesItems.Any())
            {
                return;
            }

            // The clone keeps the Y item's axis settings for the future X item; its ids are
            // cleared and refilled.
            var axisPropertiesItem = (ValueAxisPropertiesItem)(affectedyAxisPropertiesItems.First().Clone());
            axisPropertiesItem.SeriesIds.Clear();

            var movedSeriesIds = new List<Guid>();
            // ToArray snapshots the query, because the loop removes ids and items, which would
            // change the query results and modify the list being enumerated.
            foreach (var yAxisPropertiesItem in affectedyAxisPropertiesItems.ToArray())
            {
                foreach (var seriesId in yAxisPropertiesItem.SeriesIds.Where(id =>
                {
                    return newXSeriesList.Select(s => s.Id).Contains(id) || xySeriesList.Select(s => s.Id).Contains(id);
                }).ToArray())
                {
                    yAxisPropertiesItem.SeriesIds.Remove(seriesId);
                    movedSeriesIds.Add(seriesId);
                }
                // Y items left without series are dropped so no empty pane is rebuilt.
                if (!yAxisPropertiesItem.SeriesIds.Any())
                {
                    yAxisPropertiesItems.Remove(yAxisPropertiesItem);
                }
            }

            axisPropertiesItem.SeriesIds.AddRange(movedSeriesIds);

            // The old X item's axis settings carry over to the new Y item.
            var newYAxisPropertiesItem = (ValueAxisPropertiesItem)(oldXAxisPropertiesItem.Clone());

            // The old X item keeps only ids belonging to neither the old X series nor a dual
            // series; those remaining ids are appended to the new X item after the swap.
            oldXAxisPropertiesItem.SeriesIds.RemoveAll(id => oldXSeriesList.Select(s => s.Id).Contains(id));
            oldXAxisPropertiesItem.SeriesIds.RemoveAll(id => xySeriesList.Select(s => s.Id).Contains(id));

            newYAxisPropertiesItem.SeriesIds.Clear();
            // Example: old X is A, new X is B, dual is AB, one Y item {B, AB}, X item {A, AB}. B
            // and AB move to the new X item and the emptied Y item is dropped; the X item is
            // emptied; the new Y item gets {A, AB}; the X pane ends with {B, AB} and the Y list
            // with {A, AB}.
            newYAxisPropertiesItem.SeriesIds.AddRange(oldXSeriesList.Select(s => s.Id));
            newYAxisPropertiesItem.SeriesIds.AddRange(xySeriesList.Select(s => s.Id));

            InvertAxisPropertiesItem(axisPropertiesItem, newYAxisPropertiesItem);

            axisPropertiesItem.SeriesIds.AddRange(oldXAxisPropertiesItem.SeriesIds);

            xAxisPaneController.RemoveAxisPropertiesItem(oldXAxisPropertiesItem);
            xAxisPaneController.AddAxisPropertiesItem(axisPropertiesItem);

            // Match under the current Y axis mode decides whether the new Y item merges its ids
            // into an existing item or becomes its own pane.
            var existingYAxisPropertiesItem = yAxisPropertiesItems.FirstOrDefault(i => i.Match(newYAxisPropertiesItem, SelectedYAxisMode));
            if (existingYAxisPropertiesItem == null)
            {
                yAxisPropertiesItems.Add(newYAxisPropertiesItem);
            }
            else
            {
                existingYAxisPropertiesItem.SeriesIds.AddRange(newYAxisPropertiesItem.SeriesIds);
            }

            if (SelectedYAxisMode == YAxisMode.Single)
            {
                // Single requires exactly one Y item at this point.
                HandleSingleModeXSeriesSwitch(yAxisPropertiesItems.Single(), axisPropertiesItem);
            }

            RebuildYAxesPanes(yAxisPropertiesItems);

            UpdateAxisPanesGui();
        }

        /// <summary>
        /// Re-derives physical quantity, unit and rectifier settings of both items from the series
        /// they now hold.
        /// </summary>
        private void HandleSingleModeXSeriesSwitch(ValueAxisPropertiesItem newYAxisPropertiesItem, ValueAxisPropertiesItem newXAxisPropertiesItem)
        {
            var yPhysicalQuantities = newYAxisPropertiesItem.SeriesIds.Select(GetSingleChannelPhysicalQuantity).Where(p => p != null).Distinct();
            // Several distinct quantities clear quantity and unit; exactly one sets quantity, the
            // first unit, the available families and the first non-null family; none leaves the
            // item unchanged.
            if (yPhysicalQuantities.Count() > 1)
            {
                newYAxisPropertiesItem.PhysicalQuantity = null;
                newYAxisPropertiesItem.Unit = null;
                newYAxisPropertiesItem.ValueMode = ValueMode.EngineeringUnits;
            }
            else if (yPhysicalQuantities.Count() == 1)
            {
                newYAxisPropertiesItem.PhysicalQuantity = yPhysicalQuantities.Single();
                newYAxisPropertiesItem.Unit = newYAxisPropertiesItem.SeriesIds.Select(GetSingleChannelUnit).Where(u => u != null).Distinct().First();
                newYAxisPropertiesItem.AvailableRectifierFamilies = GetSingleChannelAvailableRectifierFamilies(newYAxisPropertiesItem.SeriesIds);
                newYAxisPropertiesItem.RectifierFamily = newYAxisPropertiesItem.SeriesIds.Select(GetSingleChannelRectifierFamily).FirstOrDefault(f => f != null);
                newYAxisPropertiesItem.ValueMode = ValueMode.EngineeringUnits;
            }

            // The X item is filled only when it has no quantity yet, and the Single calls throw
            // unless its series agree on exactly one non-null quantity and one unit.
            if (newXAxisPropertiesItem.PhysicalQuantity == null)
            {
                newXAxisPropertiesItem.PhysicalQuantity = newXAxisPropertiesItem.SeriesIds.Select(GetSingleChannelPhysicalQuantity).Where(q => q != null).Distinct().Single();
                newXAxisPropertiesItem.AvailableRectifierFamilies = GetSingleChannelAvailableRectifierFamilies(newXAxisPropertiesItem.SeriesIds);
                newXAxisPropertiesItem.Unit = newXAxisPropertiesItem.SeriesIds.Select(GetSingleChannelUnit).Where(u => u != null).Distinct().Single();
                // The first non-null rectifier family is used.
                newXAxisPropertiesItem.RectifierFamily = newXAxisPropertiesItem.SeriesIds.Select(GetSingleChannelRectifierFamily).Distinct().FirstOrDefault(f => f != null);
                newXAxisPropertiesItem.ValueMode = ValueMode.EngineeringUnits;
            }
        }

        private void UpdateAxisPanesGui()
        {
            // The read lock is held while enumerating SubControllers and released in finally even
            // if an UpdateGui call throws.
            SubControllersLock.EnterReadLock();
            try
            {
                foreach (var axisPaneController in SubControllers.OfType<IAxisPaneController>())
                {
                    axisPaneController.UpdateGui();
                }
            }
            finally
            {
                SubControllersLock.ExitReadLock();
            }
        }

        private void OnCorrelationXAxisPaneControllerXSeriesChanged(CorrelationXAxisPaneController controller, CorrelationXSeriesChangedEventArgs args)
        {
            var oldXSeriesDataIdentifier = args.OldXSeriesDataIdentifier;
            var newXSeriesDataIdentifier = args.NewXSeriesDataIdentifier;

            // A clone of the identifier of the first X channel series in the model.
            var availableXSeriesDataIdentifier = (Plot.PlotViewModel.PlotModel.Series)
                .OfType<XChannelCorrelationSeries>()
                .Select(s => s.DataIdentifier.Clone(false))
                .FirstOrDefault();

            // Without an X channel series in the model nothing is rearranged.
            if (availableXSeriesDataIdentifier == null)
            {
                return;
            }

            // When neither end is the model's X series, the switch runs in two steps through it,
            // so each SwitchXSeries call has that series on one side. Example: the model holds A
            // and the pane goes from B to C, giving B to A, then A to C.
            if (!oldXSeriesDataIdentifier.ContainsExactlySameData(availableXSeriesDataIdentifier, false) &&
                !newXSeriesDataIdentifier.ContainsExactlySameData(availableXSeriesDataIdentifier, false))
            {
                // first switch between available xSeries
                SwitchXSeries(oldXSeriesDataIdentifier, availableXSeriesDataIdentifier);
                SwitchXSeries(availableXSeriesDataIdentifier, newXSeriesDataIdentifier);
            }
            else
            {
                SwitchXSeries(oldXSeriesDataIdentifier, newXSeriesDataIdentifier);
            }
        }

        #endregion
    }
}

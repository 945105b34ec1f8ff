/*
 * Keeps, for each waterfall/cascade series, a separate axis-system group of one 3D main view and
 * two 2D projection views in each of the three Y-axis modes, and keeps those groups in step with
 * the plot model. Series added or removed through the base-class handlers create or drop these
 * groups in all three modes at once. Spectra events from each series add, remove or clear
 * main-view curves by spectrum index. Projection curves exist only for the current Y-axis mode,
 * and only while the data cursor is a SingleDataCursor2Indexes and projections are visible. Cursor
 * moves, mode changes and visibility changes all lead into RebuildProjections. The inherited Lock
 * guards the axis-system map, and a second lock lets removal wait for spectra handlers that are
 * already running.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class WaterfallCascadePlotSeparatedAxisSystemManager : AxisSystemManagerBase
    {
        private readonly WaterfallCascadePlotModel _plotModel;
        /// <summary>
        /// Maps Y-axis mode, then series id, to that series' axis systems. The constructor fills in
        /// all three modes, so indexing by any of these modes never misses a key.
        /// </summary>
        private readonly Dictionary<YAxisMode, Dictionary<Guid, AxisSystemInfo>> _axisSystems;
        /// <summary>
        /// Spectra and points handlers hold this lock's read side while they work. Removal takes
        /// the write side only briefly, so it waits until those handlers have left.
        /// </summary>
        private readonly ReaderWriterLockSlim _seriesSpectraEventsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Holds the state of one series in one Y-axis mode. Curves holds only the per-spectrum
        /// main-view curves, and a curve's list position equals its spectrum index, so an index
        /// from a spectra event finds its curve directly.
        /// </summary>
        private class AxisSystemInfo
        {
            public AxisSystemGroup AxisSystemGroup { get; private set; }
            public Cartesian3DAxisSystem MainAxisSystem { get; private set; }
            public Cartesian2DAxisSystem XyAxisSystem { get; private set; }
            public Cartesian2DAxisSystem YzAxisSystem { get; private set; }

            public IEnumerable<AxisSystem.AxisSystem> AllAxisSystems
            {
                // Builds a new array on each call, in the order main, X/Y, Y/Z.
                // GetAxisSystemSeries uses it to match an axis system against any of the three.
                get { return new AxisSystem.AxisSystem[] { MainAxisSystem, XyAxisSystem, YzAxisSystem }; }
            }

            public WaterfallCascadeSeries Series { get; private set; }
            public List<Curve> Curves { get; private set; }

            public AxisSystemInfo(AxisSystemGroup axisSystemGroup, Cartesian3DAxisSystem mainAxisSystem, Cartesian2DAxisSystem xyAxisSystem, Cartesian2DAxisSystem yzAxisSystem, WaterfallCascadeSeries series)
            {
                AxisSystemGroup = axisSystemGroup;
                MainAxisSystem = mainAxisSystem;
                XyAxisSystem = xyAxisSystem;
                YzAxisSystem = yzAxisSystem;
                Series = series;
                Curves = new List<Curve>();
            }
        }

        public WaterfallCascadePlotSeparatedAxisSystemManager(WaterfallCascadePlotModel plotModel)
        {
            _plotModel = plotModel ?? throw new ArgumentNullException(nameof(plotModel));
            // Each mode starts with an empty map. AddSeries and RemoveSeries always touch all
            // three, so one series has an entry in each mode or in none.
            _axisSystems = new Dictionary<YAxisMode, Dictionary<Guid, AxisSystemInfo>>
            {
                { YAxisMode.Single, new Dictionary<Guid, AxisSystemInfo>() },
                { YAxisMode.GroupedByPhysicalQuantity, new Dictionary<Guid, AxisSystemInfo>() },
                { YAxisMode.OnePerCurve, new Dictionary<Guid, AxisSystemInfo>() }
            };

            // Dispose undoes only these plot-model subscriptions.
            RegisterPlotModelEvents();
            // At construction the cursor is subscribed whatever its type. Later cursor changes
            // subscribe only a SingleDataCursor2Indexes.
            if (_plotModel.DataCursor != null)
                RegisterDataCursorEvents(_plotModel.DataCursor);
        }

        /// <summary>
        /// Gets the data series having the given axis system.
        /// </summary>
        public IDataSeries GetAxisSystemSeries(IAxisSystemElement axisSystemElement, YAxisMode yAxisMode)
        {
            using (Lock.EnterReadLockSection())
            {
                IEnumerable<KeyValuePair<Guid, AxisSystemInfo>> keyValuePairs;
                // A group is matched by reference. A single axis system matches if it is the main,
                // X/Y or Y/Z system of an entry.
                if (axisSystemElement is AxisSystemGroup axisSystemGroup)
                {
                    keyValuePairs = _axisSystems[yAxisMode].Where(p => p.Value.AxisSystemGroup == axisSystemElement);
                }
                else if (axisSystemElement is AxisSystem.AxisSystem axisSystem)
                {
                    keyValuePairs = _axisSystems[yAxisMode].Where(p => p.Value.AllAxisSystems.Contains(axisSystem));
                }
                else
                    throw new NotSupportedException();

                // Takes the series id of the first match and looks it up in the plot model's data
                // series. The result is null when nothing matched or no data series has that id,
                // and SingleOrDefault throws if two data series share the id.
                return keyValuePairs.Any() ? _plotModel.DataSeries.SingleOrDefault(s => s.Id == keyValuePairs.First().Key) : null;
            }
        }

        public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // Series of other kinds are ignored here and in HandleSeriesRemoved.
            foreach (var series in seriesList.OfType<WaterfallCascadeSeries>())
                AddSeries(series);
        }

        public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            foreach (var series in seriesList.OfType<WaterfallCascadeSeries>())
                RemoveSeries(series);
        }

        public override void HandleBeforeAllSeriesRemoved()
        {
            // Unsubscribing under the read lock stops new series events from starting.
            using (Lock.EnterReadLockSection())
                foreach (var series in _plotModel.Series.OfType<WaterfallCascadeSeries>())
                    UnregisterSeriesEvents(series);

            // Taking and releasing the write lock blocks until every handler that already holds
            // the read side has finished, so the removal in HandleAllSeriesRemoved does not run
            // while a handler is still changing curves.
            _seriesSpectraEventsLock.EnterWriteLock();
            _seriesSpectraEventsLock.ExitWriteLock();
        }

        public override void HandleAllSeriesRemoved()
        {
            RemoveAllSeries();
        }

        public override void HandleBeforeDataCursorChanged()
        {
            // Unsubscribes from the outgoing cursor before it is replaced.
            if (_plotModel.DataCursor is SingleDataCursor2Indexes)
                UnregisterDataCursorEvents(_plotModel.DataCursor);
        }

        public override void HandleDataCursorChanged()
        {
            // Projections are rebuilt against the new cursor first, and only then are its position
            // events subscribed.
            RebuildProjections(true);
            if (_plotModel.DataCursor is SingleDataCursor2Indexes)
                RegisterDataCursorEvents(_plotModel.DataCursor);
        }

        public override void Dispose()
        {
            UnregisterPlotModelEvents();
        }

        private void AddSeries(WaterfallCascadeSeries series)
        {
            // Data command processing stays paused while the groups for all three modes are built,
            // and the finally block resumes it even if a step throws.
            _plotModel.PauseDataCommandProcessing();
            try
            {
                using (Lock.EnterWriteLockSection())
                {
                    // Each series gets an entry in every mode, so switching the Y-axis mode only
                    // rebuilds projections. Events are subscribed after all three entries exist,
                    // so a spectra event always finds its entries.
                    AddSeries(series, YAxisMode.Single);
                    AddSeries(series, YAxisMode.GroupedByPhysicalQuantity);
                    AddSeries(series, YAxisMode.OnePerCurve);

                    RegisterSeriesEvents(series);
                }
            }
            finally
            {
                _plotModel.ResumeDataCommandProcessing();
            }
        }

        private void AddSeries(WaterfallCascadeSeries series, YAxisMode yAxisMode)
        {
            // A series may appear only once per mode.
            if (_axisSystems[yAxisMode].ContainsKey(series.Id))
                throw new InvalidOperationException(Properties.Resources.PMSA_SeriesId_ExistsInAxisSystemMap);

            // Reuses a group already held by the plot model for this series in this mode.
            // Otherwise a new group with three empty axis systems is built.
            var axisSystemGroup = GetAxisSystemGroup(series.Id, yAxisMode);
            Cartesian3DAxisSystem mainAxisSystem;
            Cartesian2DAxisSystem xyAxisSystem, yzAxisSystem;
            AxisSystemInfo axisSystemInfo;
            if (axisSystemGroup == null)
            {
                AxisType zAxisType = _plotModel.ZDimensionType.Equals(SeriesDimensionType.Time) ? AxisType.ValueAxis : AxisType.ValueAxis;
                axisSystemGroup = new AxisSystemGroup(_plotModel);

                // The main system gets its X and Z axes from the plot model for this mode. Its Y
                // axis is added later, through the first curve's value axis.
                mainAxisSystem = new Cartesian3DAxisSystem(_plotModel, SeriesDimensionType.Amplitude, SubAreaComponentType.WaterfallCascadeMain);
                var xAxis = _plotModel.GetAxis(yAxisMode, AxisId.CartesianX, SubAreaComponentType.WaterfallCascadeMain, AxisType.ValueAxis);
                var zAxis = _plotModel.GetAxis(yAxisMode, AxisId.CartesianZ, SubAreaComponentType.WaterfallCascadeMain, zAxisType);
                mainAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);
                mainAxisSystem.AddAxisIfNotExist(AxisId.CartesianZ, zAxis);
                axisSystemGroup.AddAxisSystemIfNotExist(mainAxisSystem);

                xyAxisSystem = new Cartesian2DAxisSystem(_plotModel, SeriesDimensionType.Amplitude, SubAreaComponentType.WaterfallCascadeXy);
                xAxis = _plotModel.GetAxis(yAxisMode, AxisId.CartesianX, SubAreaComponentType.WaterfallCascadeXy, AxisType.ValueAxis);
                xyAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);
                axisSystemGroup.AddAxisSystemIfNotExist(xyAxisSystem);

                yzAxisSystem = new Cartesian2DAxisSystem(_plotModel, SeriesDimensionType.Amplitude, SubAreaComponentType.WaterfallCascadeYz);
                // The Y/Z view draws the series' Z dimension horizontally, so its CartesianX axis
                // is requested with the Z axis type.
                xAxis = _plotModel.GetAxis(yAxisMode, AxisId.CartesianX, SubAreaComponentType.WaterfallCascadeYz, zAxisType);
                yzAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);
                axisSystemGroup.AddAxisSystemIfNotExist(yzAxisSystem);

                // Curves and the map entry are created before the group is handed to the plot
                // model.
                axisSystemInfo = AddCurveToMainAxisSystemAndInitializeCurves(series, mainAxisSystem, xyAxisSystem, yzAxisSystem, axisSystemGroup, yAxisMode);
                
                // Und die Achsengruppe als letztes zum Plot-Modell hinzufügen
                _plotModel.AddSeparatedAxisSystemElements(new[] { axisSystemGroup }, yAxisMode);
            }
            else
            {
                // An existing group must hold exactly one 3D system and exactly one 2D system of
                // each projection kind, otherwise Single throws.
                mainAxisSystem = axisSystemGroup.AxisSystems.OfType<Cartesian3DAxisSystem>().Single();
                xyAxisSystem = axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>().Single(a => a.SubAreaComponentType.Equals(SubAreaComponentType.WaterfallCascadeXy));
                yzAxisSystem = axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>().Single(a => a.SubAreaComponentType.Equals(SubAreaComponentType.WaterfallCascadeYz));
                axisSystemInfo = AddCurveToMainAxisSystemAndInitializeCurves(series, mainAxisSystem, xyAxisSystem, yzAxisSystem, axisSystemGroup, yAxisMode);
            }

            // Projections are built only for the mode on display, with a single data cursor and
            // projections visible. Other modes get theirs when RebuildProjections runs after a
            // mode change.
            if (_plotModel.DataCursorType.Equals(DataCursorType.SingleDataCursor) && _plotModel.ProjectionsVisible && yAxisMode == _plotModel.YAxisMode)
                RebuildProjections(axisSystemInfo, true);
        }

        /// <summary>
        /// The curve created with index -1 is added to the main system but not kept in Curves, so
        /// Curves ends up holding only spectra 0 to SpectraCount-1, and RemoveAllSpectra leaves
        /// that first curve in place.
        /// </summary>
        private AxisSystemInfo AddCurveToMainAxisSystemAndInitializeCurves(WaterfallCascadeSeries series, Cartesian3DAxisSystem mainAxisSystem, Cartesian2DAxisSystem xyAxisSystem, Cartesian2DAxisSystem yzAxisSystem, AxisSystemGroup axisSystemGroup, YAxisMode yAxisMode)
        {
            // Die vom Menü zugewiesenene Achsen werden nun hinzugefügt
            AddCurveToMainAxisSystem(series, mainAxisSystem, -1, yAxisMode);

            // Die Axis System Information erstellen und zur Liste der vorhandenen AxisSystem hinzufügen
            AxisSystemInfo axisSystemInfo = new AxisSystemInfo(axisSystemGroup, mainAxisSystem, xyAxisSystem, yzAxisSystem, series);

            // With SpectraCount 3, Curves becomes [c0, c1, c2], matching spectrum indexes 0, 1 and
            // 2.
            for (int i = 0; i < series.SpectraCount; i++)
            {
                Curve curve = AddCurveToMainAxisSystem(series, mainAxisSystem, i, yAxisMode);
                axisSystemInfo.Curves.Insert(i, curve);
            }

            _axisSystems[yAxisMode].Add(series.Id, axisSystemInfo);
            return axisSystemInfo;
        }

        private void RemoveSeries(WaterfallCascadeSeries series)
        {
            // Events are unsubscribed under an upgradeable read lock, which is then upgraded to a
            // write lock for the removal in all three modes.
            using (Lock.EnterUpgradeableReadLockSection())
            {
                UnregisterSeriesEvents(series);

                using (Lock.EnterWriteLockSection())
                {
                    RemoveSeries(series, YAxisMode.Single);
                    RemoveSeries(series, YAxisMode.GroupedByPhysicalQuantity);
                    RemoveSeries(series, YAxisMode.OnePerCurve);
                }
            }

            // Waits, as in HandleBeforeAllSeriesRemoved, for spectra handlers that had already
            // started before the unsubscription.
            _seriesSpectraEventsLock.EnterWriteLock();
            _seriesSpectraEventsLock.ExitWriteLock();
        }

        private void RemoveSeries(WaterfallCascadeSeries series, YAxisMode yAxisMode)
        {
            // Removing a series that has no entry in this mode does nothing.
            if (!_axisSystems[yAxisMode].TryGetValue(series.Id, out var axisSystemInfo))
                return;

            var axisSystemGroup = axisSystemInfo.AxisSystemGroup;

            // The group is detached from the plot model and from the map before it is disposed.
            _plotModel.RemoveSeparatedAxisSystemElements(new[] { axisSystemGroup }, yAxisMode);
            _axisSystems[yAxisMode].Remove(series.Id);

            axisSystemGroup.Dispose();
        }

        private void RemoveAllSeries()
        {
            using (Lock.EnterWriteLockSection())
            {
                RemoveAllSeries(YAxisMode.Single);
                RemoveAllSeries(YAxisMode.GroupedByPhysicalQuantity);
                RemoveAllSeries(YAxisMode.OnePerCurve);
            }
        }

        private void RemoveAllSeries(YAxisMode yAxisMode)
        {
            // Clears both the plot model's separated elements and the map for the mode.
            _plotModel.RemoveAllSeparatedAxisSystemElements(yAxisMode);
            _axisSystems[yAxisMode].Clear();
        }

        private AxisSystemGroup GetAxisSystemGroup(Guid seriesId, YAxisMode yAxisMode)
        {
            // Returns the first group for the mode whose 3D system already has an amplitude data
            // descriptor for this series, or null if there is none.
            return _plotModel.SeparatedAxisSystemElements[yAxisMode].OfType<AxisSystemGroup>().FirstOrDefault(g => g.AxisSystems.OfType<Cartesian3DAxisSystem>().Any(a => a.HasAxisSystemDataDescriptor(seriesId, new[] { SeriesDimensionType.Amplitude })));
        }

        /// <summary>
        /// Builds the X/Y projection: one curve of the X dimension against amplitude, with the
        /// second index held at the cursor's yIndex3D, which is a slice at one spectrum. Nothing is
        /// added without a two-index cursor or while that index is out of range.
        /// </summary>
        private void AddXyProjection(WaterfallCascadeSeries series, Cartesian2DAxisSystem axisSystem, YAxisMode yAxisMode)
        {
            if (!(_plotModel.DataCursor is SingleDataCursor2Indexes))
                return;

            var dataCursor = (SingleDataCursor2Indexes)_plotModel.DataCursor;
            dataCursor.GetIndexesForSeries(series, out var xIndex3D, out var zIndexMode3D, out var yIndex3D, out var yIndexMode3D);
            if (yIndexMode3D == IndexMode.OutOfRange) return;

            var curve = axisSystem.CreateCurve(series, _plotModel.XDimensionType, SeriesDimensionType.Amplitude, yIndex3D, IndexNumberForSeries2Indexes.Index2);
            curve.CanShowPoint = false;

            var valueDimension = (CurveValueDimension)curve[SeriesDimensionType.Amplitude];
            valueDimension.ValueAxis = GetValueAxis(axisSystem, yAxisMode, valueDimension, SubAreaComponentType.WaterfallCascadeXy, AxisId.CartesianY, AxisType.DecibelValueAxis);
            axisSystem.AddAxisIfNotExist(AxisId.CartesianY, valueDimension.ValueAxis);
            // The X/Y system holds at most one curve. RebuildProjections relies on this when it
            // reads it with SingleOrDefault.
            if (axisSystem.Curves.Count() != 0)
                throw new InvalidOperationException(Properties.Resources.WCPSASM_XYProjection_MoreThanOneCurve);

            axisSystem.AddCurve(curve);
        }

        /// <summary>
        /// Builds the Y/Z projection: the Z dimension against amplitude, with the first index held
        /// at xIndex3D. Nothing is added while zIndexMode3D is out of range.
        /// </summary>
        private void AddYzProjection(WaterfallCascadeSeries series, Cartesian2DAxisSystem axisSystem, YAxisMode yAxisMode)
        {
            if (!(_plotModel.DataCursor is SingleDataCursor2Indexes))
                return;

            var dataCursor = (SingleDataCursor2Indexes)_plotModel.DataCursor;
            dataCursor.GetIndexesForSeries(series, out var xIndex3D, out var zIndexMode3D, out var yIndex3D, out var yIndexMode3D);
            if (zIndexMode3D == IndexMode.OutOfRange) return;

            var curve = axisSystem.CreateCurve(series, _plotModel.ZDimensionType, SeriesDimensionType.Amplitude, xIndex3D, IndexNumberForSeries2Indexes.Index1);

            var valueDimension = (CurveValueDimension)curve[SeriesDimensionType.Amplitude];
            valueDimension.ValueAxis = GetValueAxis(axisSystem, yAxisMode, valueDimension, SubAreaComponentType.WaterfallCascadeYz, AxisId.CartesianY, AxisType.DecibelValueAxis);
            axisSystem.AddAxisIfNotExist(AxisId.CartesianY, valueDimension.ValueAxis);
            axisSystem.AddCurve(curve);
        }

        /// <summary>
        /// Baut die Projektionen neu auf. Da das Hinzufügen der Projektionen relativ Zeitaufwendig ist, gibt es einen 
        /// flag, ob auch die Y/Z-Darstellung neu aufgebaut werden soll. Es ist zum Beispiel dann nicht nötig, wenn nur 
        /// der Datencursor verschoben wird, da dann die Y/Z-Darstellung gleich bleibt. Die X/Y-Darstellung muss aufgrund neuer Y-Achsen-Einheit oder Limitierung
        /// jeweils aktualisiert werden.
        /// </summary>
        private void RebuildProjections(bool rebuildYzCurve)
        {
            // The entries for the current mode are copied under the read lock. The rebuild itself
            // runs outside that lock, because each per-entry rebuild takes its own read,
            // upgradeable or write sections.
            IEnumerable<AxisSystemInfo> axisSystemInfos;
            using (Lock.EnterReadLockSection())
            {
                // Without a two-index cursor this returns early and leaves existing projection
                // curves as they are.
                if (!(_plotModel.DataCursor is SingleDataCursor2Indexes))
                    return;

                YAxisMode yAxisMode = _plotModel.YAxisMode;
                axisSystemInfos = _axisSystems[yAxisMode].Values.ToArray();
            }

            _plotModel.PauseDataCommandProcessing();
            try
            {
                // Data command processing stays paused for the whole loop and is resumed in
                // finally.
                foreach (var axisSystemInfo in axisSystemInfos)
                    RebuildProjections(axisSystemInfo, rebuildYzCurve);
            }
            finally
            {
                _plotModel.ResumeDataCommandProcessing();
            }
        }

        /// <summary>
        /// Brings one entry's projection curves in line with the cursor. Hidden projections or a
        /// missing two-index cursor clear both views. An out-of-range index clears the matching
        /// view, and both out of range clears both and stops. Existing curves are then re-pointed
        /// and rebuilt, and missing ones are created.
        /// </summary>
        private void RebuildProjections(AxisSystemInfo axisSystemInfo, bool rebuildYzCurve)
        {
            if (!(_plotModel.DataCursor is SingleDataCursor2Indexes dataCursor) || !_plotModel.ProjectionsVisible)
            {
                using (Lock.EnterWriteLockSection())
                    RemoveProjections(axisSystemInfo);

                return;
            }

            YAxisMode yAxisMode = _plotModel.YAxisMode;
            dataCursor.GetIndexesForSeries(axisSystemInfo.Series, out var xIndex3D, out var zIndexMode3D, out var yIndex3D, out var yIndexMode3D);
            // For example, if zIndexMode3D is out of range while the other index is in range, the
            // Y/Z curve is cleared here. AddYzProjection then returns without adding one, and the
            // X/Y curve is still updated.
            if (zIndexMode3D == IndexMode.OutOfRange)
            {
                // Die X/Z-Ebene ist nicht sichtbar
                if (yIndexMode3D == IndexMode.OutOfRange)
                {
                    // Die Y/Z-Ebene ist nicht sichtbar
                    using (Lock.EnterWriteLockSection())
                        RemoveProjections(axisSystemInfo);

                    return;
                }

                using (Lock.EnterWriteLockSection())
                    axisSystemInfo.YzAxisSystem.RemoveAllCurves();
            }
            else if (yIndexMode3D == IndexMode.OutOfRange)
            {
                using (Lock.EnterWriteLockSection())
                    axisSystemInfo.XyAxisSystem.RemoveAllCurves();
            }

            using (Lock.EnterUpgradeableReadLockSection())
            {
                // A missing X/Y curve is created new. An existing one keeps its curve object and
                // only gets a new constant index before Rebuild.
                var xyCurve = axisSystemInfo.XyAxisSystem.Curves.SingleOrDefault();
                if (xyCurve == null)
                {
                    using (Lock.EnterWriteLockSection())
                        AddXyProjection(axisSystemInfo.Series, axisSystemInfo.XyAxisSystem, yAxisMode);
                }
                else
                {
                    if (yIndexMode3D == IndexMode.OutOfRange)
                        return;

                    ((CurveSeries2IndexesAdapter)xyCurve.SeriesAdapter).ConstantIndex = yIndex3D;
                    xyCurve.Rebuild();
                }

                var yzCurve = axisSystemInfo.YzAxisSystem.Curves.SingleOrDefault();
                // With rebuildYzCurve false, an existing Y/Z curve is left untouched, because its
                // data does not depend on the cursor's spectrum index. A missing one is still
                // created.
                if (yzCurve == null)
                {
                    using (Lock.EnterWriteLockSection())
                        AddYzProjection(axisSystemInfo.Series, axisSystemInfo.YzAxisSystem, yAxisMode);
                }
                else if (rebuildYzCurve)
                {
                    if (zIndexMode3D == IndexMode.OutOfRange)
                        return;

                    ((CurveSeries2IndexesAdapter)yzCurve.SeriesAdapter).ConstantIndex = xIndex3D;
                    yzCurve.Rebuild();
                }
            }
        }

        /// <summary>
        /// Callers hold the write lock around this.
        /// </summary>
        private static void RemoveProjections(AxisSystemInfo axisSystemInfo)
        {
            axisSystemInfo.XyAxisSystem.RemoveAllCurves();
            axisSystemInfo.YzAxisSystem.RemoveAllCurves();
        }

        #region Event registering / unregistering methods

        /// <summary>
        /// Subscribed once per series in AddSeries. UnregisterSeriesEvents removes the same three
        /// handlers.
        /// </summary>
        private void RegisterSeriesEvents(WaterfallCascadeSeries series)
        {
            series.PointsChanged += OnSeriesPointsChanged;
            series.SpectraChanged += OnSeriesSpectraChanged;
            series.AllSpectraRemoved += OnSeriesAllSpectraRemoved;
        }

        private void UnregisterSeriesEvents(WaterfallCascadeSeries series)
        {
            series.PointsChanged -= OnSeriesPointsChanged;
            series.SpectraChanged -= OnSeriesSpectraChanged;
            series.AllSpectraRemoved -= OnSeriesAllSpectraRemoved;
        }

        private void RegisterPlotModelEvents()
        {
            if (_plotModel == null)
                return;

            _plotModel.YAxisModeChanged += OnPlotModelYAxisModeChanged;
            _plotModel.ProjectionsVisibleChanged += OnPlotModelProjectionsVisibleChanged;
        }

        private void UnregisterPlotModelEvents()
        {
            if (_plotModel == null)
                return;

            _plotModel.YAxisModeChanged -= OnPlotModelYAxisModeChanged;
            _plotModel.ProjectionsVisibleChanged -= OnPlotModelProjectionsVisibleChanged;
        }

        private void RegisterDataCursorEvents(DataCursor.DataCursor dataCursor)
        {
            // A null cursor is ignored here and when unsubscribing.
            if (dataCursor == null)
                return;

            dataCursor.PositionChanged += OnDataCursorPositionChanged;
        }

        private void UnregisterDataCursorEvents(DataCursor.DataCursor dataCursor)
        {
            if (dataCursor == null)
                return;

            dataCursor.PositionChanged -= OnDataCursorPositionChanged;
        }

        /// <summary>
        /// Applies the changes in order, and each one to all three modes, so the Curves lists of
        /// every mode stay aligned. Each index therefore refers to the list as the previous change
        /// left it. For example, Add 1 on [c0, c1] gives [c0, new, c1], and a following Remove 0
        /// then drops c0. Projections are rebuilt afterwards for the current mode only.
        /// </summary>
        private void HandleSeriesSpectraChanged(WaterfallCascadeSeries series, IEnumerable<KeyValuePair<OperationType, int>> itemsChanges)
        {
            // The spectra lock's read side lets series removal wait for this handler, and the
            // upgradeable section allows the nested write sections below.
            using (_seriesSpectraEventsLock.EnterReadLockSection())
            using (Lock.EnterUpgradeableReadLockSection())
            {
                foreach (var itemChange in itemsChanges)
                {
                    switch (itemChange.Key)
                    {
                        case OperationType.Add:
                            AddSpectrum(series, itemChange.Value, YAxisMode.Single);
                            AddSpectrum(series, itemChange.Value, YAxisMode.GroupedByPhysicalQuantity);
                            AddSpectrum(series, itemChange.Value, YAxisMode.OnePerCurve);
                            break;
                        case OperationType.Remove:
                            RemoveSpectrum(series, itemChange.Value, YAxisMode.Single);
                            RemoveSpectrum(series, itemChange.Value, YAxisMode.GroupedByPhysicalQuantity);
                            RemoveSpectrum(series, itemChange.Value, YAxisMode.OnePerCurve);
                            break;
                    }
                }

                if (_axisSystems[_plotModel.YAxisMode].TryGetValue(series.Id, out var axisSystemInfo))
                    RebuildProjections(axisSystemInfo, true);
            }
        }

        private void AddSpectrum(WaterfallCascadeSeries series, int index, YAxisMode yAxisMode)
        {
            if (!_axisSystems[yAxisMode].TryGetValue(series.Id, out var axisSystemInfo))
                return;

            // The curve is created and added to the main system before only the list insertion is
            // done under the write lock.
            var newCurve = AddCurveToMainAxisSystem(series, axisSystemInfo.MainAxisSystem, index, yAxisMode);

            using (Lock.EnterWriteLockSection())
                axisSystemInfo.Curves.Insert(index, newCurve);
        }

        private void RemoveSpectrum(WaterfallCascadeSeries series, int index, YAxisMode yAxisMode)
        {
            if (!_axisSystems[yAxisMode].TryGetValue(series.Id, out var axisSystemInfo))
                return;

            // Curves[index] throws if the index is beyond the list. The curve is taken off the
            // main system before its list slot is removed.
            axisSystemInfo.MainAxisSystem.RemoveCurve(axisSystemInfo.Curves[index]);
            using (Lock.EnterWriteLockSection())
                axisSystemInfo.Curves.RemoveAt(index);
        }
        #endregion

        private void RemoveAllSpectra(WaterfallCascadeSeries series, YAxisMode yAxisMode)
        {
            if (!_axisSystems[yAxisMode].TryGetValue(series.Id, out var axisSystemInfo))
                return;

            // Works on a copy of the list. Each per-spectrum curve leaves the main system, and the
            // list is then cleared under the write lock.
            axisSystemInfo.Curves.ToArray().ForEach(c => axisSystemInfo.MainAxisSystem.RemoveCurve(c));

            using (Lock.EnterWriteLockSection())
                axisSystemInfo.Curves.Clear();
        }

        /// <summary>
        /// Creates one 3D main-view curve for the spectrum at the given second index, with points
        /// hidden. The curve gets a decibel Y value axis from GetValueAxis, and that axis is added
        /// to the system only if no Y axis is there yet. The curve is returned so that callers can
        /// record it at its index.
        /// </summary>
        private Curve AddCurveToMainAxisSystem(WaterfallCascadeSeries series, Cartesian3DAxisSystem mainAxisSystem, int index, YAxisMode yAxisMode)
        {
            var curve = mainAxisSystem.CreateCurve(series, _plotModel.XDimensionType, SeriesDimensionType.Amplitude, _plotModel.ZDimensionType, index, IndexNumberForSeries2Indexes.Index2);
            curve.CanShowPoint = false;
            var valueDimension = (CurveValueDimension)curve[SeriesDimensionType.Amplitude];
            valueDimension.ValueAxis = GetValueAxis(mainAxisSystem, yAxisMode, valueDimension, SubAreaComponentType.WaterfallCascadeMain, AxisId.CartesianY, AxisType.DecibelValueAxis);
            mainAxisSystem.AddAxisIfNotExist(AxisId.CartesianY, valueDimension.ValueAxis);
            mainAxisSystem.AddCurve(curve);
            return curve;
        }

        #region Event handling methods

        /// <summary>
        /// Changed points update only the X/Y projection for the current mode. The Y/Z curve is not
        /// rebuilt because false is passed.
        /// </summary>
        private void OnSeriesPointsChanged(ISurfaceSeries series, EventArgs args)
        {
            using (_seriesSpectraEventsLock.EnterReadLockSection())
            using (Lock.EnterUpgradeableReadLockSection())
            {
                if (!_axisSystems[_plotModel.YAxisMode].TryGetValue(series.Id, out var axisSystemInfo))
                    return;

                RebuildProjections(axisSystemInfo, false);
            }
        }

        private void OnSeriesSpectraChanged(WaterfallCascadeSeries series, MultipleOrderedItemsEventsArgs<int> args)
        {
            HandleSeriesSpectraChanged(series, args.ItemsChanges);
        }

        private void OnSeriesAllSpectraRemoved(WaterfallCascadeSeries series, EventArgs args)
        {
            // Every mode is cleared, but only the current mode's projections are rebuilt, without
            // rebuilding the Y/Z curve.
            using (_seriesSpectraEventsLock.EnterReadLockSection())
            using (Lock.EnterUpgradeableReadLockSection())
            {
                RemoveAllSpectra(series, YAxisMode.Single);
                RemoveAllSpectra(series, YAxisMode.GroupedByPhysicalQuantity);
                RemoveAllSpectra(series, YAxisMode.OnePerCurve);

                _axisSystems[_plotModel.YAxisMode].TryGetValue(series.Id, out var axisSystemInfo);
                RebuildProjections(axisSystemInfo, false);
            }
        }

        /// <summary>
        /// A cursor move, a visibility change or a Y-axis mode change rebuilds both projections for
        /// every entry of the current mode.
        /// </summary>
        private void OnDataCursorPositionChanged(object sender, EventArgs eventArgs)
        {
            RebuildProjections(true);
        }

        private void OnPlotModelProjectionsVisibleChanged(WaterfallCascadePlotModel sender, EventArgs args)
        {
            RebuildProjections(true);
        }

        private void OnPlotModelYAxisModeChanged(object sender, EventArgs eventArgs)
        {
            RebuildProjections(true);
        }
        #endregion
    }
}

namespace ch.AlraBex.Lantaria.Client.Plot {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;

	using ch.AlraBex.Lantaria.Client.AxisSystem;
	using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
	using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
	using ch.AlraBex.Lantaria.Client.Series;

	/// <summary>
	/// The SpectrogramPlotAxisSystemManager is the class which is used to create/delete as well as update all axis element of the spectrogram.
	/// </summary>
	public class SpectrogramPlotSeparatedAxisSystemManager : AxisSystemManagerBase {
		/// <summary>
		/// The spectrogram plot model used.
		/// </summary>
		private readonly SpectrogramPlotModel _plotModel;

		/// <summary>
		/// // One IAxisSubArea per surface series
		/// // assign each surface series to an axis.
		/// </summary>
		private readonly Dictionary<YAxisMode, Dictionary<Guid, AxisSystemInfo>> _axisSystems;

		/// <summary>
		/// The lock synchronising the series event handlers with series removal.
		/// </summary>
		private readonly ReaderWriterLockSlim _seriesSpectraEventsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

		/// <summary>
		/// Constructor for SpectrogramPlotAxisSystemManager.
		/// </summary>
		/// <param name="plotModel">The spectrogram plot model.</param>
		public SpectrogramPlotSeparatedAxisSystemManager(SpectrogramPlotModel plotModel) {
			this._plotModel = plotModel ?? throw new ArgumentNullException(nameof(plotModel));

			this._axisSystems = new Dictionary<YAxisMode, Dictionary<Guid, AxisSystemInfo>> {
				{ YAxisMode.Single, new Dictionary<Guid, AxisSystemInfo>() },
				{ YAxisMode.GroupedByPhysicalQuantity, new Dictionary<Guid, AxisSystemInfo>() },
				{ YAxisMode.OnePerCurve, new Dictionary<Guid, AxisSystemInfo>() },
			};

			this.RegisterPlotModelEvents();

			// The cursor may still be missing at construction time; HandleDataCursorChanged
			// attaches one set later.
			if (this._plotModel.DataCursor != null) {
				this.RegisterDataCursorEvents(this._plotModel.DataCursor);
			}
		}

		/// <inheritdoc />
		public IDataSeries GetAxisSystemSeries(IAxisSystemElement axisSystemElement, YAxisMode yAxisMode) {
			this.Lock.EnterReadLock();

			try {
				IEnumerable<KeyValuePair<Guid, AxisSystemInfo>> keyValuePairs;
				if (axisSystemElement is AxisSystemGroup) {
					keyValuePairs = this._axisSystems[yAxisMode].Where(p => p.Value.AxisSystemGroup == axisSystemElement);
				} else if (axisSystemElement is AxisSystem) {
					keyValuePairs = this._axisSystems[yAxisMode].Where(p => p.Value.AllAxisSystems.Contains((AxisSystem)axisSystemElement));
				} else {
					// Only AxisSystemGroup and AxisSystem elements can be mapped back to a series.
					throw new NotSupportedException($"Unknown axis element type {axisSystemElement.GetType()}");
				}

				// Only the first matching entry is used. If its series id is no longer in the plot
				// model, the result is null.
				return keyValuePairs.Any() ? this._plotModel.DataSeries.SingleOrDefault(s => s.Id == keyValuePairs.First().Key) : null;
			}
			finally {
				this.Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Handle added series.
		/// </summary>
		/// <param name="seriesList">
		/// List of series being added.
		/// </param>
		public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList) {
			foreach (var series in seriesList.OfType<WaterfallCascadeSeries>()) {
				this.AddSeries(series);
			}
		}

		/// <summary>
		/// Handle removed series.
		/// </summary>
		/// <param name="seriesList">
		/// List of series being removed.
		/// </param>
		public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList) {
			foreach (var series in seriesList.OfType<WaterfallCascadeSeries>()) {
				this.RemoveSeries(series);
			}
		}

		/// <summary>
		/// Handle imminent removal of all series.
		/// </summary>
		public override void HandleBeforeAllSeriesRemoved() {
			this.Lock.EnterReadLock();
			try {
				foreach (var series in this._plotModel.Series.OfType<WaterfallCascadeSeries>()) {
					this.UnregisterSeriesEvents(series);
				}
			}
			finally {
				this.Lock.ExitReadLock();
			}

			// Grab the write lock to ensure no subsequent event handlers (which acquire the read lock) execute
			// before we've completed removing sightings.
			this._seriesSpectraEventsLock.EnterWriteLock();
			// Taking and at once releasing the write lock acts as a barrier: it returns only after
			// every handler already holding the read lock has left. Handlers detached above can no
			// longer start, so none can still be touching the axis systems when removal follows.
			this._seriesSpectraEventsLock.ExitWriteLock();
		}

		/// <summary>
		/// Handles removal of all series.
		/// </summary>
		public override void HandleAllSeriesRemoved() {
			this.RemoveAllSeries();
		}

		/// <summary>
		/// Handle when data cursor changed
		/// </summary>
		public override void HandleBeforeDataCursorChanged() {
			// Only a 2-index cursor had its events registered for projections, so only such a
			// cursor needs to be unregistered.
			if (this._plotModel.DataCursor is SingleDataCursor2Indexes) {
				this.UnregisterDataCursorEvents(this._plotModel.DataCursor);
			}
		}

		/// <summary>
		/// Handle when data cursor changed
		/// </summary>
		public override void HandleDataCursorChanged() {
			// The projections are rebuilt for the new cursor before its events are attached, so
			// the first PositionChanged finds the projections already built.
			this.RebuildProjections();
			this.RegisterDataCursorEvents(this._plotModel.DataCursor);
		}

		/// <summary>
		/// The dispose.
		/// </summary>
		public override void Dispose() {
			// Only the plot model events are detached here. Series and cursor handlers are removed
			// through the series-removal and cursor-change paths.
			this.UnregisterPlotModelEvents();
		}


		/// <summary>
		/// The RegisterPlotModelEvents.
		/// </summary>
		private void RegisterPlotModelEvents() {
			if (this._plotModel == null) {
				return;
			}

			this._plotModel.YAxisModeChanged += this.OnPlotModelYAxisModeChanged;
			this._plotModel.ProjectionsVisibleChanged += this.OnPlotModelProjectionsVisibleChanged;
		}

		/// <summary>
		/// The UnregisterPlotModelEvents.
		/// </summary>
		private void UnregisterPlotModelEvents() {
			if (this._plotModel == null) {
				return;
			}

			this._plotModel.YAxisModeChanged -= this.OnPlotModelYAxisModeChanged;
			this._plotModel.ProjectionsVisibleChanged -= this.OnPlotModelProjectionsVisibleChanged;
		}

		private void RegisterSeriesEvents(ISurfaceSeries series) {
			series.PointsChanged += this.OnSeriesPointsChanged;
			series.AllPointsRemoved += this.OnSeriesAllPointsRemoved;
		}

		private void UnregisterSeriesEvents(ISurfaceSeries series) {
			series.PointsChanged -= this.OnSeriesPointsChanged;
			series.AllPointsRemoved -= this.OnSeriesAllPointsRemoved;
		}

		private void RegisterDataCursorEvents(DataCursor.DataCursor dataCursor) {
			if (dataCursor == null) {
				return;
			}

			dataCursor.PositionChanged += this.OnDataCursorPositionChanged;
		}

		private void UnregisterDataCursorEvents(DataCursor.DataCursor dataCursor) {
			if (dataCursor == null) {
				return;
			}

			dataCursor.PositionChanged -= this.OnDataCursorPositionChanged;
		}

		/// <summary>
		/// Handles the Y-Axis mode changed event of the spectrogram plot model.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="eventArgs">The event arguments.</param>
		private void OnPlotModelYAxisModeChanged(object sender, EventArgs eventArgs) {
			this.RebuildProjections();
		}

		/// <summary>
		/// Callback for the ProjectionsVisibleChanged event of the plot model, which updates the projections on the axis systems.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The EventArgs associated with the event.</param>
		private void OnPlotModelProjectionsVisibleChanged(SpectrogramPlotModel sender, EventArgs args) {
			this.RebuildProjections();
		}

		/// <summary>
		/// Callback for the PositionChanged Event of the SingleDataCursorModel2Indexes item. This updates the top-view and left-view plots to be consistent with the new cursor position.
		/// </summary>
		/// <param name="sender">The sender of the call back.</param>
		/// <param name="eventArgs">e</param>
		private void OnDataCursorPositionChanged(object sender, EventArgs eventArgs) {
			this.RebuildProjections();
		}

		/// <summary>
		/// Callback for the PointsChanged event of the SurfaceSeries.
		/// Triggers updates of the dependent projections.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="args">The event arguments.</param>
		private void OnSeriesPointsChanged(ISurfaceSeries series, EventArgs args) {
			// The outer read lock lets series removal wait for this handler to finish; the
			// upgradeable lock inside lets RebuildProjections take the write lock when it has to
			// add or remove curves.
			this._seriesSpectraEventsLock.EnterReadLock();

			try {
				this.Lock.EnterUpgradeableReadLock();

				try {
					// Events can still arrive for a series that has just been removed from the
					// map; such events are ignored.
					if (!this._axisSystems[this._plotModel.YAxisMode].TryGetValue(series.Id, out var axisInfo)) {
						return;
					}

					this.RebuildProjections(axisInfo);
				}
				finally {
					this.Lock.ExitUpgradeableReadLock();
				}
			}
			finally {
				this._seriesSpectraEventsLock.ExitReadLock();
			}
		}

		/// <summary>
		/// Callback for the AllPointsRemoved event of the SpectrumSeries.
		/// Triggers updates of the dependent projections.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="args">The event arguments.</param>
		private void OnSeriesAllPointsRemoved(ISurfaceSeries series, EventArgs args) {
			// Same locking as OnSeriesPointsChanged, so removal can wait for this handler and
			// RebuildProjections can upgrade to the write lock.
			this._seriesSpectraEventsLock.EnterReadLock();

			try {
				this.Lock.EnterUpgradeableReadLock();

				try {
					if (!this._axisSystems[this._plotModel.YAxisMode].TryGetValue(series.Id, out var axisInfo)) {
						return;
					}

					this.RebuildProjections(axisInfo);
				}
				finally {
					this.Lock.ExitUpgradeableReadLock();
				}
			}
			finally {
				this._seriesSpectraEventsLock.ExitReadLock();
			}
		}

		/// <summary>
		/// A series gets its own axis-system entries in all three Y axis modes at once, so
		/// switching the mode never needs new axes. The write lock keeps handlers from seeing a
		/// half-built entry.
		/// </summary>
		private void AddSeries(WaterfallCascadeSeries series) {
			this._plotModel.PauseDataCommandProcessing();
			try {
				this.Lock.EnterWriteLock();

				try {
					this.AddSeries(series, YAxisMode.Single);
					this.AddSeries(series, YAxisMode.GroupedByPhysicalQuantity);
					this.AddSeries(series, YAxisMode.OnePerCurve);

					// Event handlers should be registered after all axis systems
					// and curves are created in order to avoid NullReferenceException.
					this.RegisterSeriesEvents(series);
				}
				finally {
					this.Lock.ExitWriteLock();
				}
			}
			finally {
				// Resume the DataCommand processing
				this._plotModel.ResumeDataCommandProcessing();
			}
		}

		/// <summary>
		/// Throws if this series already has an entry for the mode. An axis system group that
		/// already holds this series' amplitude descriptor is reused; otherwise a new group is made
		/// with a 3D main system and the XY and YZ 2D systems.
		/// </summary>
		private void AddSeries(WaterfallCascadeSeries series, YAxisMode yAxisMode) {
			if (this._axisSystems[yAxisMode].ContainsKey(series.Id)) {
				throw new InvalidOperationException("We are already managing the surface series being added.");
			}

			AxisSystemInfo axisSystemInfo;
			var axisSystemGroup = this.GetAxisSystemGroup(series.Id, yAxisMode);
			if (axisSystemGroup == null) {
				// The main X axis and the XY projection's X axis are time axes for time-based data
				// and frequency axes otherwise. The YZ projection's X axis is always a value axis.
				var mainAxisType = this._plotModel.XDimensionType.Equals(SeriesDimensionType.Time) ? AxisType.TimeAxis : AxisType.ValueAxis;
				axisSystemGroup = new AxisSystemGroup(this._plotModel);

				//The axis systems in the axis system group should be added also within the spectrogram plot
				var mainAxisSystem = new Cartesian3DAxisSystem(this._plotModel, SeriesDimensionType.Amplitude, SubAreaComponentType.SpectrogramMain);

				var axisX = this._plotModel.GetAxis(yAxisMode, AxisId.CartesianX, SubAreaComponentType.SpectrogramMain, mainAxisType);
				var axisZ = this._plotModel.GetAxis(yAxisMode, AxisId.CartesianZ, SubAreaComponentType.SpectrogramMain, AxisType.ValueAxis);

				mainAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, axisX);
				mainAxisSystem.AddAxisIfNotExist(AxisId.CartesianZ, axisZ);
				axisSystemGroup.AddAxisSystemIfNotExist(mainAxisSystem);

				var xyAxisSystem = new Cartesian2DAxisSystem(this._plotModel, SeriesDimensionType.Amplitude, SubAreaComponentType.SpectrogramXy);

				axisX = this._plotModel.GetAxis(yAxisMode, AxisId.CartesianX, SubAreaComponentType.SpectrogramXy, mainAxisType);
				xyAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, axisX);

				axisSystemGroup.AddAxisSystemIfNotExist(xyAxisSystem);

				var yzAxisSystem = new Cartesian2DAxisSystem(this._plotModel, SeriesDimensionType.Amplitude, SubAreaComponentType.SpectrogramYz);

				axisX = this._plotModel.GetAxis(yAxisMode, AxisId.CartesianX, SubAreaComponentType.SpectrogramYz, AxisType.ValueAxis);
				yzAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, axisX);

				axisSystemGroup.AddAxisSystemIfNotExist(yzAxisSystem);

				axisSystemInfo = this.AddCurveToMainAxisSystemAndInitializeCurves(series, mainAxisSystem, xyAxisSystem, yzAxisSystem, axisSystemGroup, yAxisMode);
				this._plotModel.AddSeparatedAxisSystemElements(new IAxisSystemElement[] { axisSystemGroup }, yAxisMode);
			}
			else {
				// A reused group is expected to hold exactly one 3D system and one 2D system of
				// each projection kind; Single throws otherwise.
				var mainAxisSystem = axisSystemGroup.AxisSystems.OfType<Cartesian3DAxisSystem>().Single();
				var xyAxisSystem = axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>().Single(a => a.SubAreaComponentType.Equals(SubAreaComponentType.SpectrogramXy));
				var yzAxisSystem = axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>().Single(a => a.SubAreaComponentType.Equals(SubAreaComponentType.SpectrogramYz));

				axisSystemInfo = this.AddCurveToMainAxisSystemAndInitializeCurves(series, mainAxisSystem, xyAxisSystem, yzAxisSystem, axisSystemGroup, yAxisMode);
			}

			// Projections are built at once only for the mode currently shown, and only with a
			// single data cursor and projections visible. The other modes stay without projections
			// until a rebuild.
			if (this._plotModel.DataCursorType.Equals(DataCursorType.SingleDataCursor) && this._plotModel.ProjectionsVisible && yAxisMode == this._plotModel.YAxisMode) {
				// When adding a spectrogram curve series the current projections have to be updated to reflect the z position of the new curve series.
				this.RebuildProjections(axisSystemInfo);
			}
		}

		private AxisSystemInfo AddCurveToMainAxisSystemAndInitializeCurves(WaterfallCascadeSeries series, Cartesian3DAxisSystem mainAxisSystem, Cartesian2DAxisSystem xyAxisSystem, Cartesian2DAxisSystem yzAxisSystem, AxisSystemGroup axisSystemGroup, YAxisMode yAxisMode) {
			var axisSystemInfo = new AxisSystemInfo(axisSystemGroup, mainAxisSystem, xyAxisSystem, yzAxisSystem, series);

			var surface = this.AddSurfaceToMainAxisSystem(series, mainAxisSystem, yAxisMode);
			axisSystemInfo.Surfaces.Insert(0, surface);

			// Dictionary.Add throws on a duplicate id. The check at the start of AddSeries makes
			// that a clearer InvalidOperationException instead.
			this._axisSystems[yAxisMode].Add(series.Id, axisSystemInfo);
			return axisSystemInfo;
		}

		private Surface AddSurfaceToMainAxisSystem(ISurfaceSeries series, Cartesian3DAxisSystem mainAxisSystem, YAxisMode yAxisMode) {
			var surface = mainAxisSystem.CreateSurface(series, this._plotModel.XDimensionType, this._plotModel.ZDimensionType);
			var yDimension = (SurfaceValueDimension)surface[mainAxisSystem.YDimensionType];
			yDimension.ValueAxis = GetValueAxis(mainAxisSystem, yAxisMode, yDimension, SubAreaComponentType.SpectrogramMain, AxisId.CartesianY, AxisType.DecibelValueAxis);

			mainAxisSystem.AddAxisIfNotExist(AxisId.CartesianY, yDimension.ValueAxis);
			mainAxisSystem.AddSurface(surface);

			return surface;
		}

		private void AddXyProjection(ISeries2Indexes series, Cartesian2DAxisSystem axisSystem, YAxisMode yAxisMode) {
			if (!(this._plotModel.DataCursor is SingleDataCursor2Indexes dataCursor)) {
				// Projections are only valid in this case
				return;
			}

			dataCursor.GetIndexesForSeries(series, out var index1, out var mode1, out _, out _);

			// With the cursor outside the series along the first index there is nothing to cut, so
			// no XY curve is created.
			if (mode1 == IndexMode.OutOfRange) {
				return;
			}

			var curve = axisSystem.CreateCurve(series, this._plotModel.XDimensionType, SeriesDimensionType.Amplitude, index1, IndexNumberForSeries2Indexes.Index1);

			var valueDimension = (CurveValueDimension)curve[SeriesDimensionType.Amplitude];
			valueDimension.ValueAxis = GetValueAxis(axisSystem, yAxisMode, valueDimension, SubAreaComponentType.SpectrogramXy, AxisId.CartesianY, AxisType.DecibelValueAxis);
			axisSystem.AddAxisIfNotExist(AxisId.CartesianY, valueDimension.ValueAxis);

			axisSystem.AddCurve(curve);
		}

		private void AddYzProjection(ISeries2Indexes series, Cartesian2DAxisSystem axisSystem, YAxisMode yAxisMode) {
			if (!(this._plotModel.DataCursor is SingleDataCursor2Indexes dataCursor)) {
				// Projections are only valid in this case
				return;
			}

			dataCursor.GetIndexesForSeries(series, out _, out _, out var index2, out var mode2);

			if (mode2 == IndexMode.OutOfRange) {
				return;
			}

			var curve = axisSystem.CreateCurve(series, this._plotModel.ZDimensionType, SeriesDimensionType.Amplitude, index2, IndexNumberForSeries2Indexes.Index2);
			// The point marker is turned off on the YZ projection curve.
			curve.CanShowPoint = false;

			var valueDimension = (CurveValueDimension)curve[SeriesDimensionType.Amplitude];
			valueDimension.ValueAxis = GetValueAxis(axisSystem, yAxisMode, valueDimension, SubAreaComponentType.SpectrogramYz, AxisId.CartesianY, AxisType.DecibelValueAxis);
			axisSystem.AddAxisIfNotExist(AxisId.CartesianY, valueDimension.ValueAxis);

			// The YZ system may hold only one curve. Finding one here means the state is
			// inconsistent, so it throws rather than adding a second curve.
			if (axisSystem.Curves.Any()) {
				throw new InvalidOperationException("SpectrogramLantariaPlot - AddYzProjection.");
			}

			axisSystem.AddCurve(curve);
		}

		private void RemoveSeries(WaterfallCascadeSeries series) {
			this.Lock.EnterUpgradeableReadLock();

			try {
				// Events are detached under the upgradeable lock and before the write lock, so
				// that no new handler can look up the series while its axis systems are being torn
				// down.
				this.UnregisterSeriesEvents(series);

				this.Lock.EnterWriteLock();

				try {
					this.RemoveSeries(series, YAxisMode.Single);
					this.RemoveSeries(series, YAxisMode.GroupedByPhysicalQuantity);
					this.RemoveSeries(series, YAxisMode.OnePerCurve);
				}
				finally {
					this.Lock.ExitWriteLock();
				}
			}
			finally {
				this.Lock.ExitUpgradeableReadLock();
			}

			// Same barrier as in HandleBeforeAllSeriesRemoved: waits until any PointsChanged or
			// AllPointsRemoved handler already running for this series has finished before the
			// caller goes on.
			this._seriesSpectraEventsLock.EnterWriteLock();
			this._seriesSpectraEventsLock.ExitWriteLock();
		}

		/// <summary>
		/// Throws if the series has no entry for this mode. Every added series is registered in all
		/// three modes, so one missing entry means the maps have fallen out of step.
		/// </summary>
		private void RemoveSeries(WaterfallCascadeSeries series, YAxisMode yAxisMode) {
			//No more events triggered
			if (!this._axisSystems[yAxisMode].TryGetValue(series.Id, out var channelAxesInfo)) {
				throw new InvalidOperationException("SpectrogramPlotAxisSystemManager description!");
			}

			var axisSystemGroup = channelAxesInfo.AxisSystemGroup;

			// The group is detached from the plot model before it is dropped from the map and
			// disposed, so the model never holds a disposed group.
			this._plotModel.RemoveSeparatedAxisSystemElements(new[] { axisSystemGroup }, yAxisMode);
			this._axisSystems[yAxisMode].Remove(series.Id);
			axisSystemGroup.Dispose();
		}

		private void RemoveAllSeries() {
			this.Lock.EnterWriteLock();

			try {
				this.RemoveAllSeries(YAxisMode.Single);
				this.RemoveAllSeries(YAxisMode.GroupedByPhysicalQuantity);
				this.RemoveAllSeries(YAxisMode.OnePerCurve);
			}
			finally {
				this.Lock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Clears this mode's map without disposing the groups; the plot model removes its
		/// separated elements first.
		/// </summary>
		private void RemoveAllSeries(YAxisMode yAxisMode) {
			this._plotModel.RemoveAllSeparatedAxisSystemElements(yAxisMode);

			this._axisSystems[yAxisMode].Clear();
		}

		private void RebuildProjections() {
			// The read lock is held only long enough to take a snapshot of the infos. The
			// per-series rebuild then runs without the read lock, because it needs the write lock,
			// and upgrading from a read lock would throw.
			this.Lock.EnterReadLock();

			IEnumerable<AxisSystemInfo> channelAxesInfoCollection;
			try {
				if (!(this._plotModel.DataCursor is SingleDataCursor2Indexes)) {
					// Projections are only valid in this case
					return;
				}

				var yAxisMode = this._plotModel.YAxisMode;
				// Only the axis systems of the current Y axis mode are rebuilt. The other modes
				// catch up when the mode changes, since YAxisModeChanged triggers a rebuild.
				channelAxesInfoCollection = this._axisSystems[yAxisMode].Values.ToArray();
			}
			finally {
				this.Lock.ExitReadLock();
			}

			// Data command processing is paused while all projections are rebuilt, and resumed in
			// finally even if a rebuild throws.
			this._plotModel.PauseDataCommandProcessing();
			try {
				foreach (var axisInfo in channelAxesInfoCollection) {
					this.RebuildProjections(axisInfo);
				}
			}
			finally {
				// Resume the DataCommand processing
				this._plotModel.ResumeDataCommandProcessing();
			}
		}

		/// <summary>
		/// Expects the caller to hold either no lock or the upgradeable lock, never a plain read
		/// lock, because the write lock is taken inside and a read lock cannot be upgraded. Each
		/// series keeps at most one XY curve and one YZ curve: an existing curve is moved to the
		/// new constant index, a missing one is created.
		/// </summary>
		private void RebuildProjections(AxisSystemInfo axisSystemInfo) {
			if (!(this._plotModel.DataCursor is SingleDataCursor2Indexes dataCursor) || !this._plotModel.ProjectionsVisible) {
				// Remove projections and return.
				this.Lock.EnterWriteLock();
				try {
					RemoveProjections(axisSystemInfo);
				}
				finally {
					this.Lock.ExitWriteLock();
				}
				return;
			}

			var yAxisMode = this._plotModel.YAxisMode;

			dataCursor.GetIndexesForSeries(axisSystemInfo.Series, out var index1, out var mode1, out var index2, out var mode2);

			// If both indexes are out of range, both projections are removed. If only one is out
			// of range, only that projection's curve is cleared, and the other is rebuilt below.
			if (mode1 == IndexMode.OutOfRange) {
				if (mode2 == IndexMode.OutOfRange) {
					this.Lock.EnterWriteLock();
					try {
						RemoveProjections(axisSystemInfo);
					}
					finally {
						this.Lock.ExitWriteLock();
					}
					return;
				}

				this.Lock.EnterWriteLock();

				try {
					axisSystemInfo.XyAxisSystem.RemoveAllCurves();
				}
				finally {
					this.Lock.ExitWriteLock();
				}
			}
			else if (mode2 == IndexMode.OutOfRange) {
				this.Lock.EnterWriteLock();

				try {
					axisSystemInfo.YzAxisSystem.RemoveAllCurves();
				}
				finally {
					this.Lock.ExitWriteLock();
				}
			}

			this.Lock.EnterUpgradeableReadLock();

			try {
				var curveXy = axisSystemInfo.XyAxisSystem.Curves.SingleOrDefault();
				if (curveXy == null) {
					this.Lock.EnterWriteLock();

					try {
						this.AddXyProjection(axisSystemInfo.Series, axisSystemInfo.XyAxisSystem, yAxisMode);
					}
					finally {
						this.Lock.ExitWriteLock();
					}
				}
				else {
					// The early return also skips the YZ step, so the YZ curve is neither moved
					// nor created in this call. When the XY curve already exists and index1 is out
					// of range, the projections are left as they are.
					if (mode1 == IndexMode.OutOfRange) {
						return;
					}

					((CurveSeries2IndexesAdapter)curveXy.SeriesAdapter).ConstantIndex = index1;
					curveXy.Rebuild();
				}

				var curveYz = axisSystemInfo.YzAxisSystem.Curves.SingleOrDefault();
				if (curveYz == null) {
					this.Lock.EnterWriteLock();

					try {
						this.AddYzProjection(axisSystemInfo.Series, axisSystemInfo.YzAxisSystem, yAxisMode);
					}
					finally {
						this.Lock.ExitWriteLock();
					}
				}
				else {
					if (mode2 == IndexMode.OutOfRange) {
						return;
					}

					((CurveSeries2IndexesAdapter)curveYz.SeriesAdapter).ConstantIndex = index2;
					curveYz.Rebuild();
				}
			}
			finally {
				this.Lock.ExitUpgradeableReadLock();
			}
		}

		private static void RemoveProjections(AxisSystemInfo axisSystemInfo) {
			axisSystemInfo.XyAxisSystem.RemoveAllCurves();
			axisSystemInfo.YzAxisSystem.RemoveAllCurves();
		}

		private AxisSystemGroup GetAxisSystemGroup(Guid seriesId, YAxisMode yAxisMode) {
			return this._plotModel.SeparatedAxisSystemElements[yAxisMode]
				.OfType<AxisSystemGroup>()
				.FirstOrDefault(g => g.AxisSystems
					.OfType<Cartesian3DAxisSystem>()
					.Any(a => a.HasAxisSystemDataDescriptor(seriesId, new[] { SeriesDimensionType.Amplitude })));
		}

		/// <summary>
		/// Represents an item of the axis system - series association data.
		/// </summary>
		private class AxisSystemInfo {
			/// <summary>
			/// Gets or sets the axis system group.
			/// </summary>
			public AxisSystemGroup AxisSystemGroup { get; set; }

			/// <summary>
			/// Gets the spectrum main axis system.
			/// </summary>
			/// <value>
			/// The spectrum main axis system.
			/// </value>
			public Cartesian3DAxisSystem MainAxisSystem { get; }

			/// <summary>
			/// Gets the xy projection axis system.
			/// </summary>
			/// <value>
			/// The xy projection axis system.
			/// </value>
			public Cartesian2DAxisSystem XyAxisSystem { get; }

			/// <summary>
			/// Gets the yz projection axis system.
			/// </summary>
			/// <value>
			/// The yz projection axis system.
			/// </value>
			public Cartesian2DAxisSystem YzAxisSystem { get; }

			public IEnumerable<AxisSystem> AllAxisSystems => new AxisSystem[] { this.MainAxisSystem, this.XyAxisSystem, this.YzAxisSystem };

			/// <summary>
			/// Gets the series.
			/// </summary>
			public WaterfallCascadeSeries Series { get; }

			/// <summary>
			/// Gets the surfaces.
			/// </summary>
			public List<Surface> Surfaces { get; }

			/// <summary>
			/// Initializes a new instance of the <see cref="AxisSystemInfo" /> class.
			/// Constructor for AxisSystemInfo.
			/// </summary>
			/// <param name="axisSystemGroup">
			/// The axis System Group.
			/// </param>
			/// <param name="mainAxisSystem">
			/// The main Axis System.
			/// </param>
			/// <param name="xyAxisSystem">
			/// The xy Axis System.
			/// </param>
			/// <param name="yzAxisSystem">
			/// The yz Axis System.
			/// </param>
			/// <param name="series">
			/// The series.
			/// </param>
			public AxisSystemInfo(AxisSystemGroup axisSystemGroup, Cartesian3DAxisSystem mainAxisSystem, Cartesian2DAxisSystem xyAxisSystem, Cartesian2DAxisSystem yzAxisSystem, WaterfallCascadeSeries series) {
				this.AxisSystemGroup = axisSystemGroup;
				this.MainAxisSystem = mainAxisSystem;
				this.XyAxisSystem = xyAxisSystem;
				this.YzAxisSystem = yzAxisSystem;
				this.Series = series;
				this.Surfaces = new List<Surface>();
			}
		}
	}
}

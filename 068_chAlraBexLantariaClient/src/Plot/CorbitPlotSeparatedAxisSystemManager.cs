/*
 * Keeps 3D Cartesian axis systems in step with orbit series for each of the three Y-axis modes,
 * keeping every mode's layout current so switching modes needs no rebuild. Series additions and
 * removals arrive through the base-class handlers. For each mode, a series gets its own
 * Cartesian3DAxisSystem (found or created), and the manager records one curve per orbit in an
 * AxisSystemInfo keyed by series id. After a series is added, its OrbitsChanged and
 * AllOrbitsRemoved events drive per-orbit curve inserts and removals. Bookkeeping changes are made
 * under the base Lock; orbit events also take a read lock on m_seriesOrbitsEventsLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

public class CorbitPlotSeparatedAxisSystemManager : AxisSystemManagerBase
{
    #region FIELDS

    private readonly CorbitPlotModel m_plotModel;
    /// <summary>
    /// Axis-system bookkeeping per Y-axis mode, then per series id; all three mode entries are
    /// created in the constructor, so indexing by these modes never misses.
    /// </summary>
    private readonly Dictionary<YAxisMode, Dictionary<Guid, AxisSystemInfo>> m_axisSystemInfos;
    /// <summary>
    /// Recursive read lock taken around orbit-event handling; only read locks are taken on it in
    /// this class.
    /// </summary>
    private readonly ReaderWriterLockSlim m_seriesOrbitsEventsLock = new(LockRecursionPolicy.SupportsRecursion);

    #endregion

    #region CONSTRUCTORS

    public CorbitPlotSeparatedAxisSystemManager(CorbitPlotModel plotModel)
    {
        if (plotModel == null)
        {
            throw new ArgumentNullException(nameof(plotModel));
        }
        m_plotModel = plotModel;
        m_axisSystemInfos = new Dictionary<YAxisMode, Dictionary<Guid, AxisSystemInfo>>
        {
            { YAxisMode.Single, new Dictionary<Guid, AxisSystemInfo>() },
            { YAxisMode.GroupedByPhysicalQuantity, new Dictionary<Guid, AxisSystemInfo>() },
            { YAxisMode.OnePerCurve, new Dictionary<Guid, AxisSystemInfo>() }
        };
    }

    #endregion

    #region SERIES CHANGES HANDLING

    public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
    {
        foreach (var series in seriesList.OfType<CorbitSeries>())
        {
            AddSeries(series);
        }
    }

    public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
    {
        foreach (var series in seriesList.OfType<CorbitSeries>())
        {
            RemoveSeries(series);
        }
    }

    /// <summary>
    /// Unregisters events while m_plotModel.Series still holds the series; RemoveAllSeries, run
    /// afterwards by HandleAllSeriesRemoved, clears the bookkeeping without touching events.
    /// </summary>
    public override void HandleBeforeAllSeriesRemoved()
    {
        Lock.EnterReadLock();
        try
        {
            foreach (var series in m_plotModel.Series.OfType<CorbitSeries>())
            {
                UnregisterSeriesEvents(series);
            }
        }
        finally
        {
            Lock.ExitReadLock();
        }
    }

    public override void HandleAllSeriesRemoved()
    {
        RemoveAllSeries();
    }

    #endregion

    #region POINT CURSOR CHANGES HANDLING

    public override void HandleBeforeDataCursorChanged()
    {
    }

    public override void HandleDataCursorChanged()
    {
    }
    #endregion

    public override void Dispose()
    {
    }

    private void AddSeries(CorbitSeries series)
    {
        // Data command processing is paused for the whole addition and resumed in finally, even if
        // a mode throws.
        m_plotModel.PauseDataCommandProcessing();
        try
        {
            Lock.EnterWriteLock();
            try
            {
                // Modes are filled in this order; if a later mode finds the series already handled
                // and throws, the earlier modes keep their entries and events are not registered.
                AddSeries(series, YAxisMode.Single);
                AddSeries(series, YAxisMode.GroupedByPhysicalQuantity);
                AddSeries(series, YAxisMode.OnePerCurve);
                RegisterSeriesEvents(series);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }
        finally
        {
            m_plotModel.ResumeDataCommandProcessing();
        }
    }

    /// <summary>
    /// Adding a series id already present for this mode throws InvalidOperationException instead of
    /// creating a second axis system.
    /// </summary>
    private void AddSeries(CorbitSeries series, YAxisMode yAxisMode)
    {
        // 1. Check whether the series is not already handled
        if (m_axisSystemInfos[yAxisMode].ContainsKey(series.Id))
        {
            throw new InvalidOperationException("Cannot add again series '" + series + "' that is already handled by the axis system manager.");
        }
        // 2. Look for axis system
        var cartesianAxisSystem = GetAxisSystem(series.Id, yAxisMode);
        // 3. If there is no axis system 
        if (cartesianAxisSystem == null)
        {
            // a. Create the axis system
            var axisType = Equals(m_plotModel.ZDimensionType, SeriesDimensionType.Time) ? AxisType.TimeAxis : AxisType.ValueAxis;
            // The cast throws InvalidCastException if the series' X dimension is not an
            // ISeriesDimensionFloat; its physical quantity selects the X axis.
            var firstOrbitXDimension = (ISeriesDimensionFloat)series[SeriesDimensionType.X];
            cartesianAxisSystem = new Cartesian3DAxisSystem(m_plotModel, SeriesDimensionType.Y, SubAreaComponentType.Main);
            var xAxis = m_plotModel.GetAxis(yAxisMode, AxisId.CartesianX, SubAreaComponentType.Main, AxisType.ValueAxis, firstOrbitXDimension.PhysicalQuantity);
            var zAxis = m_plotModel.GetAxis(yAxisMode, AxisId.CartesianZ, SubAreaComponentType.Main, axisType);
            cartesianAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);
            cartesianAxisSystem.AddAxisIfNotExist(AxisId.CartesianZ, zAxis);
            AddCurveToAxisSystemAndInitializeCurves(series, cartesianAxisSystem, yAxisMode);
            // Only a newly created axis system is handed to the plot; an existing one already
            // belongs to it.
            m_plotModel.AddSeparatedAxisSystemElements(new IAxisSystemElement[] { cartesianAxisSystem }, yAxisMode);
        }
        // 4. Position the curve in its axis system
        else
        {
            AddCurveToAxisSystemAndInitializeCurves(series, cartesianAxisSystem, yAxisMode);
        }
    }

    private void RemoveSeries(CorbitSeries series)
    {
        // Upgradeable read lets event unregistration run before the write lock is taken for the
        // three mode removals.
        Lock.EnterUpgradeableReadLock();
        try
        {
            UnregisterSeriesEvents(series);
            Lock.EnterWriteLock();
            try
            {
                RemoveSeries(series, YAxisMode.Single);
                RemoveSeries(series, YAxisMode.GroupedByPhysicalQuantity);
                RemoveSeries(series, YAxisMode.OnePerCurve);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }
        finally
        {
            Lock.ExitUpgradeableReadLock();
        }
    }

    /// <summary>
    /// A series not tracked for this mode is ignored; otherwise its axis system is taken off the
    /// plot, dropped from the dictionary and disposed.
    /// </summary>
    private void RemoveSeries(CorbitSeries series, YAxisMode yAxisMode)
    {
        if (!m_axisSystemInfos[yAxisMode].TryGetValue(series.Id, out var axisSystemInfo))
            return;
        // 1.Delete/update the axis system
        m_plotModel.RemoveSeparatedAxisSystemElements(new[] { axisSystemInfo.AxisSystem }, yAxisMode);
        // 2.Stop observing the series
        m_axisSystemInfos[yAxisMode].Remove(series.Id);
        axisSystemInfo.AxisSystem.Dispose();
    }

    private void RemoveAllSeries()
    {
        Lock.EnterWriteLock();
        try
        {
            RemoveAllSeries(YAxisMode.Single);
            RemoveAllSeries(YAxisMode.GroupedByPhysicalQuantity);
            RemoveAllSeries(YAxisMode.OnePerCurve);
        }
        finally
        {
            Lock.ExitWriteLock();
        }
    }

    /// <summary>
    /// Clears both the plot's separated elements and the bookkeeping for the mode; axis systems are
    /// not disposed here.
    /// </summary>
    private void RemoveAllSeries(YAxisMode yAxisMode)
    {
        m_plotModel.RemoveAllSeparatedAxisSystemElements(yAxisMode);
        m_axisSystemInfos[yAxisMode].Clear();
    }

    private void RegisterSeriesEvents(CorbitSeries corbitSeries)
    {
        corbitSeries.OrbitsChanged += OnSeriesOrbitsChanged;
        corbitSeries.AllOrbitsRemoved += OnSeriesAllOrbitsRemoved;
    }

    private void UnregisterSeriesEvents(CorbitSeries corbitSeries)
    {
        corbitSeries.OrbitsChanged -= OnSeriesOrbitsChanged;
        corbitSeries.AllOrbitsRemoved -= OnSeriesAllOrbitsRemoved;
    }

    /// <summary>
    /// Each change is applied to all three modes in list order, so indexes must refer to the orbit
    /// list as it stands after the preceding changes.
    /// </summary>
    private void HandleSeriesOrbitsChanged(CorbitSeries series, IEnumerable<KeyValuePair<OperationType, int>> itemsChanges)
    {
        // Lock all operations performed on the series
        m_seriesOrbitsEventsLock.EnterReadLock();
        try
        {
            Lock.EnterUpgradeableReadLock();
            try
            {
                // Perform changes in axis system.
                foreach (var seriesChange in itemsChanges)
                {
                    switch (seriesChange.Key)
                    {
                        case OperationType.Add:
                            AddOrbit(series, seriesChange.Value, YAxisMode.Single);
                            AddOrbit(series, seriesChange.Value, YAxisMode.GroupedByPhysicalQuantity);
                            AddOrbit(series, seriesChange.Value, YAxisMode.OnePerCurve);
                            break;
                        case OperationType.Remove:
                            RemoveOrbit(series, seriesChange.Value, YAxisMode.Single);
                            RemoveOrbit(series, seriesChange.Value, YAxisMode.GroupedByPhysicalQuantity);
                            RemoveOrbit(series, seriesChange.Value, YAxisMode.OnePerCurve);
                            break;
                    }
                }
                m_axisSystemInfos[m_plotModel.YAxisMode].TryGetValue(series.Id, out _);            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }
        }
        finally
        {
            m_seriesOrbitsEventsLock.ExitReadLock();
        }
    }

    /// <summary>
    /// The curve is built and added to the axis system outside the write lock; only the list insert
    /// is guarded. Example: Curves [c0, c1, c2] with an orbit added at 1 becomes [c0, new, c1, c2].
    /// </summary>
    private void AddOrbit(CorbitSeries series, int index, YAxisMode yAxisMode)
    {
        if (!m_axisSystemInfos[yAxisMode].TryGetValue(series.Id, out var axisSystemInfo))
            return;

        var curve = AddCurveToMainAxisSystem(series, axisSystemInfo.AxisSystem, index, yAxisMode);
        Lock.EnterWriteLock();
        try
        {
            axisSystemInfo.Curves.Insert(index, curve);
        }
        finally
        {
            Lock.ExitWriteLock();
        }
    }

    /// <summary>
    /// The index must lie within Curves; otherwise the List indexer throws
    /// ArgumentOutOfRangeException before anything is removed.
    /// </summary>
    private void RemoveOrbit(CorbitSeries series, int index, YAxisMode yAxisMode)
    {
        if (!m_axisSystemInfos[yAxisMode].TryGetValue(series.Id, out var axisSystemInfo))
            return;
        axisSystemInfo.AxisSystem.RemoveCurve(axisSystemInfo.Curves[index]);
        Lock.EnterWriteLock();
        try
        {
            axisSystemInfo.Curves.RemoveAt(index);
        }
        finally
        {
            Lock.ExitWriteLock();
        }
    }

    private void RemoveAllOrbits(CorbitSeries series, YAxisMode yAxisMode)
    {
        if (!m_axisSystemInfos[yAxisMode].TryGetValue(series.Id, out var axisSystemInfo))
            return;
        // Iterates a copy of Curves, then clears the list under the write lock.
        axisSystemInfo.Curves.ToArray().ForEach(c => axisSystemInfo.AxisSystem.RemoveCurve(c));
        Lock.EnterWriteLock();
        try
        {
            axisSystemInfo.Curves.Clear();
        }
        finally
        {
            Lock.ExitWriteLock();
        }
    }

    /// <summary>
    /// Curves are created with point display off; the Y dimension gets a value axis from
    /// GetValueAxis, which is added to the axis system only if not yet present.
    /// </summary>
    private Curve AddCurveToMainAxisSystem(CorbitSeries series, Cartesian3DAxisSystem axisSystem, int index, YAxisMode yAxisMode)
    {
        var yDimensionType = SeriesDimensionType.Y;
        var curve = axisSystem.CreateCurve(series, m_plotModel.XDimensionType, yDimensionType, m_plotModel.ZDimensionType, index, IndexNumberForSeries2Indexes.Index2);
        curve.CanShowPoint = false;
        var curveValueDimension = (CurveValueDimension)curve[yDimensionType];
        curveValueDimension.ValueAxis = AxisSystemManagerBase.GetValueAxis(axisSystem, yAxisMode, curveValueDimension, SubAreaComponentType.Main, AxisId.CartesianY, AxisType.ValueAxis);
        axisSystem.AddAxisIfNotExist(AxisId.CartesianY, curveValueDimension.ValueAxis);
        axisSystem.AddCurve(curve);
        return curve;
    }

    /// <summary>
    /// Returns the first Cartesian3DAxisSystem for the mode whose data descriptor covers this
    /// series' Y dimension, or null if none.
    /// </summary>
    private Cartesian3DAxisSystem GetAxisSystem(Guid seriesId, YAxisMode yAxisMode)
    {
        return m_plotModel.SeparatedAxisSystemElements[yAxisMode].OfType<Cartesian3DAxisSystem>().FirstOrDefault(a => a.HasAxisSystemDataDescriptor(seriesId, new[] { SeriesDimensionType.Y }));
    }

    /// <summary>
    /// The curve added with index -1 is not recorded in Curves, so Curves[i] always matches orbit
    /// i; with three orbits Curves holds the curves for indexes 0, 1 and 2.
    /// </summary>
    private void AddCurveToAxisSystemAndInitializeCurves(CorbitSeries series, Cartesian3DAxisSystem axisSystem, YAxisMode yAxisMode)
    {
        AddCurveToMainAxisSystem(series, axisSystem, -1, yAxisMode);
        var axisSystemInfo = new AxisSystemInfo(axisSystem, series);
        for (int orbitIndex = 0; orbitIndex < series.OrbitsCount; orbitIndex++)
        {
            var curve = AddCurveToMainAxisSystem(series, axisSystem, orbitIndex, yAxisMode);
            axisSystemInfo.Curves.Insert(orbitIndex, curve);
        }
        // Dictionary.Add throws if the id is already present for the mode.
        m_axisSystemInfos[yAxisMode].Add(series.Id, axisSystemInfo);
    }

    private void OnSeriesOrbitsChanged(CorbitSeries series, MultipleOrderedItemsEventsArgs<int> args)
    {
        HandleSeriesOrbitsChanged(series, args.ItemsChanges);
    }

    private void OnSeriesAllOrbitsRemoved(CorbitSeries series, EventArgs args)
    {
        // Lock all operations performed on the series
        m_seriesOrbitsEventsLock.EnterReadLock();
        try
        {
            Lock.EnterUpgradeableReadLock();
            try
            {
                RemoveAllOrbits(series, YAxisMode.Single);
                RemoveAllOrbits(series, YAxisMode.GroupedByPhysicalQuantity);
                RemoveAllOrbits(series, YAxisMode.OnePerCurve);
                m_axisSystemInfos[m_plotModel.YAxisMode].TryGetValue(series.Id, out _);
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }
        }
        finally
        {
            m_seriesOrbitsEventsLock.ExitReadLock();
        }
    }

    /// <summary>
    /// Per series and mode: the axis system holding the series' curves, and the orbit curves
    /// indexed by orbit position.
    /// </summary>
    private class AxisSystemInfo
    {
        public AxisSystemInfo(Cartesian3DAxisSystem axisSystem, CorbitSeries series)
        {
            AxisSystem = axisSystem;
            Series = series;
            Curves = new List<Curve>();
        }

        public Cartesian3DAxisSystem AxisSystem { get; }
        public CorbitSeries Series { get; }
        public List<Curve> Curves { get; }
    }
}

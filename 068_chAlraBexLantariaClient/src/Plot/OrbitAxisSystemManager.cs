/*
 * Places orbit series into overlaid axis system groups. Each group holds one shared waveform axis
 * system for the X and Y waveform traces, plus orbit axis systems for the X-versus-Y chart. For
 * each added series, an existing group is reused if one of its axis systems is empty or already
 * holds a compatible series; otherwise a new group is created. New groups are registered with the
 * plot model in one batch after all series are placed. Every step uses YAxisMode.Single, and
 * removal is delegated to AxisSystemHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal class OrbitAxisSystemManager : OverlaidCartesian2DPlotAxisSystemManager
{
    private readonly OrbitPlotModel m_orbitPlotModel;

    public OrbitAxisSystemManager(OrbitPlotModel orbitPlotModel)
        : base(orbitPlotModel)
    {
        if (orbitPlotModel == null)
        {
            throw new ArgumentNullException("orbitPlotModel");
        }
        m_orbitPlotModel = orbitPlotModel;
    }

    public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
    {
        AddSeries(seriesList.OfType<IOrbitSeries>());
    }

    public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
    {
        AxisSystemHelper.HandleSeriesRemoved(m_orbitPlotModel, seriesList, YAxisMode.Single);
    }

    public override void Dispose()
    {
    }

    /// <summary>
    /// Picks the axis type from the sub-area alone. Either waveform sub-area gets WaveformXAxis,
    /// and anything else, such as OrbitMain, gets ValueAxis; the plot model then resolves the
    /// actual axis.
    /// </summary>
    protected override Axis GetXAxis(YAxisMode yAxisMode, SeriesDimensionType xSeriesDimensionType, SubAreaComponentType subAreaComponentType)
    {
        AxisType axisType;
        switch (subAreaComponentType)
        {
            case SubAreaComponentType.OrbitWaveformX:
            case SubAreaComponentType.OrbitWaveformY:
                axisType = AxisType.WaveformXAxis;
                break;
            default:
                axisType = AxisType.ValueAxis;
                break;
        }
        return _cartesian2DPlotModel.GetAxis(yAxisMode, AxisId.CartesianX, subAreaComponentType, axisType);
    }

    /// <summary>
    /// Searches groups already registered with the plot model first, then groups created earlier in
    /// the same AddSeries call that are not yet registered, so series in one batch can share a new
    /// group. Returns the first group holding an empty axis system or a series whose configuration
    /// is compatible; returns null if none matches.
    /// </summary>
    private AxisSystemGroup GetAxisSystemGroup(YAxisMode axisMode, IOrbitSeries orbitSeries, IEnumerable<AxisSystemGroup> axisSystemGroups)
    {
        foreach (AxisSystemGroup item in m_orbitPlotModel.OverlaidAxisSystemElements[axisMode].OfType<AxisSystemGroup>().Concat(axisSystemGroups))
        {
            foreach (AxisSystem.AxisSystem axisSystem in item.AxisSystems)
            {
                // An empty axis system makes its whole group a match before any other system in
                // that group is checked for compatibility.
                if (!axisSystem.Curves.Any())
                {
                    return item;
                }
                foreach (IOrbitSeries existingSeries in axisSystem.Curves.Select((Curve c) => c.Series).OfType<IOrbitSeries>())
                {
                    if (existingSeries.OrbitSeriesConfiguration.IsCompatibleWith(orbitSeries.OrbitSeriesConfiguration))
                    {
                        return item;
                    }
                }
            }
        }
        return null;
    }

    private void AddSeries(IEnumerable<IOrbitSeries> seriesList)
    {
        // Collects only the groups created during this call, so they can be registered together
        // afterwards.
        List<AxisSystemGroup> list = new List<AxisSystemGroup>();
        foreach (IOrbitSeries series in seriesList)
        {
            AxisSystemGroup axisSystemGroup = GetAxisSystemGroup(YAxisMode.Single, series, list);
            bool flag = false;
            if (axisSystemGroup == null)
            {
                axisSystemGroup = new AxisSystemGroup(m_orbitPlotModel);
                flag = true;
            }
            // Each series adds three curves to the same group: the X waveform, the Y waveform, and
            // then the X-versus-Y orbit curve.
            AddSeriesToWaveformCharts(series, YAxisMode.Single, SeriesDimensionType.WaveformX, axisSystemGroup, SubAreaComponentType.OrbitWaveformX);
            AddSeriesToWaveformCharts(series, YAxisMode.Single, SeriesDimensionType.WaveformY, axisSystemGroup, SubAreaComponentType.OrbitWaveformY);
            AddSeriesToOrbitChart(series, YAxisMode.Single, SeriesDimensionType.X, SeriesDimensionType.Y, axisSystemGroup, SubAreaComponentType.OrbitMain);
            if (flag)
            {
                list.Add(axisSystemGroup);
            }
        }
        // Registration is skipped when every series fit into an existing group.
        if (list.Any())
        {
            m_orbitPlotModel.AddOverlaidAxisSystemElements(list.ToArray(), YAxisMode.Single);
        }
        // Runs on every call, even when no orbit series were added.
        m_orbitPlotModel.CheckOverlaidLayout(YAxisMode.Single);
    }

    /// <summary>
    /// Finds or creates a matching orbit axis system and builds an X/Y curve on it. The plot's
    /// baseline mode is used only if the plot supports baselines; otherwise the enum default is
    /// used. The Y value axis is resolved before the X one, and AddAxisIfNotExist keeps any axis
    /// the system already has. The system joins the group only after the curve is added.
    /// </summary>
    private void AddSeriesToOrbitChart(IOrbitSeries series, YAxisMode yAxisMode, SeriesDimensionType xSeriesDimensionType, SeriesDimensionType ySeriesDimensionType, AxisSystemGroup axisSystemGroup, SubAreaComponentType subAreaComponentType)
    {
        Cartesian2DAxisSystem orbitAxisSystem = GetOrbitAxisSystem(series.OrbitSeriesConfiguration, axisSystemGroup, xSeriesDimensionType, ySeriesDimensionType, subAreaComponentType, yAxisMode);
        Curve curve = orbitAxisSystem.CreateCurve(series, SeriesDimensionType.X, SeriesDimensionType.Y, m_orbitPlotModel.SupportsBaseline ? m_orbitPlotModel.BaselineMode : default(BaselineMode), applySlowRollCompensation: false);
        CurveValueDimension yDimension = (CurveValueDimension)curve[SeriesDimensionType.Y];
        yDimension.ValueAxis = AxisSystemManagerBase.GetValueAxis(orbitAxisSystem, yAxisMode, yDimension, subAreaComponentType, AxisId.CartesianY, AxisType.ValueAxis);
        orbitAxisSystem.AddAxisIfNotExist(AxisId.CartesianY, yDimension.ValueAxis);
        CurveValueDimension xDimension = (CurveValueDimension)curve[SeriesDimensionType.X];
        xDimension.ValueAxis = AxisSystemManagerBase.GetValueAxis(orbitAxisSystem, yAxisMode, xDimension, subAreaComponentType, AxisId.CartesianX, AxisType.ValueAxis);
        orbitAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, xDimension.ValueAxis);
        orbitAxisSystem.AddCurve(curve);
        axisSystemGroup.AddAxisSystemIfNotExist(orbitAxisSystem);
    }

    /// <summary>
    /// Both waveform traces go into the group's single waveform axis system. ChartPositionIndex
    /// separates them: an OrbitWaveformY call gives index 1, and an OrbitWaveformX call gives index
    /// 0. The X axis comes from the plot's X dimension type, and the Y axis is resolved per curve.
    /// </summary>
    private void AddSeriesToWaveformCharts(IOrbitSeries series, YAxisMode yAxisMode, SeriesDimensionType ySeriesDimensionType, AxisSystemGroup axisSystemGroup, SubAreaComponentType subAreaComponentType)
    {
        Cartesian2DAxisSystem waveformAxisSystem = GetWaveformAxisSystem(axisSystemGroup, subAreaComponentType, yAxisMode);
        Curve curve = waveformAxisSystem.CreateCurve(series, m_orbitPlotModel.XDimensionType, ySeriesDimensionType, m_orbitPlotModel.SupportsBaseline ? m_orbitPlotModel.BaselineMode : default(BaselineMode), applySlowRollCompensation: false);
        curve.ChartPositionIndex = ((subAreaComponentType == SubAreaComponentType.OrbitWaveformY) ? 1 : 0);
        CurveValueDimension yDimension = (CurveValueDimension)curve[ySeriesDimensionType];
        yDimension.ValueAxis = AxisSystemManagerBase.GetValueAxis(waveformAxisSystem, yAxisMode, yDimension, subAreaComponentType, AxisId.CartesianY, AxisType.ValueAxis);
        waveformAxisSystem.AddAxisIfNotExist(AxisId.CartesianY, yDimension.ValueAxis);
        waveformAxisSystem.AddCurve(curve);
        axisSystemGroup.AddAxisSystemIfNotExist(waveformAxisSystem);
    }

    /// <summary>
    /// Reuses an axis system in the group only if its Y dimension type and sub-area both match, and
    /// it is either empty or already holds a compatible series. Otherwise it builds a new system
    /// with its X axis attached.
    /// </summary>
    private Cartesian2DAxisSystem GetOrbitAxisSystem(OrbitSeriesConfiguration seriesConfiguration, AxisSystemGroup axisSystemGroup, SeriesDimensionType xSeriesDimensionType, SeriesDimensionType ySeriesDimensionType, SubAreaComponentType subAreaComponentType, YAxisMode yAxisMode)
    {
        foreach (Cartesian2DAxisSystem item in axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>().Where(Test))
        {
            if (!item.Curves.Any())
            {
                return item;
            }
            foreach (IOrbitSeries existingSeries in item.Curves.Select((Curve c) => c.Series).OfType<IOrbitSeries>())
            {
                if (existingSeries.OrbitSeriesConfiguration.IsCompatibleWith(seriesConfiguration))
                {
                    return item;
                }
            }
        }
        // The new system is not yet in the group; the caller adds it after the curve is attached.
        Cartesian2DAxisSystem cartesian2DAxisSystem = new Cartesian2DAxisSystem(m_orbitPlotModel, ySeriesDimensionType, SubAreaComponentType.OrbitMain);
        Axis xAxis = GetXAxis(yAxisMode, xSeriesDimensionType, subAreaComponentType);
        cartesian2DAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);
        return cartesian2DAxisSystem;
        bool Test(Cartesian2DAxisSystem a)
        {
            return a.YDimensionType.Equals(ySeriesDimensionType) && a.SubAreaComponentType == subAreaComponentType;
        }
    }

    /// <summary>
    /// A group has at most one waveform axis system, identified by the OrbitWaveformXandY sub-area.
    /// When it is created, its X axis comes from the sub-area of the first waveform call,
    /// OrbitWaveformX, which maps to WaveformXAxis.
    /// </summary>
    private Cartesian2DAxisSystem GetWaveformAxisSystem(AxisSystemGroup axisSystemGroup, SubAreaComponentType subAreaComponentType, YAxisMode yAxisMode)
    {
        Cartesian2DAxisSystem cartesian2DAxisSystem = axisSystemGroup.AxisSystems.OfType<Cartesian2DAxisSystem>().FirstOrDefault((Cartesian2DAxisSystem a) => a.SubAreaComponentType == SubAreaComponentType.OrbitWaveformXandY);
        if (cartesian2DAxisSystem == null)
        {
            cartesian2DAxisSystem = new Cartesian2DAxisSystem(m_orbitPlotModel, SeriesDimensionType.Amplitude, SubAreaComponentType.OrbitWaveformXandY);
            Axis xAxis = GetXAxis(yAxisMode, m_orbitPlotModel.XDimensionType, subAreaComponentType);
            cartesian2DAxisSystem.AddAxisIfNotExist(AxisId.CartesianX, xAxis);
        }
        return cartesian2DAxisSystem;
    }
}

/*
 * Cartesian 2D chart that draws orbit series and tracks three pieces of orbit metadata taken from
 * them. It holds the probe orientations, the machine reference direction and the rotation
 * direction, raising a change event for each. Orientations are recomputed whenever curves are
 * added or removed. The two directions are refreshed when axis-system data is added or removed.
 * Every contributing series must be an orbit series. Differing probe orientations raise
 * NotSupportedException. Differing machine reference directions only hide the direction by setting
 * it to an empty string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public sealed class OrbitChart : Chart.Cartesian2DChart
    {
        private readonly Cartesian2DAxisSystem _axisSystem;
        private readonly ICartesianChartAdapter _chartAdapterCartesian;
        /// <summary>
        /// Null when the axis system holds no orbit series.
        /// </summary>
        private ReadOnlyDictionary<string, AngleValue> _probesOrientation;
        /// <summary>
        /// Null when no curves remain, and empty when the orbit series disagree on the direction.
        /// </summary>
        private string _machineReferenceDirection;
        private RotationDirection _rotationDirection;

        public event EventHandler<OrbitChart, EventArgs> ProbesOrientationChanged;
        public event EventHandler<OrbitChart, EventArgs> MachineReferenceDirectionChanged;
        public event EventHandler<OrbitChart, EventArgs> RotationDirectionChanged;

        public override bool ForceSquareFrameZoom => true;
        /// <summary>
        /// Stored on the cartesian chart adapter, so it only works once _chartAdapterCartesian has
        /// been assigned.
        /// </summary>
        public override bool UsePlotAspect 
        {
            get { return _chartAdapterCartesian.UsePlotAspect; }
            set { _chartAdapterCartesian.UsePlotAspect = value; }
        }

        public RotationDirection RotationDirection
        {
            get => _rotationDirection;
            private set
            {
                if (value == _rotationDirection)
                {
                    return;
                }

                _rotationDirection = value;
                RotationDirectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string MachineReferenceDirection
        {
            get => _machineReferenceDirection;
            private set
            {
                if (value == _machineReferenceDirection)
                {
                    return;
                }

                _machineReferenceDirection = value;
                MachineReferenceDirectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Unlike the two direction properties, the setter has no equality check and raises
        /// ProbesOrientationChanged on every assignment.
        /// </summary>
        public ReadOnlyDictionary<string, AngleValue> ProbesOrientation
        {
            get => _probesOrientation;
            private set
            {
                _probesOrientation = value;
                ProbesOrientationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public override bool IsFreeFormChart => true;

        public OrbitChart(IChartOwner owner, Cartesian2DAxisSystem axisSystem, string xAxisTitleFormat = "{0}", IDictionary<SeriesDimensionType, string> yAxisTitleFormats = null) : base(owner, axisSystem, false, false, xAxisTitleFormat, yAxisTitleFormats)
        {
            // The adapter must be loaded and cast before UsePlotAspect is set, because that
            // property writes through it.
            LoadChartAdapter();
            _chartAdapterCartesian = ChartAdapter as ICartesianChartAdapter ?? throw new NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.ChartControlNotSupported);

            UsePlotAspect = true;

            // Assigned before GetProbesOrientation, which reads the axis system's series ids and
            // plot model.
            _axisSystem = axisSystem;

            ProbesOrientation = GetProbesOrientation();

            UnregisterAxisSystemEvents();
        }

        public override void Dispose()
        {
            UnregisterAxisSystemEvents();
            base.Dispose();
        }

        protected override void HandleAxisSystemDataAdded(AxisSystemData axisSystemData)
        {
            base.HandleAxisSystemDataAdded(axisSystemData);

            // Direct cast: adding data whose series is not an IOrbitSeries throws
            // InvalidCastException.
            IOrbitSeries series = (IOrbitSeries)axisSystemData.Series;
            // The added series serves as the reference; if any orbit series on the axis system
            // disagrees with it, the direction is blanked.
            MachineReferenceDirection = CanDisplayMachineReferenceDirection(series) ?
                series.OrbitSeriesConfiguration.MachineReferenceDirection :
                string.Empty;
            RotationDirection = series.OrbitSeriesConfiguration.RotationDirection;
        }
        protected override void HandleAxisSystemDataRemoved(AxisSystemData axisSystemData)
        {
            base.HandleAxisSystemDataRemoved(axisSystemData);
            // With curves left, the first orbit series supplies the rotation and the direction,
            // and the direction shows only if all orbit series agree with it.
            if (AxisSystem.Curves.Any())
            {
                Curve curveTimeBase = AxisSystem.Curves.FirstOrDefault(c => c.Series is IOrbitSeries);
                if (curveTimeBase != null)
                {
                    IOrbitSeries series = (IOrbitSeries)curveTimeBase.Series;
                    MachineReferenceDirection = CanDisplayMachineReferenceDirection(null) ?
                        series.OrbitSeriesConfiguration.MachineReferenceDirection :
                        string.Empty;
                    RotationDirection = series.OrbitSeriesConfiguration.RotationDirection;
                }
                else
                {
                    throw new NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.OrbitChartSeriesTypeUnsupported);
                }
            }
            else
            {
                // With no curves left, the direction is cleared to null and rotation returns to
                // Clockwise.
                MachineReferenceDirection = null;
                RotationDirection = RotationDirection.Clockwise;
            }
        }
        protected override CurveBasedChartSeries CreateChartSeriesFloat(Curve curve, CurveValueDimension xCurveValueDimension, CurveDimension yCurveDimension, ChartSeriesBaselineMode baselineMode)
        {
            // The y dimension is cast to CurveValueDimension, so orbit series require value
            // dimensions on both axes.
            return new OrbitChartSeries(this, curve, xCurveValueDimension, (CurveValueDimension)yCurveDimension, baselineMode);
        }
        protected override bool TryCreateChartSeriesDateTime(Curve curve,
            CurveTimeDimension xCurveTimeDimension,
            CurveDimension yCurveDimension,
            ChartSeriesBaselineMode baselineMode,
            out CurveBasedChartSeries curveBasedChartSeries)
        {
            // Time-based x dimensions are declined by always returning false with no series.
            curveBasedChartSeries = null;
            return false;
        }
        protected override void HandleAxisSystemCurvesAdded(IEnumerable<Curve> curves)
        {
            base.HandleAxisSystemCurvesAdded(curves);
            ProbesOrientation = GetProbesOrientation();
        }
        protected override void HandleAxisSystemCurvesRemoved(IEnumerable<Curve> curves)
        {
            base.HandleAxisSystemCurvesRemoved(curves);
            ProbesOrientation = GetProbesOrientation();
        }
        /// <summary>
        /// Returns true when no orbit series exist. For series A, B and C where C has a different
        /// direction, the loop stops at C and returns false.
        /// </summary>
        private bool CanDisplayMachineReferenceDirection(IOrbitSeries series)
        {
            bool isMachineReferenceDirectionValid = true;
            IOrbitSeries orbitSeries0 = null;
            foreach (IOrbitSeries orbitSeries in AxisSystem.Curves.Select(c => c.Series).OfType<IOrbitSeries>())
            {
                if (orbitSeries0 == null)
                {
                    // The reference is fixed on the first iteration: the passed series if given,
                    // otherwise the first orbit series found.
                    orbitSeries0 = (series == null) ? orbitSeries : series;
                }

                if (!orbitSeries.OrbitSeriesConfiguration.IsMachineReferencedirectionSame(orbitSeries0.OrbitSeriesConfiguration))
                {
                    isMachineReferenceDirectionValid = false;
                    break;
                }
            }
            return isMachineReferenceDirectionValid;
        }
        private ReadOnlyDictionary<string, AngleValue> GetProbesOrientation()
        {
            ISeries[] seriesList = _axisSystem.PlotModel.Series.ToArray();

            // Matches each axis-system series id to the plot model series with that Id;
            // SingleOrDefault throws if two share an Id. Ids without a matching orbit series are
            // dropped. The query is lazy, so Any and First below run it again.
            IEnumerable<Dictionary<string, AngleValue>> dictionaries = _axisSystem.GetSeriesIds().Select(sid => seriesList.SingleOrDefault(s => s.Id == sid)).OfType<IOrbitSeries>().Select(s => s.OrbitSeriesConfiguration.ProbeOrientations);
            Dictionary<string, AngleValue> dictionary0 = null;
            bool allDictionariesAreIdentical = true;
            foreach (Dictionary<string, AngleValue> dictionary in dictionaries)
            {
                if (dictionary0 == null)
                {
                    // A copy of the first dictionary serves as the reference for ContentEquals.
                    dictionary0 = new Dictionary<string, AngleValue>(dictionary);
                }
                else if (!dictionary0.ContentEquals(dictionary))
                {
                    allDictionariesAreIdentical = false;
                    break;
                }
            }

            // No orbit series means no orientation, and null is returned rather than an empty
            // dictionary.
            if (!dictionaries.Any())
            {
                return null;
            }

            if (!allDictionariesAreIdentical)
            {
                throw new NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.OrbitChartProbeOrientationsInvalid);
            }

            // All dictionaries match, so the first one is wrapped as the shared read-only
            // orientation map.
            return new ReadOnlyDictionary<string, AngleValue>(dictionaries.First());
        }
    }
}

/*
 * Manages polar axis systems for a polar waveform plot, keeping one set per Y-axis mode and
 * applying each add, remove and clear to all three modes. Before adding, CheckSeriesInvertion
 * rejects waveforms whose axis-inversion flag differs from a reference series. Adding reuses a
 * polar system whose angular and radial axes match the series' rotation direction, inversion and
 * tacho orientation and whose curves all have compatible configurations. Otherwise it creates a
 * new system, attaches the angular axis, curve and amplitude axis, and registers the system once
 * it is filled. After a whole batch, the model re-checks its overlaid layout for each mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    internal class AxisSystemManager_PolarWaveformPlotModel : AxisSystemManagerBase
    {

        private readonly PolarWaveformPlotModel _polarWaveformPlotModel;

        #region Constructors & Destructor

        public AxisSystemManager_PolarWaveformPlotModel([NotNull] PolarWaveformPlotModel polarWaveformPlotModel)
        {
            _polarWaveformPlotModel = polarWaveformPlotModel ?? throw new ArgumentNullException(nameof(polarWaveformPlotModel));
        }

        #endregion

        #region Public methods

        public override void HandleBeforeSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // The inversion check runs before the base handler, so a mismatch throws before the
            // base handler runs.
            CheckSeriesInvertion(seriesList.OfType<IWaveformSeries>());
            base.HandleBeforeSeriesAdded(seriesList);
        }

        public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // An empty batch returns at once and also skips the layout checks in AddSeries.
            if (!seriesList.Any())
            {
                return;
            }

            AddSeries(seriesList.OfType<IWaveformSeries>());

        }

        /// <summary>
        /// Unlike the Cartesian managers, no grouping check follows the removal.
        /// </summary>
        public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            AxisSystemHelper.HandleSeriesRemoved(_polarWaveformPlotModel, seriesList, YAxisMode.Single);
            AxisSystemHelper.HandleSeriesRemoved(_polarWaveformPlotModel, seriesList, YAxisMode.GroupedByPhysicalQuantity);
            AxisSystemHelper.HandleSeriesRemoved(_polarWaveformPlotModel, seriesList, YAxisMode.OnePerCurve);
        }

        public override void HandleBeforeAllSeriesRemoved()
        {
        }

        public override void HandleAllSeriesRemoved()
        {
            HandleAllSeriesRemoved(YAxisMode.Single);
            HandleAllSeriesRemoved(YAxisMode.GroupedByPhysicalQuantity);
            HandleAllSeriesRemoved(YAxisMode.OnePerCurve);
        }

        public override void HandleBeforeDataCursorChanged()
        {
        }

        public override void HandleDataCursorChanged()
        {
        }

        #endregion

        #region Private methods

        private void HandleAllSeriesRemoved(YAxisMode yAxisMode)
        {
            _polarWaveformPlotModel.RemoveAllOverlaidAxisSystemElements(yAxisMode, true);
        }

        /// <summary>
        /// Returns the first polar system that either has no angular axis yet or matches the
        /// series, and only if every waveform curve it already holds has a compatible
        /// configuration. A system with no curves passes that check, because All is true on an
        /// empty sequence. Returns null when nothing fits.
        /// </summary>
        private PolarWaveformAxisSystem GetAxisSystem(YAxisMode axisMode, IWaveformSeries waveformSeries)
        {
            foreach (PolarWaveformAxisSystem axisSystem in _polarWaveformPlotModel.OverlaidAxisSystemElements[axisMode].OfType<PolarWaveformAxisSystem>())
            {
                if (axisSystem.AngularAxis == null || AreCompatible(axisSystem, waveformSeries))
                {
                    if (axisSystem.Curves.Select(c => c.Series).OfType<IWaveformSeries>().All(s => s.WaveformSeriesConfiguration.IsCompatibleWith(waveformSeries.WaveformSeriesConfiguration)))
                    { return axisSystem; }
                }
            }

            return null;
        }

        /// <summary>
        /// Only called with a non-null AngularAxis, which the caller's short-circuit ensures. All
        /// three conditions must hold, and a system with no radial axes passes the inversion
        /// condition.
        /// </summary>
        private static bool AreCompatible([NotNull] PolarWaveformAxisSystem axisSystem, [NotNull] IWaveformSeries waveformSeries)
        {
            return axisSystem.AngularAxis.RotationDirection == waveformSeries.WaveformSeriesConfiguration.RotationDirection
                   && axisSystem.RadialAxes.All(ra => ra.AxisInverted == waveformSeries.WaveformSeriesConfiguration.AxisInverted)
                   && axisSystem.AngularAxis.TachoOrientation == waveformSeries.WaveformSeriesConfiguration.TachoOrientation;
        }

        /// <summary>
        /// Every series is added to every mode first, and CheckOverlaidLayout then runs once per
        /// mode for the whole batch.
        /// </summary>
        private void AddSeries([NotNull][ItemNotNull] IEnumerable<IWaveformSeries> seriesList)
        {
            foreach (IWaveformSeries series in seriesList)
            {
                AddSeries(series, YAxisMode.Single);
                AddSeries(series, YAxisMode.GroupedByPhysicalQuantity);
                AddSeries(series, YAxisMode.OnePerCurve);
            }

            _polarWaveformPlotModel.CheckOverlaidLayout(YAxisMode.Single);
            _polarWaveformPlotModel.CheckOverlaidLayout(YAxisMode.GroupedByPhysicalQuantity);
            _polarWaveformPlotModel.CheckOverlaidLayout(YAxisMode.OnePerCurve);
        }

        private void CheckSeriesInvertion(IEnumerable<IWaveformSeries> serieList)
        {
            if (!serieList.Any())
            {
                return;
            }

            // The reference is the first waveform already in the model, or the first of the batch
            // when the model has none. Example: model holds A with inversion true and B arrives
            // with false, so it throws. Model empty and batch is C true, D false, so C is the
            // reference and D throws.
            IWaveformSeries firstSerie = _polarWaveformPlotModel.Series.OfType<IWaveformSeries>().FirstOrDefault();
            IEnumerable<IWaveformSeries> seriesToCompare;

            if (firstSerie == null)
            {
                firstSerie = serieList.First();
                seriesToCompare = serieList.Skip(1);
            }
            else
            {
                seriesToCompare = serieList;
            }

            foreach (IWaveformSeries waveformSerie in seriesToCompare)
            {
                if (waveformSerie.WaveformSeriesConfiguration.AxisInverted != firstSerie.WaveformSeriesConfiguration.AxisInverted)
                {
                    throw new ApplicationException(Resources.Error_InvalidAxisInversionValue);
                }
            }
        }

        private void AddSeries([NotNull] IWaveformSeries series, YAxisMode yAxisMode)
        {
            // A null result means no existing system fits, so a new one is created.
            PolarWaveformAxisSystem axisSystem = GetAxisSystem(yAxisMode, series);

            bool isNewAxisSystem = false;
            if (axisSystem == null)
            {
                axisSystem = new PolarWaveformAxisSystem(_polarWaveformPlotModel, SubAreaComponentType.PolarMain);
                isNewAxisSystem = true;
            }

            // A new system is registered only after this call, so it reaches the model with its
            // axes and curve already in place, while a reused system is already registered.
            AddSeriesToPolarChart(series, yAxisMode, axisSystem);

            if (isNewAxisSystem)
            {
                // Add the new axis system
                _polarWaveformPlotModel.AddOverlaidAxisSystemElements(new[] { axisSystem }, yAxisMode);
            }
        }


        private void AddSeriesToPolarChart(IWaveformSeries series, YAxisMode yAxisMode, PolarWaveformAxisSystem polarWaveformAxisSystem)
        {
            // A series without the model's angular dimension marks the system with an error state
            // and gets no curve, but a newly created system is still registered afterwards.
            if (!series.IsDimensionSupported(_polarWaveformPlotModel.AngularDimensionType))
            {
                polarWaveformAxisSystem.SetErrorState(series);
                return;
            }

            // The angular axis is attached before the curve, built from the model's template for
            // this mode, tacho orientation, rotation direction and origin setting.
            AddAngularAxisToAxisSystem(polarWaveformAxisSystem, yAxisMode, series.SeriesConfiguration);

            Curve curve = polarWaveformAxisSystem.CreateCurve(series, SeriesDimensionType.Amplitude, _polarWaveformPlotModel.AngularDimensionType, BaselineMode.Off, false);
            // Any existing limitation is cleared first, then the adapter is limited to the last
            // values along the angular dimension.
            curve.SeriesAdapter.ClearDataLimitation();
            curve.SeriesAdapter.SetLastValuesDataLimitation(_polarWaveformPlotModel.AngularDimensionType);

            var curveValueDimension = (CurveValueDimension)curve[SeriesDimensionType.Amplitude];
            curveValueDimension.ValueAxis = GetValueAxis(polarWaveformAxisSystem, yAxisMode, curveValueDimension, SubAreaComponentType.PolarMain, AxisId.PolarAmplitude, AxisType.ValueAxis);
            // The amplitude axis takes the series' inversion flag.
            curveValueDimension.ValueAxis.AxisInverted = series.SeriesConfiguration.AxisInverted;

            polarWaveformAxisSystem.AddAxisIfNotExist(AxisId.PolarAmplitude, curveValueDimension.ValueAxis);
            polarWaveformAxisSystem.AddCurve(curve);
        }


        private void AddAngularAxisToAxisSystem([NotNull] PolarWaveformAxisSystem polarAxisSystem, YAxisMode yAxisMode, ISeriesConfiguration seriesConfiguration)
        {
            AngularValueAxis axisTemplate = _polarWaveformPlotModel.GetAngularValueAxis(yAxisMode,
                seriesConfiguration.TachoOrientation,
                seriesConfiguration.RotationDirection,
                _polarWaveformPlotModel.OriginAtProbeLocation);

            // AddAxisIfNotExist keeps an angular axis already present, so a reused system keeps
            // its first template.
            polarAxisSystem.AddAxisIfNotExist(AxisId.PolarAngle, axisTemplate);
        }

        #endregion

        #region Dispose pattern

        public override void Dispose()
        {
        }

        #endregion
    }
}

/*
 * Turns long waveform series into CurveInfo descriptions and passes them in one batch to the
 * inherited AddCurves, with the baseline off and no slow roll compensation. Each description has
 * amplitude as its only Y dimension and an adapter bound to the model's X dimension. The typed
 * model reference is kept because the adapter needs that X dimension type.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal class AxisSystemManager_LongWaveformPlotModel : SeparatedCartesian2DPlotAxisSystemManager
    {
        private readonly LongWaveformPlotModel m_longWaveformPlotModel;

        #region Constructors & Destructor

        public AxisSystemManager_LongWaveformPlotModel([NotNull] LongWaveformPlotModel longWaveformPlotModel) : base(longWaveformPlotModel)
        {
            if (longWaveformPlotModel == null)
            {
                throw new System.ArgumentNullException(nameof(longWaveformPlotModel));
            }

            m_longWaveformPlotModel = longWaveformPlotModel;
        }

        #endregion

        #region Public methods

        public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // The same one-element arrays are shared by every CurveInfo in the batch.
            SeriesDimensionType[] allSupportedYSeriesDimensionTypes = { SeriesDimensionType.Amplitude };
            // The single entry keeps the default value of SubAreaComponentType, because the array
            // is never filled.
            SubAreaComponentType[] ss = new SubAreaComponentType[1];

            List<CurveInfo> curveInfos = new List<CurveInfo>();
            // Unlike OfType, Cast throws InvalidCastException as soon as a series is not an
            // ILongWaveformSeries, so every series passed here must be one.
            foreach (ILongWaveformSeries series in seriesList.Cast<ILongWaveformSeries>())
            {
                // Each series gets its own adapter, created against the model's X dimension type.
                CurveSeries1IndexAdapter curveSeries1IndexAdapter = new WaveformCurveSeriesAdapter(series, m_longWaveformPlotModel.XDimensionType);
                curveInfos.Add(new CurveInfo(series, allSupportedYSeriesDimensionTypes, ss, curveSeries1IndexAdapter));
            }

            AddCurves(curveInfos, BaselineMode.Off, false);
        }

        #endregion

        #region Dispose pattern

        public override void Dispose()
        {
        }

        #endregion


    }
}

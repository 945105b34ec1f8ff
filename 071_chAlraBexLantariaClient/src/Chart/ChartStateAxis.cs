using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Axis;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Represents a State axis on a chart.
    /// </summary>
    public class ChartStateAxis : ChartAxis
    {
        #region Record Fields

        /// <summary>
        /// Returns the associated <see cref="StateAxis"/>.
        /// </summary>
        public StateAxis StateAxis { get; }

        #endregion Record Fields

        #region Fields

        private bool _initialized;

        #endregion Fields

        #region Properties

        /// <seealso cref="ChartAxis.Axis"/>
        public override Axis Axis => StateAxis;

        /// <summary>
        /// Gets the range of the axis.
        /// </summary>
        public IReadOnlyFloatRange Range => StateAxis.Range;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartStateAxis"/> class with the specified arguments.
        /// </summary>
        /// <param name="chart">Contains the chart to which this axis will belong.</param>
        /// <param name="axisId">Contains the identifier of this axis in the chart.</param>
        /// <param name="stateAxis">Contains the axis system state axis to which this chart axis will belong.</param>
        /// <param name="axisIndex">Contains the index of this axis within the respective PlotData instance.</param>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">No axis adapter factory registered for the provided chart, axis identifier and axis index.</exception>
        public ChartStateAxis(Chart chart, AxisId axisId, StateAxis stateAxis, int axisIndex)
            : base(chart, axisId)
        {
            // The state axis is not null-checked here; Dispose allows for null but Initialize,
            // Range and GetTitle do not.
            StateAxis = stateAxis;

            AxisIndex = axisIndex;
        }

        #endregion Constructors

        #region Methods

        /// <seealso cref="ChartAxis.Initialize"/>
        public override void Initialize()
        {
            if (_initialized)
                return;

            // The adapter is loaded first because UpdateColor writes to the style that the adapter
            // displays.
            LoadAxisAdapter();

            UpdateColor();

            // Each series on the axis gets a colour handler so label colour follows series colour
            // changes.
            foreach (IDimension dimension in StateAxis.Dimensions)
                RegisterSeriesEvents(dimension.AxisSystemData.Series as IDataSeries);

            RegisterValueAxisEvents();

            // Set last, so a failure during setup lets a later call run the whole sequence again.
            _initialized = true;
        }

        /// <summary>
        /// Gets the title of this chart axis.
        /// </summary>
        public string GetTitle() => StateAxis.Title;

        /// <seealso cref="ChartAxis.Dispose"/>
        public override void Dispose()
        {
            base.Dispose();

            if (StateAxis != null)
            {
                UnregisterStateAxisEvents();

                // Mirrors the registration in Initialize so series do not keep references to a
                // disposed axis.
                foreach (IDimension dimension in StateAxis.Dimensions)
                    UnregisterSeriesEvents(dimension.AxisSystemData.Series as IDataSeries);
            }
        }

        /// <summary>
        /// Loads the axis adapter for this axis.
        /// </summary>
        protected override void LoadAxisAdapter()
        {
            IAxisAdapter stateAxisAdapter = AxisAdapterFactoryManager.Instance.CreateAxisAdapter<IAxisAdapter>(Chart, this, AxisIndex);
            // A null adapter is turned into NotSupportedException so the failure names this axis
            // type.
            if (stateAxisAdapter == null)
            {
                throw new System.NotSupportedException("No suitable axis adapter could be created for this axis of type " + GetType().FullName + ".");
            }
            // The adapter is initialized before it is stored, so AxisAdapter never holds an
            // uninitialized adapter.
            stateAxisAdapter.Initialize();
            AxisAdapter = stateAxisAdapter;
        }

        private void UpdateColor()
        {
            AxisSystem.AxisSystem axisSystem = Chart.AxisSystem;
            PlotModel plotModel = axisSystem.PlotModel;

            // Only dimensions from this chart's axis system count, and Distinct counts a series
            // shared by several dimensions once.
            IEnumerable<IDataSeries> stateAxisDataSeries = StateAxis.Dimensions
                .Where(d => d.AxisSystemData.AxisSystem == axisSystem)
                .Select(d => d.AxisSystemData.Series)
                .Distinct()
                .OfType<IDataSeries>();

            IEnumerable<IDataSeries> plotModelAxisSeries = plotModel.GetAxisSystemElementSeries(axisSystem, plotModel.YAxisMode);

            // Labels take the series colour only when exactly one series sits on this axis and the
            // plot holds more than one, e.g. 1 of 3 series; with one series overall or several on
            // this axis they stay black.
            Style.LabelColor = stateAxisDataSeries.Count() == 1 && plotModelAxisSeries.Count() > 1 ? stateAxisDataSeries.Single().Color : Color.Black;
        }

        private void RegisterSeriesEvents(IDataSeries series)
        {
            if (series == null)
                return;

            series.ColorChanged += OnSeriesColorChanged;
        }

        private void UnregisterSeriesEvents(IDataSeries series)
        {
            if (series == null)
                return;

            series.ColorChanged -= OnSeriesColorChanged;
        }

        private void RegisterValueAxisEvents()
        {
            StateAxis.DimensionAdded += OnStateAxisDimensionAdded;
            StateAxis.DimensionRemoved += OnStateAxisDimensionRemoved;
        }

        private void UnregisterStateAxisEvents()
        {
            StateAxis.DimensionAdded -= OnStateAxisDimensionAdded;
            StateAxis.DimensionRemoved -= OnStateAxisDimensionRemoved;
        }

        private void OnSeriesColorChanged(IDataSeries sender, System.EventArgs args) => UpdateColor();

        private void OnStateAxisDimensionAdded(AxisSystem.Axis sender, ch.AlraBex.Lantaria.EventArgs<IDimension> args)
        {
            // Colour is recalculated whenever dimensions change because the series count decides
            // between the series colour and black.
            UpdateColor();
            RegisterSeriesEvents(args.Data.AxisSystemData.Series as IDataSeries);
        }

        private void OnStateAxisDimensionRemoved(AxisSystem.Axis sender, ch.AlraBex.Lantaria.EventArgs<IDimension> args)
        {
            UpdateColor();
            UnregisterSeriesEvents(args.Data.AxisSystemData.Series as IDataSeries);
        }
        #endregion Methods
    }
}

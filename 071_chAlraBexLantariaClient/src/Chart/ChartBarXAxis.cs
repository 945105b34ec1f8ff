using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Represents the X axis of a bar chart.
    /// </summary>
    public class ChartBarXAxis : ChartValueAxisBase
    {

        #region Fields

        private IBarXAxisAdapter m_barXAxisAdapter;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartBarXAxis"/> class with the specified arguments.
        /// </summary>
        /// <param name="chart">Contains the reference to the chart to which this axis will belong.</param>
        /// <param name="axisId">Contains the identifier of this axis in the chart.</param>
        /// <param name="valueAxis">Contains the value axis of the axis system to which this chart axis will belong.</param>
        /// <exception cref="System.ArgumentException"><paramref name="valueAxis"/> is not a value axis.</exception>
        /// <exception cref="System.NotSupportedException"><paramref name="axisId"/> is not the expected identifier.</exception>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">No axis adapter factory registered for the provided chart, axis identifier and axis index.</exception>
        public ChartBarXAxis(Chart chart, AxisId axisId, ValueAxis valueAxis)
            : base(chart, axisId, valueAxis)
        {
            if (axisId != AxisId.CartesianX)
                throw new System.NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.AxisIdentifierNotSupportedExceptionMessage);
        }

        #endregion Constructors

        #region Methods

        /// <seealso cref="ChartAxis.Initialize"/>
        public override void Initialize()
        {
            if (Initialized)
                return;

            LoadAxisAdapter();
            // The adapter is only known after LoadAxisAdapter runs, so the cast must follow it and
            // a mismatch fails before any base setup is done.
            m_barXAxisAdapter = AxisAdapter as IBarXAxisAdapter;

            if (m_barXAxisAdapter == null)
                throw new System.NotSupportedException("The axis adapter must be of type " + typeof(IBarXAxisAdapter).FullName + ". Current axis adapter is of type " + (AxisAdapter == null ? "[null]" : AxisAdapter.GetType().FullName));

            // Base initialization comes after the adapter check, so a wrong adapter type leaves
            // this axis uninitialized and a later call retries.
            base.Initialize();

            // Colour and existing custom labels are pushed before events are hooked, so later
            // label changes arrive as increments on top of the initial set.
            UpdateColor();
            m_barXAxisAdapter.AddCustomLabels(ValueAxis.CustomLabels);
            RegisterValueAxisEvents();
        }

        /// <seealso cref="ChartAxis.Dispose"/>
        public override void Dispose()
        {
            // Handlers are detached before base disposal so no label event reaches the adapter
            // while it is being torn down.
            UnregisterValueAxisEvents();
            base.Dispose();
        }

        private void RegisterValueAxisEvents()
        {
            if (ValueAxis == null)
                return;

            ValueAxis.CustomLabelAdded += OnValueAxisCustomLabelAdded;
            ValueAxis.CustomLabelRemoved += OnValueAxisCustomLabelRemoved;
            ValueAxis.AllCustomLabelsRemoved += OnValueAxisAllCustomLabelsRemoved;
        }

        private void UnregisterValueAxisEvents()
        {
            if (ValueAxis == null)
                return;

            ValueAxis.CustomLabelAdded -= OnValueAxisCustomLabelAdded;
            ValueAxis.CustomLabelRemoved -= OnValueAxisCustomLabelRemoved;
            ValueAxis.AllCustomLabelsRemoved -= OnValueAxisAllCustomLabelsRemoved;
        }

        /// <summary>
        /// These handlers use the adapter without a null check; they are registered only after
        /// Initialize has set it.
        /// </summary>
        private void OnValueAxisCustomLabelAdded(ValueAxis sender, ValueAxisCustomLabelEventArgs args) => m_barXAxisAdapter.AddCustomLabel(args.CustomLabel);

        private void OnValueAxisCustomLabelRemoved(ValueAxis sender, ValueAxisCustomLabelEventArgs args) => m_barXAxisAdapter.RemoveCustomLabel(args.CustomLabel);

        private void OnValueAxisAllCustomLabelsRemoved(ValueAxis sender, System.EventArgs args) => m_barXAxisAdapter.ClearCustomLabels();

        #endregion Methods
    }
}

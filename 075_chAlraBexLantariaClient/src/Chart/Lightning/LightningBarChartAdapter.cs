/*
 * Keeps the bar thickness of a LightningChart bar view in step with the chart width and the number
 * of visible display columns. Data added to or removed from the axis system, and changes to the
 * chart width, all go through RequestRecalculateBarThickness. That method restarts a one-shot
 * timer, so a burst of events leads to a single recalculation 250 ms after the last one. A changed
 * thickness raises BarThicknessChanged inside a BeginUpdate/EndUpdate pair. Subscriptions made in
 * the constructor are removed again in Dispose.
 */
namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    using System;
    using System.Linq;

    public class LightningBarChartAdapter : LightningCartesian2DChartAdapter
    {
        /// <summary>
        /// Last seen client width; it starts at 0, so the first resize to a nonzero width triggers
        /// a recalculation.
        /// </summary>
        private int m_chartWidth;
        /// <summary>
        /// Created without a due time, so it stays idle until RequestRecalculateBarThickness arms
        /// it.
        /// </summary>
        private readonly System.Threading.Timer m_timer;

        public event EventHandler<LightningBarChartAdapter, EventArgs>? BarThicknessChanged;

        public int BarThickness
        {
            get => m_barThickness;
            private set
            {
                // Only a real change raises BarThicknessChanged.
                if (m_barThickness != value)
                {
                    m_barThickness = value;
                    NotifyBarThicknessChanged();
                }
            }
        }
        private int m_barThickness = 40;

        public LightningBarChartAdapter(BarChart barChart) : base(barChart)
        {
            m_timer = new System.Threading.Timer(OnTimerElapsed);

            InitializeLightningChart();
            RegisterLightningChartEvents();
            RegisterAxisSystemEvents();
        }

        public override void Dispose()
        {
            UnregisterAxisSystemEvents();
            UnregisterLightningChartEvents();

            // Handlers are removed first, so no further event can restart the timer after it is
            // disposed.
            m_timer.Dispose();

            base.Dispose();
        }

        private void InitializeLightningChart()
        {
            InvokeIfRequired(() =>
            {
                BeginUpdate();

                try
                {
                    LightningChart.ViewXY.BarViewOptions.Grouping = Arction.WinForms.Charting.BarsGrouping.OverLapped;
                    LightningChart.ViewXY.BarViewOptions.Stacking = Arction.WinForms.Charting.BarsStacking.None;
                }
                finally
                {
                    EndUpdate();
                }
            });
        }

        private void NotifyBarThicknessChanged()
        {
            InvokeIfRequired(() =>
            {
                BeginUpdate();

                try
                {
                    BarThicknessChanged?.Invoke(this, EventArgs.Empty);
                }
                finally
                {
                    EndUpdate();
                }
            });
        }

        private void RegisterLightningChartEvents()
        {
            LightningChart.SizeChanged += OnLightningChartSizeChanged;
        }

        private void RegisterAxisSystemEvents()
        {
            ((Client.AxisSystem.SingleDataAxisSystem)Chart.AxisSystem).SingleDataAdded += OnAxisSystemSingleDataAdded;
            ((Client.AxisSystem.SingleDataAxisSystem)Chart.AxisSystem).SingleDataRemoved += OnAxisSystemSingleDataRemoved;
        }

        private void UnregisterLightningChartEvents()
        {
            LightningChart.SizeChanged -= OnLightningChartSizeChanged;
        }

        private void UnregisterAxisSystemEvents()
        {
            ((Client.AxisSystem.SingleDataAxisSystem)Chart.AxisSystem).SingleDataAdded -= OnAxisSystemSingleDataAdded;
            ((Client.AxisSystem.SingleDataAxisSystem)Chart.AxisSystem).SingleDataRemoved -= OnAxisSystemSingleDataRemoved;
        }

        internal void RequestRecalculateBarThickness()
        {
            // An infinite period makes this a one-shot timer, and each call resets the countdown
            // to 250 ms.
            m_timer.Change(250, System.Threading.Timeout.Infinite);
        }

        private void RecalculateBarThickness()
        {
            // Visible data sharing a DisplayIndex share one column, so four visible data at
            // indices 0, 0, 1 and 2 give 3 columns.
            var iSubColumnCount = ((Client.AxisSystem.SingleDataAxisSystem)Chart.AxisSystem)
                .SingleDataList
                .Where(sd => sd.Visible)
                .Select(sd => sd.DisplayIndex)
                .Distinct()
                .Count();

            // With no visible data this avoids a division by zero, and the previous thickness is
            // kept.
            if (iSubColumnCount > 0)
            {
                // Integer division, for example (1000 - 100) / 2 / 3 = 150.
                BarThickness = (LightningChart.Size.Width - LightningChart.ViewXY.Margins.Size.Width) / 2 / iSubColumnCount;
            }
        }

        private void OnTimerElapsed(object? state)
        {
            RecalculateBarThickness();
        }

        private void OnAxisSystemSingleDataAdded(object? sender, Client.AxisSystem.SingleDataAddedEventArgs e)
        {
            RequestRecalculateBarThickness();
        }

        private void OnAxisSystemSingleDataRemoved(object? sender, Client.AxisSystem.SingleDataRemovedEventArgs e)
        {
            RequestRecalculateBarThickness();
        }

        private void OnLightningChartSizeChanged(object? sender, EventArgs e)
        {
            // Only width changes count; a resize that changes height alone does not trigger a
            // recalculation.
            if (m_chartWidth != LightningChart.ClientSize.Width)
            {
                m_chartWidth = LightningChart.ClientSize.Width;
                RequestRecalculateBarThickness();
            }
        }
    }
}

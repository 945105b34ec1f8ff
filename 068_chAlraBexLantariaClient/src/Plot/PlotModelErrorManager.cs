/*
 * Base class for plot error managers. It keeps the plot model and exposes it as a baseline model
 * when the model implements that interface. It subscribes to the model's events, so that a change
 * of series dimension type or of baseline mode triggers a full refresh through
 * UpdateErrorListAndNotifyChangeIfNeeded(null, false). Dispose removes those subscriptions before
 * the base disposal runs.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public abstract class PlotModelErrorManager : SeriesDocumentModelErrorManager
    {
        private readonly PlotModel m_plotModel;
        /// <summary>
        /// Stays null unless the model implements IBaselinePlotModel. Subclasses test it before
        /// running baseline checks.
        /// </summary>
        protected readonly IBaselinePlotModel BaselinePlotModel;

        protected PlotModelErrorManager(PlotModel model)
            : base(model)
        {
            m_plotModel = model;

            if (m_plotModel is IBaselinePlotModel)
            {
                BaselinePlotModel = m_plotModel as IBaselinePlotModel;
            }

            // The model's events hold a reference to this instance until Dispose unsubscribes.
            RegisterPlotModelEvents();
        }

        public override void Dispose()
        {
            UnRegisterPlotModelEvents();
            base.Dispose();
        }

        private void RegisterPlotModelEvents()
        {
            m_plotModel.SeriesDimensionTypeChanged += OnModelSeriesDimensionTypeChanged;
            if (BaselinePlotModel != null)
            {
                BaselinePlotModel.BaselineModeChanged += OnModelBaselineModeChanged;
            }
        }

        private void UnRegisterPlotModelEvents()
        {
            if (m_plotModel != null)
            {
                m_plotModel.SeriesDimensionTypeChanged -= OnModelSeriesDimensionTypeChanged;
            }

            if (BaselinePlotModel != null)
            {
                BaselinePlotModel.BaselineModeChanged -= OnModelBaselineModeChanged;
            }
        }

        private void OnModelSeriesDimensionTypeChanged(PlotModel sender, SeriesDimensionTypeChangedEventArgs args)
        {
            // Null selects every series, because a dimension change can affect all of them.
            UpdateErrorListAndNotifyChangeIfNeeded(null, false);
        }

        private void OnModelBaselineModeChanged(object sender, EventArgs args)
        {
            UpdateErrorListAndNotifyChangeIfNeeded(null, false);
        }
    }
}

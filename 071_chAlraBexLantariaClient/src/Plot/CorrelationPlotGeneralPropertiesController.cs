/*
 * Synchronises two correlation-plot settings, trend visibility and slow roll compensation, between
 * a properties pane and the plot's CorrelationPlotModel. ApplyChanges compares each pane value
 * with the model, formats an entry from a resource string for each difference, writes the value,
 * and logs one user action when anything changed. UpdateGui fills the pane from the model on the
 * pane's UI thread. It also shows or hides the slow roll setting according to whether the model
 * supports analysis parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class CorrelationPlotGeneralPropertiesController : IPlotPropertiesController
    {
        #region Private Fields

        private readonly CorrelationPlot m_correlationPlot;
        private readonly CorrelationPlotGeneralPropertiesPane m_pane;

        #endregion

        #region Construction and Finalization

        public CorrelationPlotGeneralPropertiesController(CorrelationPlot correlationPlot, CorrelationPlotGeneralPropertiesPane pane)
        {
            if (correlationPlot == null) throw new ArgumentNullException(nameof(correlationPlot));
            if (pane == null) throw new ArgumentNullException(nameof(pane));

            m_correlationPlot = correlationPlot;
            m_pane = pane;
        }

        #endregion
        
        #region Implementation of IPlotPropertiesController

        public void ApplyChanges()
        {
            // The cast requires a CorrelationPlotModel; any other model type throws
            // InvalidCastException.
            var plotModel = ((CorrelationPlotModel)m_correlationPlot.PlotViewModel.PlotModel);

            List<string> changes = new List<string>();

            bool showTrends = m_pane.ShowTrends;
            if (showTrends != plotModel.TrendsVisible)
            {
                // The resource format string receives the current model value as argument 0 and
                // the pane value as argument 1.
                changes.Add(string.Format(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.GeneralSettingsShowTrends, plotModel.TrendsVisible, showTrends));
            }
            // The value is written unconditionally; only the change entry depends on the
            // comparison.
            plotModel.TrendsVisible = showTrends;

            bool applySlowRollCompensation = m_pane.ApplySlowRollCompensation;
            if (applySlowRollCompensation != plotModel.ApplySlowRollCompensation)
            {
                changes.Add(string.Format(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.GeneralSettingsApplySRC, plotModel.ApplySlowRollCompensation, applySlowRollCompensation));
            }
            plotModel.ApplySlowRollCompensation = applySlowRollCompensation;

            //Log some user action to the Event Monitor:            
            if (changes.Any())
            {
                // The entries are joined with ", ", unlike the space-joined bar-plot entries.
                UserActionLogger.Log(
                    "Info.ViewSettings.CorrelationPlot.General.Change",
                    @"User modfied Correlation Plot general view settings on Plot ""{0}"" and changed setting(s): {1}",
                    plotModel.Name,
                    string.Join(", ", changes)
                );
            }
        }

        public void UpdateGui()
        {
            // The delegate reads the model's values when it executes, not when it is created.
            var correlationPlotModel = ((CorrelationPlotModel)m_correlationPlot.PlotViewModel.PlotModel);

            // Invoke if required otherwise run directly.
            Action action = new Action(() =>
            {
                m_pane.ShowTrends = correlationPlotModel.TrendsVisible;
                m_pane.ApplySlowRollCompensation = correlationPlotModel.ApplySlowRollCompensation;

                // If correlation plot doesn't support analysis params then don't show the
                // slow roll propery in general control page.
                m_pane.SupportsSlowRollCompensation = correlationPlotModel.SupportsAnalysisParameters;
            });

            // When called off the UI thread, BeginInvoke queues the update and returns at once.
            if (m_pane.InvokeRequired)
            {
                m_pane.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        public bool CheckErrors()
        {
            // Always reports no errors, so validation never blocks ApplyChanges for this pane.
            return false;
        }

        public void SetFocusToFirstFieldWithError()
        {
            //No user input on the pane.
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
        }

        #endregion
    }
}

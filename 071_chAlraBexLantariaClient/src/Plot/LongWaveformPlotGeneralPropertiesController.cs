/*
 * Keeps the ShowPoints option of a long waveform plot in step with its general properties pane.
 * ApplyChanges copies the pane value into the plot model and writes a user-action log record only
 * when the value changed. UpdateGui copies the model value back into the pane and moves that work
 * onto the pane's thread when needed. Both methods fetch the model from the plot's view model on
 * each call rather than caching it.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::ch.AlraBex.Lantaria.Logging;

    /// <seealso cref="ch.AlraBex.Lantaria.Client.Plot.IPlotPropertiesController" />
    public class LongWaveformPlotGeneralPropertiesController : IPlotPropertiesController
    {
        private readonly LongWaveformPlot m_longWaveformPlot;

        private readonly LongWaveformPlotGeneralPropertiesPane m_pane;

        /// <summary>
        /// Both arguments are required. Since the fields are readonly and checked here, every other
        /// member can use them without null checks.
        /// </summary>
        public LongWaveformPlotGeneralPropertiesController(LongWaveformPlot longWaveformPlot,
                                                           LongWaveformPlotGeneralPropertiesPane pane)
        {
            if (longWaveformPlot == null)
            {
                throw new ArgumentNullException(nameof(longWaveformPlot));
            }

            if (pane == null)
            {
                throw new ArgumentNullException(nameof(pane));
            }

            m_longWaveformPlot = longWaveformPlot;
            m_pane = pane;
        }


        #region Apply Changes

        public void ApplyChanges()
        {
            // The explicit cast throws InvalidCastException if the view model holds a different
            // plot model type.
            var plotModel = (LongWaveformPlotModel) m_longWaveformPlot.PlotViewModel.PlotModel;
            var sb = new List<string>();

            // The entry is built before the assignment because it must read the old model value.
            // For example, a model value of false and a pane value of true give the entry
            // ShowPoints:False->True. The model is then assigned even when nothing changed.
            var showPoints = m_pane.ShowPoints;
            if (showPoints != plotModel.ShowPoints)
            {
                sb.Add($"ShowPoints:{plotModel.ShowPoints}->{showPoints}");
            }

            plotModel.ShowPoints = showPoints;

            // Nothing is logged when the value is unchanged. The message joins entries with a
            // comma and a space, while the last argument joins them with a bare comma.
            if (sb.Any())
            {
                UserActionLogger.Log("LongWaveformPlot.PropertiesChanged",
                                     $"Changed values for plot {plotModel.Name}: {string.Join(", ", sb)}.",
                                     plotModel.Name,
                                     string.Join(",",
                                                 sb));
            }
        }

        #endregion


        #region Update GUI

        public void UpdateGui()
        {
            var longWaveformPlotModel =
                    (LongWaveformPlotModel) m_longWaveformPlot.PlotViewModel.PlotModel;
            Action invokeMethod = delegate
                                  {
                                      m_pane.ShowPoints = longWaveformPlotModel.ShowPoints;
                                  };

            // InvokeRequired is true when the call comes from a thread other than the pane's.
            // BeginInvoke then queues the update and returns without waiting, so the pane may
            // still show old values when UpdateGui returns.
            if (m_pane.InvokeRequired)
            {
                m_pane.BeginInvoke(invokeMethod);
            }
            else
            {
                invokeMethod();
            }
        }

        #endregion


        #region Check

        public bool CheckErrors()
        {
            // Validation is left entirely to the pane.
            return m_pane.CheckErrors();
        }

        public void SetFocusToFirstFieldWithError()
        {
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // nothing to do
        }

        #endregion
    }
}

/*
 * Synchronises six polar plot display options between the plot model and its general properties
 * pane: points, trends, labels, alarm limits, baseline mode and slow roll compensation.
 * ApplyChanges walks the options in a fixed order, collects an old-to-new entry for each pane
 * value that differs from the model, assigns every value to the model, and logs one user-action
 * record when at least one entry exists. UpdateGui copies the same options back to the pane
 * together with two capability flags. It runs those assignments on the pane's thread. The order of
 * entries in the log follows the order of the checks in ApplyChanges.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DataHandling;
    using global::ch.AlraBex.Lantaria.Logging;

    /// <summary>
    ///     <see cref="PolarPlotGeneralPropertiesController" />
    /// </summary>
    public class PolarPlotGeneralPropertiesController : IPlotPropertiesController
    {
        private readonly PolarPlot m_polarPlot;

        private readonly PolarPlotGeneralPropertiesPane m_pane;

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="PolarPlotGeneralPropertiesController" /> class.
        /// </summary>
        public PolarPlotGeneralPropertiesController(PolarPlot polarPlot, PolarPlotGeneralPropertiesPane pane)
        {
            // Null arguments throw ArgumentNullException, which guarantees that both readonly
            // fields are set for all later calls.
            if (polarPlot == null)
            {
                throw new ArgumentNullException(nameof(polarPlot));
            }

            if (pane == null)
            {
                throw new ArgumentNullException(nameof(pane));
            }

            m_polarPlot = polarPlot;
            m_pane = pane;
        }

        #endregion


        #region Apply Changes

        public void ApplyChanges()
        {
            // The explicit cast fails with InvalidCastException if the plot currently holds a
            // non-polar model.
            var plotModel = (PolarPlotModel) m_polarPlot.PlotViewModel.PlotModel;
            var sb = new List<string>();

            // The compare-then-record step has to precede the assignment, since the entry quotes
            // the model's previous value. Assignment is unconditional, so unchanged values are
            // written back too.
            var showPoints = m_pane.ShowPoints;
            if (showPoints != plotModel.ShowPoints)
            {
                sb.Add($"ShowPoints:{plotModel.ShowPoints}->{showPoints}");
            }

            plotModel.ShowPoints = showPoints;

            // The pane's ShowTrends is paired with the model's TrendsVisible. The entry uses the
            // pane name, for example ShowTrends:False->True.
            var showTrends = m_pane.ShowTrends;
            if (showTrends != plotModel.TrendsVisible)
            {
                sb.Add($"ShowTrends:{plotModel.TrendsVisible}->{showTrends}");
            }

            plotModel.TrendsVisible = showTrends;

            var showLabels = m_pane.ShowLabels;
            if (showLabels != plotModel.ShowLabels)
            {
                sb.Add($"ShowLabels:{plotModel.ShowLabels}->{showLabels}");
            }

            plotModel.ShowLabels = showLabels;

            // The pane's ShowAlarmLimits maps onto the model's TryShowAlarmLimits.
            var showAlarmLimits = m_pane.ShowAlarmLimits;
            if (showAlarmLimits != plotModel.TryShowAlarmLimits)
            {
                sb.Add($"ShowAlarmLimits:{plotModel.TryShowAlarmLimits}->{showAlarmLimits}");
            }

            plotModel.TryShowAlarmLimits = showAlarmLimits;

            var baseLineMode = m_pane.BaselineMode;
            if (baseLineMode != plotModel.BaselineMode)
            {
                sb.Add($"BaselineMode: {plotModel.BaselineMode} -> {baseLineMode}");
            }

            plotModel.BaselineMode = baseLineMode;

            // This entry is built from two concatenated interpolated strings. The result reads,
            // for example, ApplySlowRollCompensation: False -> True.
            var applySlowRollCompensation = m_pane.ApplySlowRollCompensation;
            if (applySlowRollCompensation != plotModel.ApplySlowRollCompensation)
            {
                sb.Add($"ApplySlowRollCompensation: {plotModel.ApplySlowRollCompensation} ->" +
                       $" {applySlowRollCompensation}");
            }

            plotModel.ApplySlowRollCompensation = applySlowRollCompensation;

            // This record uses different separators. The message joins entries with a single
            // space, so ShowPoints and ShowLabels changes read ShowPoints:False->True
            // ShowLabels:True->False. The detail argument joins them with a semicolon.
            if (sb.Any())
            {
                UserActionLogger.Log("PolarPlot.PropertiesChanged",
                                     $"Changed values for plot {plotModel.Name}: {string.Join(" ", sb)}.",
                                     plotModel.Name,
                                     string.Join(";",
                                                 sb));
            }
        }

        #endregion


        #region Update GUI

        public void UpdateGui()
        {
            var polarPlotModel = (PolarPlotModel) m_polarPlot.PlotViewModel.PlotModel;
            // The properties are read when the delegate runs, which may be later than this call
            // when it is queued. The pane's SupportsSlowRollCompensation is driven by the model's
            // SupportsAnalysisParameters. Both support flags flow only from model to pane.
            Action invokeMethod = delegate
                                  {
                                      m_pane.ShowPoints = polarPlotModel.ShowPoints;
                                      m_pane.ShowTrends = polarPlotModel.TrendsVisible;
                                      m_pane.ShowLabels = polarPlotModel.ShowLabels;
                                      m_pane.ShowAlarmLimits = polarPlotModel.TryShowAlarmLimits;
                                      m_pane.BaselineMode = polarPlotModel.BaselineMode;
                                      m_pane.ApplySlowRollCompensation = polarPlotModel.ApplySlowRollCompensation;
                                      m_pane.SupportsSlowRollCompensation = polarPlotModel.SupportsAnalysisParameters;
                                      m_pane.SupportsBaseLine = polarPlotModel.SupportsBaseline;
                                  };

            // BeginInvoke posts the delegate to the pane's thread without waiting for it.
            // Same-thread calls execute it directly.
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

        /// <summary>
        ///     Checks for any errors.
        /// </summary>
        public bool CheckErrors()
        {
            // Reports no errors without inspecting the pane.
            return false;
        }


        /// <summary>
        ///     Sets the focus to first field with error.
        /// </summary>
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

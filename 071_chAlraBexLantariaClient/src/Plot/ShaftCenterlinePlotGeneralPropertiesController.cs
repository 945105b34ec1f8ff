/*
 * Transfers seven shaft centerline plot settings between the plot model and its general properties
 * pane: baseline mode, trends, bearing clearance, labels, points, zero gap and plot origin.
 * ApplyChanges checks them in that order. For each one whose pane value differs from the model it
 * adds an old-to-new text entry, and it then writes the pane value into the model regardless. If
 * any entry was collected, one user-action log record lists them all. UpdateGui performs the
 * reverse copy plus two capability flags, and does so on the pane's thread. Both methods obtain
 * the model fresh from the plot's view model, so a replaced PlotModel is picked up on the next
 * call.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DataHandling;
    using global::ch.AlraBex.Lantaria.Logging;

    /// <summary>
    ///     <see cref="ShaftCenterlinePlotGeneralPropertiesController" />
    /// </summary>
    public class ShaftCenterlinePlotGeneralPropertiesController : IPlotPropertiesController
    {
        private readonly ShaftCenterlinePlot m_shaftCenterlinePlot;

        private readonly ShaftCenterlinePlotGeneralPropertiesPane m_pane;

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="ShaftCenterlinePlotGeneralPropertiesController" /> class.
        /// </summary>
        public ShaftCenterlinePlotGeneralPropertiesController(ShaftCenterlinePlot shaftCenterlinePlot,
                                                              ShaftCenterlinePlotGeneralPropertiesPane pane)
        {
            // Null checks on both inputs let every other method rely on the readonly fields being
            // set.
            if (shaftCenterlinePlot == null)
            {
                throw new ArgumentNullException(nameof(shaftCenterlinePlot));
            }

            if (pane == null)
            {
                throw new ArgumentNullException(nameof(pane));
            }

            m_shaftCenterlinePlot = shaftCenterlinePlot;
            m_pane = pane;
        }

        #endregion


        #region Apply Changes

        /// <summary>
        ///     Applies all changes from the GUI objects to the Settings and updates the plot.
        /// </summary>
        public void ApplyChanges()
        {
            // The explicit cast throws InvalidCastException if the view model holds something
            // other than a shaft centerline model.
            var plotModel = (ShaftCenterlinePlotModel) m_shaftCenterlinePlot.PlotViewModel.PlotModel;
            var sb = new List<string>();

            // Each setting reads the model value into its entry before overwriting it. Swapping
            // the two steps would make every entry show the new value on both sides.
            var baseLineMode = m_pane.BaselineMode;
            if (baseLineMode != plotModel.BaselineMode)
            {
                sb.Add($"BaselineMode: {plotModel.BaselineMode} -> {baseLineMode}");
            }

            plotModel.BaselineMode = baseLineMode;

            // The pane's ShowTrends maps to the model's TrendsVisible, and the entry is labelled
            // TrendsVisible.
            var showTrends = m_pane.ShowTrends;
            if (showTrends != plotModel.TrendsVisible)
            {
                sb.Add($"TrendsVisible:{plotModel.TrendsVisible}->{showTrends}");
            }

            plotModel.TrendsVisible = showTrends;

            // The pane's ShowBearingClearance maps to the model's TryShowBearingClearance.
            var showBearingClearance = m_pane.ShowBearingClearance;
            if (showBearingClearance != plotModel.TryShowBearingClearance)
            {
                sb.Add($"ShowBearingClearance:{plotModel.TryShowBearingClearance}->{showBearingClearance}");
            }

            plotModel.TryShowBearingClearance = showBearingClearance;

            var showLabels = m_pane.ShowLabels;
            if (showLabels != plotModel.ShowLabels)
            {
                sb.Add($"ShowLabels:{plotModel.ShowLabels}->{showLabels}");
            }

            plotModel.ShowLabels = showLabels;

            var showPoints = m_pane.ShowPoints;
            if (showPoints != plotModel.ShowPoints)
            {
                sb.Add($"ShowPoints:{plotModel.ShowPoints}->{showPoints}");
            }

            plotModel.ShowPoints = showPoints;

            // ZeroGap is compared with the != operator of its type. The entry relies on that
            // type's ToString, for example ZeroGap:a->b.
            var zeroGap = m_pane.ZeroGap;
            if (zeroGap != plotModel.ZeroGap)
            {
                sb.Add($"ZeroGap:{plotModel.ZeroGap}->{zeroGap}");
            }

            plotModel.ZeroGap = zeroGap;
            // The origin is read from the pane after the zero gap has been assigned. It is
            // compared, recorded and assigned the same way.
            var shaftCenterlinePlotOrigin = m_pane.ShaftCenterlinePlotOrigin;

            if (shaftCenterlinePlotOrigin != plotModel.ShaftCenterlinePlotOrigin)
            {
                sb.Add($"ShaftCenterlinePlotOrigin:{plotModel.ShaftCenterlinePlotOrigin}" +
                       $"->{shaftCenterlinePlotOrigin}");
            }

            plotModel.ShaftCenterlinePlotOrigin = shaftCenterlinePlotOrigin;

            // One log record is written only when something changed. The message separates entries
            // with a comma and a space, and the detail argument uses a bare comma.
            if (sb.Any())
            {
                UserActionLogger.Log("ShaftCenterlinePlot.PropertiesChanged",
                                     $"Changed values for plot {plotModel.Name}: {string.Join(", ", sb)}.",
                                     plotModel.Name,
                                     string.Join(",",
                                                 sb));
            }
        }

        #endregion


        #region Update GUI

        /// <summary>
        ///     Updates the GUI.
        /// </summary>
        public void UpdateGui()
        {
            var shaftCenterlinePlotModel =
                    (ShaftCenterlinePlotModel) m_shaftCenterlinePlot.PlotViewModel.PlotModel;
            // The model reference is captured on the calling thread, while its property values are
            // read when the delegate executes.
            Action invokeMethod = delegate
                                  {
                                      m_pane.BaselineMode = shaftCenterlinePlotModel.BaselineMode;
                                      m_pane.ShowTrends = shaftCenterlinePlotModel.TrendsVisible;
                                      m_pane.ShowBearingClearance =
                                              shaftCenterlinePlotModel.TryShowBearingClearance;
                                      m_pane.ShowLabels = shaftCenterlinePlotModel.ShowLabels;
                                      m_pane.ShowPoints = shaftCenterlinePlotModel.ShowPoints;
                                      m_pane.ZeroGap = shaftCenterlinePlotModel.ZeroGap;
                                      m_pane.ShaftCenterlinePlotOrigin =
                                              shaftCenterlinePlotModel.ShaftCenterlinePlotOrigin;
                                      // SupportsBaseLine and SupportsAnalysisParameters are only
                                      // written to the pane. ApplyChanges never reads them back.
                                      m_pane.SupportsBaseLine = shaftCenterlinePlotModel.SupportsBaseline;
                                      m_pane.SupportsAnalysisParameters =
                                              shaftCenterlinePlotModel.SupportsAnalysisParameters;
                                  };

            // If the caller is not on the pane's thread, BeginInvoke queues the update and returns
            // immediately. Otherwise it runs inline.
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
            // Returns false without asking the pane.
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

/*
 * Moves two display options of an orbit plot, waveform visibility and baseline mode, between the
 * plot model and its general properties pane. ApplyChanges reads each pane value, records an
 * old-to-new entry for each one that differs from the model, assigns it to the model, and then
 * writes one user-action log record if any entry exists. UpdateGui goes the other way and also
 * tells the pane whether the model supports a baseline. UpdateGui runs its pane writes on the
 * pane's thread.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DataHandling;
    using global::ch.AlraBex.Lantaria.Logging;

    /// <summary>
    ///     <see cref="OrbitPlotGeneralPropertiesController" />
    /// </summary>
    public class OrbitPlotGeneralPropertiesController : IPlotPropertiesController
    {
        private readonly OrbitPlot m_orbitPlot;

        private readonly OrbitPlotGeneralPropertiesPane m_pane;

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="OrbitPlotGeneralPropertiesController" /> class.
        /// </summary>
        /// <param name="orbitPlot">The orbit plot.</param>
        /// <param name="pane">The pane.</param>
        public OrbitPlotGeneralPropertiesController(OrbitPlot orbitPlot, OrbitPlotGeneralPropertiesPane pane)
        {
            // A null plot or pane is rejected here, so the readonly fields are non-null for the
            // object's whole life.
            if (orbitPlot == null)
            {
                throw new ArgumentNullException(nameof(orbitPlot));
            }

            if (pane == null)
            {
                throw new ArgumentNullException(nameof(pane));
            }

            m_orbitPlot = orbitPlot;
            m_pane = pane;
        }

        #endregion

        #region Apply Changes

        public void ApplyChanges()
        {
            // The cast throws InvalidCastException if the view model carries a plot model of
            // another type.
            var plotModel = (OrbitPlotModel) m_orbitPlot.PlotViewModel.PlotModel;
            var sb = new List<string>();

            // Each option compares and records before it assigns, because the entry needs the
            // model's old value. For example, visible true in the model and false in the pane
            // gives WaveformsVisible: True -> False.
            var waveformsVisible = m_pane.ShowWaveforms;
            if (waveformsVisible != plotModel.WaveformsVisible)
            {
                sb.Add($"WaveformsVisible: {plotModel.WaveformsVisible} -> {waveformsVisible}");
            }

            plotModel.WaveformsVisible = waveformsVisible;

            // Baseline mode is handled the same way. The model is assigned whether or not it
            // differed.
            var baseLineMode = m_pane.BaselineMode;
            if (baseLineMode != plotModel.BaselineMode)
            {
                sb.Add($"BaselineMode: {plotModel.BaselineMode} -> {baseLineMode}");
            }

            plotModel.BaselineMode = baseLineMode;

            // One record covers all changes. With both options changed, the message lists the two
            // entries separated by a comma and a space, and the detail argument separates them
            // with a bare comma.
            if (sb.Any())
            {
                UserActionLogger.Log("OrbitPlot.PropertiesChanged",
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
            var orbitPlotModel = (OrbitPlotModel) m_orbitPlot.PlotViewModel.PlotModel;
            // The model reference is captured now, but its properties are read only when the
            // delegate runs. SupportsBaseLine is only pushed to the pane and is never read back by
            // ApplyChanges.
            Action invokeMethod = delegate
                                  {
                                      m_pane.ShowWaveforms = orbitPlotModel.WaveformsVisible;
                                      m_pane.BaselineMode = orbitPlotModel.BaselineMode;
                                      m_pane.SupportsBaseLine = orbitPlotModel.SupportsBaseline;
                                  };

            // When called from another thread, BeginInvoke queues the delegate and returns at
            // once. Otherwise the delegate runs synchronously.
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
            // Returns false without consulting the pane.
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

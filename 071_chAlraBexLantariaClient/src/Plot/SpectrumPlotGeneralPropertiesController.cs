/*
 * Synchronises the amplitude, phase and baseline settings of a spectrum plot with its general
 * properties pane. ApplyChanges compares the three pane values against the model in that order and
 * collects an entry for each difference. It assigns all three to the model and logs one
 * user-action record when the list is not empty. UpdateGui writes the model's values and
 * capability flags into the pane on the pane's thread. It also enables or disables the baseline
 * control depending on peak hold. Error checking is delegated to the pane.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DataHandling;
    using global::ch.AlraBex.Lantaria.Logging;


    /// <summary>
    ///     <see cref="SpectrumPlotGeneralPropertiesController" />
    /// </summary>
    public class SpectrumPlotGeneralPropertiesController : IPlotPropertiesController
    {
        private readonly SpectrumPlot _spectrumPlot;
        private readonly SpectrumPlotGeneralPropertiesPane _pane;

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="SpectrumPlotGeneralPropertiesController" /> class.
        /// </summary>
        /// <param name="spectrumPlot">The plot.</param>
        /// <param name="pane">The pane.</param>
        public SpectrumPlotGeneralPropertiesController(SpectrumPlot spectrumPlot, SpectrumPlotGeneralPropertiesPane pane)
        {
            // The throw expressions reject null before assignment, so both readonly fields are
            // always set once construction succeeds.
            _spectrumPlot = spectrumPlot ?? throw new ArgumentNullException(nameof(spectrumPlot));
            _pane = pane ?? throw new ArgumentNullException(nameof(pane));
        }

        #endregion


        #region Apply Changes

        /// <summary>
        ///     Applies all changes from the GUI objects to the Settings and updates the plot.
        /// </summary>
        public void ApplyChanges()
        {
            // The explicit cast raises InvalidCastException if the view model holds a different
            // plot model type.
            var plotModel = (SpectrumPlotModel) _spectrumPlot.PlotViewModel.PlotModel;
            var sb = new List<string>();

            // The pane's ShowAmplitude is compared with the model's AmplitudeVisible before the
            // model is overwritten, because the entry quotes the old value. For example, true in
            // the model and false in the pane gives AmplitudeVisible:True->False.
            var amplitudeVisible = _pane.ShowAmplitude;
            if (amplitudeVisible != plotModel.AmplitudeVisible)
            {
                sb.Add($"AmplitudeVisible:{plotModel.AmplitudeVisible}->{amplitudeVisible}");
            }

            plotModel.AmplitudeVisible = amplitudeVisible;

            // Phase visibility follows the same pattern.
            var phaseVisible = _pane.ShowPhase;
            if (phaseVisible != plotModel.PhaseVisible)
            {
                sb.Add($"PhaseVisible:{plotModel.PhaseVisible}->{phaseVisible}");
            }

            plotModel.PhaseVisible = phaseVisible;

            // Baseline mode is recorded without spaces around the arrow, for example
            // BaselineMode:a->b, and assigned unconditionally.
            var baseLineMode = _pane.BaselineMode;
            if (baseLineMode != plotModel.BaselineMode)
            {
                sb.Add($"BaselineMode:{plotModel.BaselineMode}->{baseLineMode}");
            }

            plotModel.BaselineMode = baseLineMode;

            // Only a non-empty list produces a record. The message uses a comma and a space
            // between entries, and the detail argument uses a bare comma.
            if (sb.Any())
            {
                UserActionLogger.Log("SpectrumPlot.PropertiesChanged",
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
            var spectrumPlotModel = (SpectrumPlotModel) _spectrumPlot.PlotViewModel.PlotModel;
            // The model reference is taken now, but its properties are read when the delegate
            // runs, which may be later if it is queued.
            Action invokeMethod = delegate
                                  {
                                      _pane.ShowAmplitude = spectrumPlotModel.AmplitudeVisible;
                                      _pane.ShowPhase = spectrumPlotModel.PhaseVisible;
                                      _pane.BaselineMode = spectrumPlotModel.BaselineMode;
                                      // While the model is in peak hold, the baseline mode control
                                      // is disabled. With PeakHold false the control is enabled.
                                      _pane.BaselineModeEnabled = !spectrumPlotModel.PeakHold;
                                      // The pane's slow roll compensation capability follows the
                                      // model's SupportsAnalysisParameters.
                                      _pane.SupportsSlowRollCompensation =
                                              spectrumPlotModel.SupportsAnalysisParameters;
                                      _pane.SupportsBaseLine = spectrumPlotModel.SupportsBaseline;
                                  };

            // BeginInvoke queues the delegate on the pane's thread and does not wait. A call
            // already on that thread runs it directly.
            if (_pane.InvokeRequired)
            {
                _pane.BeginInvoke(invokeMethod);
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
            // The pane decides whether its fields are valid, and its result is returned unchanged.
            return _pane.CheckErrors();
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

/*
 * Synchronises two spectrogram plot options, point display and projection visibility, between the
 * plot model and its general properties pane. ApplyChanges compares each pane value with the model
 * and records an old-to-new entry when they differ. It then writes the value to the model, and
 * finally emits one user-action log record if any entry exists. UpdateGui copies the model values
 * into the pane on the pane's thread. Unlike the other controllers, it also fetches the model
 * inside that delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    ///     <see cref="SpectrogramPlotGeneralPropertiesController" />
    /// </summary>
    public class SpectrogramPlotGeneralPropertiesController : IPlotPropertiesController
    {
        private readonly SpectrogramPlot m_spectrogramPlot;

        private readonly SpectrogramPlotGeneralPropertiesPane m_pane;

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="SpectrogramPlotGeneralPropertiesController" /> class.
        /// </summary>
        public SpectrogramPlotGeneralPropertiesController(SpectrogramPlot spectrogramPlot,
                                                          SpectrogramPlotGeneralPropertiesPane pane)
        {
            // Both constructor arguments must be non-null. The readonly fields then hold valid
            // references for every later call.
            if (spectrogramPlot == null)
            {
                throw new ArgumentNullException(nameof(spectrogramPlot));
            }

            if (pane == null)
            {
                throw new ArgumentNullException(nameof(pane));
            }

            m_spectrogramPlot = spectrogramPlot;
            m_pane = pane;
        }

        #endregion


        #region Apply Changes

        /// <summary>
        ///     Applies all changes from the GUI objects to the Settings and updates the plot.
        /// </summary>
        public void ApplyChanges()
        {
            // The cast throws InvalidCastException if the current PlotModel is not a spectrogram
            // model.
            var plotModel = (SpectrogramPlotModel) m_spectrogramPlot.PlotViewModel.PlotModel;
            var sb = new List<string>();

            // Entries are formed before assignment so that they show the prior model value. For
            // example, true in the model and false in the pane gives ShowPoints:True->False.
            var showPoints = m_pane.ShowPoints;
            if (showPoints != plotModel.ShowPoints)
            {
                sb.Add($"ShowPoints:{plotModel.ShowPoints}->{showPoints}");
            }

            plotModel.ShowPoints = showPoints;

            // Projection visibility follows the same compare, record and assign sequence, and the
            // model is written even when unchanged.
            var projectionsVisible = m_pane.ProjectionsVisible;
            if (projectionsVisible != plotModel.ProjectionsVisible)
            {
                sb.Add($"ProjectionsVisible:{plotModel.ProjectionsVisible}->{projectionsVisible}");
            }

            plotModel.ProjectionsVisible = projectionsVisible;

            // The record is written under the event name shown here. The message joins entries
            // with a comma and a space, and the detail argument uses a bare comma.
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

        /// <summary>
        ///     Updates the GUI.
        /// </summary>
        public void UpdateGui()
        {
            // The cast sits inside the lambda. When the delegate is queued, the model is therefore
            // fetched on the pane's thread at execution time, and a PlotModel replaced in the
            // meantime is the one shown.
            Action invokeMethod = () =>
            {
                var spectrogramPlotModel =
                        (SpectrogramPlotModel) m_spectrogramPlot.PlotViewModel.PlotModel;
                m_pane.ShowPoints = spectrogramPlotModel.ShowPoints;
                m_pane.ProjectionsVisible = spectrogramPlotModel.ProjectionsVisible;
            };

            // BeginInvoke posts the lambda asynchronously when called off the pane's thread.
            // Otherwise it runs at once.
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

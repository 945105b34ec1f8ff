/*
 * Copies the general settings of a table plot between its model and the general properties pane,
 * in both directions. UpdateGui reads the model through the plot's view model and pushes all
 * twelve values into the pane, inside an action handed to the pane's InvokeIfRequired.
 * ApplyChanges reads the same twelve values back, writes each one to the model, and logs the ones
 * that differed. Error checking and focus handling are passed straight to the pane. The controller
 * keeps no state beyond the plot and pane given to the constructor, and Dispose has nothing to
 * release.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>Controls the <see cref="TablePlotPropertiesGeneralPane"/></summary>
    public class GeneralTablePlotPropertiesController : IPlotPropertiesController
    {
        /// <summary>
        /// Source of the model. The model is looked up through the view model again on every
        /// ApplyChanges and UpdateGui call rather than stored here.
        /// </summary>
        private readonly TablePlot m_tablePlot;

        /// <summary>
        /// Pane whose values are read in ApplyChanges and written in UpdateGui.
        /// </summary>
        private readonly TablePlotPropertiesGeneralPane m_pane;

        /// <summary>Creates a new instance of type <see cref="GeneralTablePlotPropertiesController"/>.</summary>
        /// <param name="tablePlot"></param>
        /// <param name="pane"></param>
        public GeneralTablePlotPropertiesController(TablePlot tablePlot, TablePlotPropertiesGeneralPane pane)
        {
            // Both arguments are required, so a null one fails here rather than at the first
            // ApplyChanges or UpdateGui call.
            if (tablePlot == null)
            {
                throw new ArgumentNullException(nameof(tablePlot));
            }

            if (pane == null)
            {
                throw new ArgumentNullException(nameof(pane));
            }

            m_tablePlot = tablePlot;
            m_pane = pane;
        }

        #region IPlotPropertiesController Members

        /// <see cref="IPlotPropertiesController.ApplyChanges"/>
        public void ApplyChanges()
        {
            // Returns without writing or logging anything when the pane reports no created handle,
            // so the model keeps its current values.
            if (!m_pane.IsHandleCreated)
            {
                return;
            }

            TablePlotModel plotModel = m_tablePlot.TablePlotViewModel.TablePlotModel;

            // Gets one entry for each property whose pane value differs from the model value, so
            // an apply with no differences logs nothing.
            System.Collections.Generic.List<string> logMessages = new System.Collections.Generic.List<string>();

            string name = m_pane.TablePlotName;
            if (name != plotModel.Name)
            {
                // Example: a rename from 'Pump A' to 'Pump B' adds the entry Name (Old='Pump A',
                // New='Pump B').
                logMessages.Add($"Name (Old='{plotModel.Name}', New='{name}')");
            }
            // The assignment runs even when the value is unchanged; only the logging depends on
            // the comparison.
            plotModel.Name = name;

            string title = m_pane.TablePlotTitle;
            if (title != plotModel.Title)
            {
                logMessages.Add($"Title (Old='{plotModel.Title}', New='{title}')");
            }
            plotModel.Title = title;

            bool alarmStateDisplayed = m_pane.AlarmStateDisplayed;
            if (alarmStateDisplayed != plotModel.TryShowAlarmState)
            {
                logMessages.Add($"AlarmStateDisplayed (Old='{plotModel.TryShowAlarmState}', New='{alarmStateDisplayed}')");
            }
            plotModel.TryShowAlarmState = alarmStateDisplayed;

            VisibleState phaseDisplayed = m_pane.PhaseDisplayed;
            if (phaseDisplayed != plotModel.PhaseVisible)
            {
                logMessages.Add($"PhaseDisplayed (Old='{plotModel.PhaseVisible}', New='{phaseDisplayed}')");
            }
            plotModel.PhaseVisible = phaseDisplayed;

            VisibleState frequencyDisplayed = m_pane.FrequencyDisplayed;
            if (frequencyDisplayed != plotModel.FrequencyVisible)
            {
                logMessages.Add($"FrequencyDisplayed (Old='{plotModel.FrequencyVisible}', New='{frequencyDisplayed}')");
            }
            plotModel.FrequencyVisible = frequencyDisplayed;

            VisibleState amplitudeDisplayed = m_pane.AmplitudeDisplayed;
            if (amplitudeDisplayed != plotModel.AmplitudeVisible)
            {
                logMessages.Add($"AmplitudeDisplayed (Old='{plotModel.AmplitudeVisible}', New='{amplitudeDisplayed}')");
            }
            plotModel.AmplitudeVisible = amplitudeDisplayed;

            TablePlotDisplayModeDefinition displayMode = m_pane.DisplayMode;
            // The static Equals is used instead of !=. It returns true when both sides are the
            // same or both are null, false when only one is null, and otherwise defers to the
            // definition's own Equals.
            if (!Equals(displayMode, plotModel.TablePlotDisplayMode))
            {
                logMessages.Add($"DisplayMode (Old='{plotModel.TablePlotDisplayMode}', New='{displayMode}')");
            }
            plotModel.TablePlotDisplayMode = displayMode;

            BaselineMode baselineMode = m_pane.BaselineMode;
            if (baselineMode != plotModel.BaselineMode)
            {
                logMessages.Add($"BaselineMode (Old='{plotModel.BaselineMode}', New='{baselineMode}')");
            }
            plotModel.BaselineMode = baselineMode;

            bool slowRollCompensationApplied = m_pane.ApplySlowRollCompensation;
            if (slowRollCompensationApplied != plotModel.ApplySlowRollCompensation)
            {
                logMessages.Add($"SlowRollCompensationApplied (Old='{plotModel.ApplySlowRollCompensation}', New='{slowRollCompensationApplied}')");
            }
            plotModel.ApplySlowRollCompensation = slowRollCompensationApplied;

            bool zeroGap = m_pane.ZeroGap;
            if (zeroGap != plotModel.ZeroGap)
            {
                logMessages.Add($"ZeroGap (Old='{plotModel.ZeroGap}', New='{zeroGap}')");
            }
            plotModel.ZeroGap = zeroGap;

            DataQualityFilter dataQualityFilter = m_pane.DataQualityFilter;
            if (dataQualityFilter != plotModel.DataQualityFilter)
            {
                logMessages.Add($"DataQualityFilter (Old='{plotModel.DataQualityFilter}', New='{dataQualityFilter}')");
            }
            plotModel.DataQualityFilter = dataQualityFilter;

            TimeSpan validityTimeout = m_pane.ValidityTimeout;
            if (validityTimeout != plotModel.ValidityTimeout)
            {
                logMessages.Add($"ValidityTimeout (Old='{plotModel.ValidityTimeout}', New='{validityTimeout}')");
            }
            plotModel.ValidityTimeout = validityTimeout;

            // Writes one log entry per apply, with all differences joined by ', '. The plot name
            // passed is the model's name after assignment, so a rename is logged under the new
            // name.
            if (logMessages.Any())
            {
                UserActionLogger.Log("TablePlotProperties", "EditTablePlot", plotModel.Name, string.Join(", ", logMessages));
            }
        }

        /// <see cref="IPlotPropertiesController.UpdateGui"/>
        public void UpdateGui()
        {
            TablePlotModel plotModel = m_tablePlot.TablePlotViewModel.TablePlotModel;
            // All pane assignments are grouped into one action so that they run together through
            // InvokeIfRequired. The model reference itself is taken before, on the calling thread.
            Action action = () =>
            {
                m_pane.TablePlotName = plotModel.Name;
                m_pane.TablePlotTitle = plotModel.Title;
                m_pane.AlarmStateDisplayed = plotModel.TryShowAlarmState;
                m_pane.PhaseDisplayed = plotModel.PhaseVisible;
                m_pane.FrequencyDisplayed = plotModel.FrequencyVisible;
                m_pane.AmplitudeDisplayed = plotModel.AmplitudeVisible;
                m_pane.DisplayMode = plotModel.TablePlotDisplayMode;
                m_pane.BaselineMode = plotModel.BaselineMode;
                m_pane.ApplySlowRollCompensation = plotModel.ApplySlowRollCompensation;
                m_pane.ZeroGap = plotModel.ZeroGap;
                m_pane.DataQualityFilter = plotModel.DataQualityFilter;
                m_pane.ValidityTimeout = plotModel.ValidityTimeout;
            };

            m_pane.InvokeIfRequired(action);
        }

        /// <see cref="IPlotPropertiesController.CheckErrors"/>
        public bool CheckErrors()
        {
            // Validation lives entirely in the pane; the controller adds no checks of its own.
            return m_pane.CheckErrors();
        }

        /// <see cref="IPlotPropertiesController.SetFocusToFirstFieldWithError"/>
        public void SetFocusToFirstFieldWithError()
        {
            m_pane.SetFocusToFirstFieldWithError();
        }

        #endregion

        #region IDisposable Members

        /// <summary />
        public void Dispose()
        {
        }

        #endregion
    }
}

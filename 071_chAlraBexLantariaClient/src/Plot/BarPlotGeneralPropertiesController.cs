/*
 * Copies the general bar-plot view settings between a properties pane and the plot's BarPlotModel,
 * in both directions. ApplyChanges reads each pane value and compares it with the model. Where a
 * value differs it records an "Name old -> new." entry. It then writes the value to the model and
 * logs one user action if any entry was recorded. UpdateGui pushes the model values back into the
 * pane, switching to the pane's UI thread when needed. CheckErrors defers to the pane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class BarPlotGeneralPropertiesController : IPlotPropertiesController
    {
        #region Private Fields

        private readonly BarPlot m_barPlot;
        private readonly BarPlotGeneralPropertiesPane m_pane;

        #endregion

        #region Construction and Finalization

        public BarPlotGeneralPropertiesController(BarPlot barPlot, BarPlotGeneralPropertiesPane pane)
        {
            if (barPlot == null) throw new ArgumentNullException(nameof(barPlot));
            if (pane == null) throw new ArgumentNullException(nameof(pane));

            m_barPlot = barPlot;
            m_pane = pane;
        }

        #endregion

        #region Implementation of IPlotPropertiesController

        public void ApplyChanges()
        {
            // The cast throws InvalidCastException unless the plot holds a BarPlotModel; this one
            // instance is both compared against and written to.
            BarPlotModel barPlotModel = (BarPlotModel) m_barPlot.PlotViewModel.PlotModel;

            // Gets one entry per setting whose value differs; when it stays empty, no user action
            // is logged.
            List<string> changes = new List<string>();

            bool showAmplitude = m_pane.ShowAmplitude;
            if (showAmplitude != barPlotModel.AmplitudeVisible)
            {
                // For example, model false and pane true records "AmplitudeVisible False ->
                // True.", since bool formats as False/True.
                changes.Add( $"{nameof(barPlotModel.AmplitudeVisible)} {barPlotModel.AmplitudeVisible} -> {showAmplitude}." );
            }
            // The value is assigned even when equal, so every model setter runs on every apply,
            // not only for changed settings.
            barPlotModel.AmplitudeVisible = showAmplitude;
            
            bool showPhase = m_pane.ShowPhase;
            if (showPhase != barPlotModel.PhaseVisible)
            {
                changes.Add( $"{nameof(barPlotModel.PhaseVisible)} {barPlotModel.PhaseVisible} -> {showPhase}." );
            }
            barPlotModel.PhaseVisible = showPhase;

            bool showFrequency = m_pane.ShowFrequency;
            if (showFrequency != barPlotModel.FrequencyVisible)
            {
                changes.Add( $"{nameof(barPlotModel.FrequencyVisible)} {barPlotModel.FrequencyVisible} -> {showFrequency}." );
            }
            barPlotModel.FrequencyVisible = showFrequency;
            
            bool showLabels = m_pane.ShowLabels;
            if (showLabels != barPlotModel.ShowLabels)
            {
                changes.Add( $"{nameof(barPlotModel.ShowLabels)} {barPlotModel.ShowLabels} -> {showLabels}." );
            }
            barPlotModel.ShowLabels = showLabels;

            bool applySlowRollCompensation = m_pane.ApplySlowRollCompensation;
            if (applySlowRollCompensation != barPlotModel.ApplySlowRollCompensation)
            {
                changes.Add( $"{nameof(barPlotModel.ApplySlowRollCompensation)} {barPlotModel.ApplySlowRollCompensation} -> {applySlowRollCompensation}." );
            }
            barPlotModel.ApplySlowRollCompensation = applySlowRollCompensation;

            ColorMode colorMode = m_pane.ColorMode;
            if (colorMode != barPlotModel.ColorMode)
            {
                changes.Add( $"{nameof(barPlotModel.ColorMode)} {barPlotModel.ColorMode} -> {colorMode}." );
            }
            barPlotModel.ColorMode = colorMode;

            System.Drawing.Color customBarColor = m_pane.CustomBarColor;
            // Color equality also compares name and known-colour state, so a named colour and the
            // same ARGB value built with FromArgb count as a change.
            if (customBarColor != barPlotModel.CustomBarColor)
            {
                changes.Add($"{nameof(barPlotModel.CustomBarColor)} {barPlotModel.CustomBarColor} -> {customBarColor}.");
            }
            barPlotModel.CustomBarColor = customBarColor;

            BaselineMode baselineMode = m_pane.BaselineMode;
            if (baselineMode != barPlotModel.BaselineMode)
            {
                changes.Add( $"{nameof(barPlotModel.BaselineMode)} {barPlotModel.BaselineMode} -> {baselineMode}." );
            }
            barPlotModel.BaselineMode = baselineMode;

            bool showAlarmLimits = m_pane.ShowAlarmLimits;
            // The pane's ShowAlarmLimits is stored in the model's TryShowAlarmLimits, and
            // UpdateGui maps it back the same way.
            if (showAlarmLimits != barPlotModel.TryShowAlarmLimits)
            {
                changes.Add( $"{nameof(barPlotModel.TryShowAlarmLimits)} {barPlotModel.TryShowAlarmLimits} -> {showAlarmLimits}." );
            }
            barPlotModel.TryShowAlarmLimits = showAlarmLimits;
            
            TimeSpan validityTimeout = m_pane.ValidityTimeout;
            if (validityTimeout != barPlotModel.ValidityTimeout)
            {
                // TimeSpan uses its default format here, e.g. "ValidityTimeout 00:00:30 ->
                // 00:01:00.".
                changes.Add( $"{nameof(barPlotModel.ValidityTimeout)} {barPlotModel.ValidityTimeout} -> {validityTimeout}." );
            }
            barPlotModel.ValidityTimeout = validityTimeout;

            //Log some user action to the Event Monitor:            
            if (changes.Any())
            {
                // The entries are joined with single spaces, because each one already ends in a
                // full stop.
                UserActionLogger.Log(
                    "Info.ViewSettings.BarPlot.General.Change", 
                    @"User modfied Bar Plot general view settings on Plot ""{0}"" and changed setting(s): {1}", 
                    barPlotModel.Name,
                    string.Join(" ", changes)
                );
            }
        }

        public void UpdateGui()
        {
            // Only the model reference is taken now; the delegate reads its property values when
            // it actually runs, which with BeginInvoke may be later.
            BarPlotModel barPlotModel = (BarPlotModel) m_barPlot.PlotViewModel.PlotModel;

            Action action = new Action(() =>
            {
                m_pane.ShowAmplitude = barPlotModel.AmplitudeVisible;
                m_pane.ShowPhase = barPlotModel.PhaseVisible;
                m_pane.ShowFrequency = barPlotModel.FrequencyVisible;
                m_pane.ShowLabels = barPlotModel.ShowLabels;
                m_pane.ApplySlowRollCompensation = barPlotModel.ApplySlowRollCompensation;
                m_pane.ColorMode = barPlotModel.ColorMode;
                m_pane.CustomBarColor = barPlotModel.CustomBarColor;
                m_pane.BaselineMode = barPlotModel.BaselineMode;
                m_pane.ShowAlarmLimits = barPlotModel.TryShowAlarmLimits;
                m_pane.ValidityTimeout = barPlotModel.ValidityTimeout;

                // The pane is always told slow roll compensation is unsupported, whatever the
                // model says, while the ApplySlowRollCompensation value is still copied both ways.
                m_pane.SupportsSlowRollCompensation = false;

                m_pane.SupportsBaseLine = barPlotModel.SupportsBaseline;
            });

            // InvokeRequired is true off the thread that owns the pane's handle; BeginInvoke only
            // queues the delegate, so this method can return before the pane shows the model
            // values.
            if (m_pane.InvokeRequired == true)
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
            return m_pane.CheckErrors();
        }

        public void SetFocusToFirstFieldWithError()
        {
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
        }

        #endregion
    }
}

/*
 * Creates the Lightning chart control hosted in a WinForms owner control. IsApplicable accepts
 * every plot, so only the argument checks in CreateChartControl can reject a request. The plot
 * does not reach the control.
 */
using System;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// <see cref="IChartControlFactory"/> implementation that creates Lightning based ChartControls.
    /// </summary>
    public class LightningChartControlFactory : IChartControlFactory
    {
        /// <inheritdoc />
        public bool IsApplicable(Plot.Plot plot)
        {
            // Returns true even for a null plot; the null check happens only in
            // CreateChartControl.
            return true;
        }

        /// <inheritdoc />
        public ChartControl CreateChartControl(Plot.Plot plot, System.Windows.Forms.Control owner, bool useHardwareAcceleration = false)
        {
            // Both null checks run before applicability and throw ArgumentNullException naming the
            // offending parameter.
            if (plot == null)
            {
                throw new ArgumentNullException("plot");
            }

            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }

            if (IsApplicable(plot))
            {
                // The hardware acceleration flag is forwarded unchanged and defaults to false when
                // the caller omits it.
                return new LightningChartControl(owner, useHardwareAcceleration);
            }
            else
            {
                throw new ArgumentException("Plot is not applicable.", "plot");
            }
        }

        /// <inheritdoc />
        public int GetFactoryPriority()
        {
            // Constant priority 1, the smallest value any factory in this folder returns.
            return 1;
        }
    }
}

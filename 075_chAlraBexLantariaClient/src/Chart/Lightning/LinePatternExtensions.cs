/*
 * Maps the chart's own line pattern enum to Arction's LinePattern by casting one fixed integer per
 * supported style, and throws ArgumentOutOfRangeException for any other value.
 */
using System;
using Arction.WinForms.Charting;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    internal static class LinePatternExtensions
    {
        public static LinePattern ToLightningLinePattern(this ChartSeriesLinePattern linePattern)
        {
            switch (linePattern)
            {
                case ChartSeriesLinePattern.Solid:
                    return (LinePattern)(-1);
                case ChartSeriesLinePattern.Dotted:
                    return (LinePattern)65535;
                case ChartSeriesLinePattern.Dash:
                    return (LinePattern)67092528;
                // Any ChartSeriesLinePattern value without its own case ends up here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(linePattern), linePattern, null);
            }
        }
    }
}

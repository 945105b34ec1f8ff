/*
 * Unwraps the polar axis held by a LightningPolarAmplitudeAxisAdapter from a general axis adapter,
 * and throws NotSupportedException when the adapter is of any other type.
 */
using System;
using Arction.WinForms.Charting.Axes;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    internal static class LightningPolarAmplitudeAxisAdapterExtensions
    {
        public static AxisPolar GetLightningAxisPolar(this IAxisAdapter axisAdapter)
        {
            if (axisAdapter is LightningPolarAmplitudeAxisAdapter polarAmplitudeAxisAdapter)
            {
                return polarAmplitudeAxisAdapter.LightningAxisPolar;
            }

            throw new NotSupportedException("The axis adapter is not a polar amplitude axis adapter.");
        }
    }
}

/*
 * Unwraps the XY axis held by a LightningAxisXyAdapter from a general axis adapter, and throws
 * NotSupportedException for any other adapter type.
 */
using System;
using Arction.WinForms.Charting.Axes;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    internal static class LightningAxisXyAdapterExtensions
    {
        public static AxisXYBase GetLightningAxisXy(this IAxisAdapter axisAdapter)
        {
            if (axisAdapter is LightningAxisXyAdapter axisXYBaseContainer)
            {
                return axisXYBaseContainer.LightningAxisXy;
            }

            throw new NotSupportedException("The axis adapter is not an XY axis adapter.");
        }
    }
}

/*
 * Unwraps the 3D axis held by a Lightning3DAxisAdapter from a general axis adapter, and throws
 * NotSupportedException for any other adapter type.
 */
using System;
using Arction.WinForms.Charting.Axes;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    internal static class Lightning3DAxisAdapterExtensions
    {
        public static Axis3DBase GetLightningAxis3D(this IAxisAdapter axisAdapter)
        {
            if (axisAdapter is Lightning3DAxisAdapter axis3DBaseContainer)
            {
                return axis3DBaseContainer.LightningAxis3DBase;
            }

            throw new NotSupportedException("The axis adapter is not a 3D axis adapter.");
        }
    }
}

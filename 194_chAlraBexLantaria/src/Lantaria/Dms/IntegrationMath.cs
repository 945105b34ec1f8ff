/*
 * Returns one over two pi raised to the given count, as a float.
 */
using System;

namespace Lantaria.Dms
{
    internal static class IntegrationMath
    {
        public static float GetIntegrationFactor(int integrationCount)
        {
            // Count 2 gives 1/(2π)² ≈ 0.0253; count 0 gives 1.
            return (float)(1.0 / Math.Pow(2 * Math.PI, integrationCount));
        }
    }
}

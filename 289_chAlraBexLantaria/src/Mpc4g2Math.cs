/*
 * Returns 1 / (2π)^n as a float, so n = 1 gives about 0.159 and n = 0 gives 1.
 */
using System;

namespace ch.AlraBex.Lantaria;

internal static class Mpc4g2Math
{
	public static float GetIntegrationFactor(int integrationCount)
	{
		return (float)(1d / Math.Pow(Math.PI * 2d, integrationCount));
	}
}

using System;

namespace ch.AlraBex.Lantaria.Client.Series;

/// <summary>
/// Provides static helper methods for rectifier-related calculations.
/// </summary>

public static class RectifierHelper
{
    /// <summary>
    /// Calculates the minimum and maximum values for Phase full-scale range based on the measurement <see cref="Unit"/> and <see cref="Rectifier"/>.
    /// </summary>
    /// <param name="unit">The measurement <see cref="Unit"/>.</param>
    /// <param name="rectifier">The <see cref="Rectifier"/>.</param>
    /// <param name="minValue">When this method returns, contains the minimum value for Phase full-scale range.</param>
    /// <param name="maxValue">When this method returns, contains the maximum value for Phase full-scale range.</param>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="rectifier"/> or <paramref name="unit"/> is <c>null</c>.</exception>
    /// <exception cref="NotSupportedException">Thrown when the specified rectifier is not supported.</exception>
    public static void GetPhaseFullDisplayRange(Unit unit, Rectifier rectifier, out float minValue, out float maxValue)
    {
        if (rectifier == null)
        {
            throw new ArgumentNullException(nameof(rectifier));
        }
        if (unit == null)
        {
            throw new ArgumentNullException(nameof(unit));
        }
        if (rectifier == SystemRectifierProvider.Phase.PhaseCosLagAllPositive || rectifier == SystemRectifierProvider.Phase.PhaseCosLeadAllPositive)
        {
            minValue = unit.ConvertFromReference(0.0f);
            maxValue = unit.ConvertFromReference(360.0f * (float) (Math.PI / 180.0));
        }
        else if (rectifier == SystemRectifierProvider.Phase.PhaseCosLagNegativeAndPositive || rectifier == SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive)
        {
            minValue = unit.ConvertFromReference(-180.0f * (float) (Math.PI / 180.0));
            maxValue = unit.ConvertFromReference(180.0f * (float) (Math.PI / 180.0));
        }
        else
        {
            throw new NotSupportedException($"The rectifier {rectifier} is not supported.");
        }
    }
}

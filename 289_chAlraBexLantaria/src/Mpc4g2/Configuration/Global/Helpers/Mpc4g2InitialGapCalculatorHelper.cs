/*
 * Computes initial gap limits for an X and a Y probe from their setpoint lists, a desired
 * expansion range and each probe's ramp angle. All inputs are converted to the default gap unit,
 * and the angles to radians, before any arithmetic. Each limit is a setpoint extreme shifted by an
 * expansion bound multiplied by the sine of the ramp angle. X limits subtract that shift and Y
 * limits add it, so the two ramps move in opposite directions.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Helpers;
public static class Mpc4g2InitialGapCalculatorHelper
{
    /// <summary>
    /// Example with setpoints X {1.0, 3.0}, Y {2.0, 4.0}, range 0.2 to 0.5 and both angles 30°
    /// (sine 0.5): the X upper limit is 1.0 − 0.1 = 0.9, the X lower limit is 3.0 − 0.25 = 2.75,
    /// the Y upper limit is 2.0 + 0.25 = 2.25 and the Y lower limit is 4.0 + 0.1 = 4.1.
    /// </summary>
    public static void GetInitialGapLimits(PhysicalValue[] xLimits, PhysicalValue[] yLimits, PhysicalValueRange desiredExpansionRange, PhysicalValue rampAngleX, PhysicalValue rampAngleY,
        out PhysicalValue xUpperInitialGapLimit, out PhysicalValue xLowerInitialGapLimit, out PhysicalValue yUpperInitialGapLimit, out PhysicalValue yLowerInitialGapLimit)
    {
        var destinationUnit = SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit;
        var xMinSP = xLimits.Min().ConvertTo(destinationUnit);
        var xMaxSP = xLimits.Max().ConvertTo(destinationUnit);
        var yMinSP = yLimits.Min().ConvertTo(destinationUnit);
        var yMaxSP = yLimits.Max().ConvertTo(destinationUnit);
        var xMinSPValue = xMinSP.Value;
        var xMaxSPVlaue = xMaxSP.Value;
        var yMinSPValue = yMinSP.Value;
        var yMaxSPValue = yMaxSP.Value;
        var defaultSPInterval = desiredExpansionRange.MinimumPhysicalValue.ConvertTo(destinationUnit).Value;
        var maxSPInterval = desiredExpansionRange.MaximumPhysicalValue.ConvertTo(destinationUnit).Value;
        var rampAngleXInRadian = rampAngleX.ConvertValueTo(SystemUnitsProvider.Units.Radian);
        var rampAngleYInRadian = rampAngleY.ConvertValueTo(SystemUnitsProvider.Units.Radian);

        // Upper limits take the smallest setpoint and lower limits take the largest; which
        // expansion bound each one uses differs between X and Y. Results are cast to float and
        // passed through Round(2).
        xUpperInitialGapLimit = new PhysicalValue((float)(xMinSPValue - defaultSPInterval * Math.Sin(rampAngleXInRadian)), destinationUnit, true).Round(2);
        xLowerInitialGapLimit = new PhysicalValue((float)(xMaxSPVlaue - maxSPInterval * Math.Sin(rampAngleXInRadian)), destinationUnit, true).Round(2);
        yUpperInitialGapLimit = new PhysicalValue((float)(yMinSPValue + maxSPInterval * Math.Sin(rampAngleYInRadian)), destinationUnit, true).Round(2);
        yLowerInitialGapLimit = new PhysicalValue((float)(yMaxSPValue + defaultSPInterval * Math.Sin(rampAngleYInRadian)), destinationUnit, true).Round(2);
    }
}

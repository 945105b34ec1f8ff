/*
 * Maps each scalar component dimension to its localized display text from the Mpc4g2 resources.
 * Orientation is shown with the angle text.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

using System;

using Localization.Packages.Vm600;

public static class ScalarComponentDimensionExtension
{
    #region Methods

    public static string GetScalarComponentDimensionText(this ScalarComponentDimension dimension)
    {
        switch(dimension)
        {
            case ScalarComponentDimension.Amplitude:
                return Mpc4g2.AmplitudeDimension;

            case ScalarComponentDimension.Frequency:
                return Mpc4g2.FrequencyDimension;

            case ScalarComponentDimension.Phase:
                return Mpc4g2.PhaseDimension;

            case ScalarComponentDimension.Orientation:
                return Mpc4g2.AngleDimension;

            case ScalarComponentDimension.X:
                return Mpc4g2.XDimension;

            case ScalarComponentDimension.Y:
                return Mpc4g2.YDimension;

            default:
                // Any value outside the six handled dimensions throws, so each new dimension needs
                // its own case here.
                throw new ArgumentOutOfRangeException(nameof(dimension), dimension, null);
        }
    }

    #endregion
}

/*
 * Converts hue, saturation and lightness to an opaque Color by the sextant method. The hue picks
 * one of six segments of the colour wheel; within that segment one channel sits at the maximum,
 * one at the minimum and one is interpolated.
 */
using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Utility;

public static class ColorHelper
{
    /// <summary>
    /// All inputs are fractions from 0 to 1; outside that range a channel can leave 0..255, and
    /// Convert.ToByte then throws OverflowException.
    /// </summary>
    public static Color HSL2Color(double hue, double saturation, double ligthness)
    {
        double rValue = ligthness;
        double gValue = ligthness;
        double bValue = ligthness;
        double maxValue = (ligthness <= 0.5) ? (ligthness * (1.0 + saturation)) : (ligthness + saturation - ligthness * saturation);
        // Lightness 0 gives maxValue 0, so the result stays black; saturation 0 makes max equal
        // min and yields a grey of the given lightness.
        if (maxValue > 0.0)
        {
            double minValue = ligthness + ligthness - maxValue;
            double saturationValue = (maxValue - minValue) / maxValue;
            hue *= 6.0;
            // Example: hue 1/3, saturation 1, lightness 0.5 gives max 1, min 0, sextant 2 and
            // fract 0, so red 0, green 1, blue 0. A hue of exactly 1 gives sextant 6, which no
            // case matches, so every channel keeps the lightness.
            int sextant = (int)hue;
            double fract = hue - sextant;
            double vsf = maxValue * saturationValue * fract;
            double mid1 = minValue + vsf;
            double mid2 = maxValue - vsf;
            switch (sextant)
            {
                case 0:
                    rValue = maxValue;
                    gValue = mid1;
                    bValue = minValue;
                    break;
                case 1:
                    rValue = mid2;
                    gValue = maxValue;
                    bValue = minValue;
                    break;
                case 2:
                    rValue = minValue;
                    gValue = maxValue;
                    bValue = mid1;
                    break;
                case 3:
                    rValue = minValue;
                    gValue = mid2;
                    bValue = maxValue;
                    break;
                case 4:
                    rValue = mid1;
                    gValue = minValue;
                    bValue = maxValue;
                    break;
                case 5:
                    rValue = maxValue;
                    gValue = minValue;
                    bValue = mid2;
                    break;
            }
        }
        // Convert.ToByte rounds to the nearest integer, so a 0.5 grey becomes 128 on each channel.
        return Color.FromArgb(Convert.ToByte(rValue * 255.0), Convert.ToByte(gValue * 255.0), Convert.ToByte(bValue * 255.0));
    }
}

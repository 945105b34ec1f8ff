/*
 * Maps the configuration's demodulation window type onto the signal library's window type, one
 * case per supported window. Undefined is rejected with NotSupportedException and any value
 * outside the listed cases with ArgumentOutOfRangeException, so callers never get a default
 * window.
 */
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using Zalveria.Signal;
using System;

namespace ch.AlraBex.Lantaria.Demodulation.PostProcessing;

public static class DemodulationWindowTypeExtensions
{
    public static TSignalWindowType ToTSignalWindowType(this DemodulationWindowType windowType)
    {
        return windowType switch
        {
            DemodulationWindowType.Undefined => throw new NotSupportedException(),
            DemodulationWindowType.Hanning => TSignalWindowType.Hann,
            DemodulationWindowType.Flattop => TSignalWindowType.FlatTop,
            DemodulationWindowType.Hamming => TSignalWindowType.Hamming,
            DemodulationWindowType.Rectangular => TSignalWindowType.wtRectangular,
            DemodulationWindowType.Blackman => TSignalWindowType.wtBlackman,
            DemodulationWindowType.BlackmanHarris => TSignalWindowType.wtBlackmanHarris,
            _ => throw new ArgumentOutOfRangeException(nameof(windowType), windowType, null),
        };
    }
}

/*
 * Enumerates frequency domain calculation methods with explicit, contiguous values from 0 to 22,
 * so each member's number does not depend on declaration order.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements;

    /// <summary>
    /// Zero is SingleFrequency, so an unset field of this type reads as SingleFrequency.
    /// </summary>
    public enum FrequencyDomainCalculationMethod
    {
        /// <summary>
        /// Single Frequency
        /// </summary>
        SingleFrequency = 0,

        /// <summary>
        /// Band
        /// </summary>
        Band = 1,

        /// <summary>
        /// Highest Peak
        /// </summary>
        HighestPeak = 2,

        /// <summary>
        /// Harmonics
        /// </summary>
        Harmonics = 3,

        OverallBand = 4,

        OverallBands = 5,

        Band1x = 6,

        Band2x = 7,

        TwelveLines = 8,

        AmplitudeFactor = 9,

        FilteredOverall = 10,

        FftSpectrum = 11,

        FftTotalAndBands = 12,

        Orders = 13,

        OrderNFiltering = 14,

        Gap = 15,

        AxialAGap = 16,

        AbsoluteLinePeak = 17,

        GsiLinePeakAC = 18,

        GsiBandRmsAC = 19,

        RealBandRms = 20,

        Horizontal = 21,

        HighPrecision = 22
    }

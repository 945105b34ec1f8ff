/*
 * Builds display strings for a spectrum's frequency resolution and its lower frequency bound,
 * branching on whether sampling is fixed-frequency or order-based.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using FrequencySpan = ch.AlraBex.Lantaria.Localization.Clients.Configurators.FrequencySpan;

namespace ch.AlraBex.Lantaria.Configurators.Common.Helper
{
    public static class SpectrumHelper
    {
        #region Public Methods

        public static string GetResolutionText(ISpectrumDataEntity spectrumDataEntity)
        {
            float resolutionValue;
            Unit resolutionUnit;

            var mode = spectrumDataEntity.Sampling.Mode;

            // Fixed frequency gives bandwidth per line in hertz, e.g. 1000 Hz over 400 lines gives
            // "2.500 Hz".
            if (mode.Equals(SamplingMode.FixedFrequency))
            {
                resolutionValue = spectrumDataEntity.Sampling.Bandwidth / spectrumDataEntity.LineCount;
                resolutionUnit = SystemUnitsProvider.Units.Hertz;
            }
            else
            {
                // Order mode divides the rate by 2.56 first, e.g. rate 256 gives 100, and over 400
                // lines gives 0.250 orders.
                resolutionValue = (spectrumDataEntity.Sampling.Rate / 2.56f) / spectrumDataEntity.LineCount;
                resolutionUnit = SystemUnitsProvider.Units.Orders;
            }

            return $"{resolutionValue:F3} {resolutionUnit.Symbol}";
        }

        public static string GetsLowFrequencyText(ISpectrumDataEntity spectrumDataEntity, bool highPassEnabled, PhysicalValue highPassCutOffFrequency)
        {
            // A full spectrum shows its bandwidth negated, or an empty string when there is no
            // bandwidth value.
            if (spectrumDataEntity.IsFullSpectrum)
            {
                var value = spectrumDataEntity.Sampling.BandwidthPhysicalValue;
                if (value != null)
                {
                    value = new PhysicalValue(-value.Value, value.Unit, true);
                    return value.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }

            // Outside fixed-frequency mode the bound is the DC label.
            if (!spectrumDataEntity.Sampling.Mode.Equals(SamplingMode.FixedFrequency))
            {
                return FrequencySpan.Dc;
            }

            if (highPassEnabled)
            {
                // With high-pass on, the cutoff's text is shown; a null cutoff yields null rather
                // than the DC label.
                return highPassCutOffFrequency?.ToString() ?? null;
            }
            else
            {
                return FrequencySpan.Dc;
            }
        }

        #endregion Public Methods
    }
}

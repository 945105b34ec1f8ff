/*
 * Supplies, for Xmx devices, the allowed rectifiers that go with a frequency-domain calculation
 * method and a boolean flag. Each instance builds a fixed table of six qualifier entries once.
 * IsApplicable lets callers choose this provider by device type. GetRectifiers picks the entry
 * that matches the given parameters, and GetHarmonicsRectifiers returns the high-precision entry.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public class XmxFrequencyDomainMeasurementQualifiersProvider : IFrequencyDomainMeasurementQualifiersProvider
    {
        /// <summary>
        /// Each entry pairs a calculation method and the flag with three rectifiers.
        /// SingleFrequency and Horizontal with the flag false get the LinePeak set (Rms, Peak,
        /// PeakPeak); every other entry gets the BandRms set (Rms, ScaledPeak, ScaledPeakPeak).
        /// Horizontal and HighPrecision have no entry with the flag true.
        /// </summary>
        private readonly List<FrequencyDomainMeasurementQualifiers> _measurementQualifiers = new List<FrequencyDomainMeasurementQualifiers>
        {
            new FrequencyDomainMeasurementQualifiers(
                FrequencyDomainCalculationMethod.SingleFrequency,
                false,
                new List<Rectifier>
                {
                    SystemRectifierProvider.FrequencyDomain.LinePeak.Rms,
                    SystemRectifierProvider.FrequencyDomain.LinePeak.Peak,
                    SystemRectifierProvider.FrequencyDomain.LinePeak.PeakPeak
                }),
            new FrequencyDomainMeasurementQualifiers(
                FrequencyDomainCalculationMethod.SingleFrequency,
                true,
                new List<Rectifier>
                {
                    SystemRectifierProvider.FrequencyDomain.BandRms.Rms,
                    SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak,
                    SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak
                }),
            new FrequencyDomainMeasurementQualifiers(
                FrequencyDomainCalculationMethod.RealBandRms,
                false,
                new List<Rectifier>
                {
                    SystemRectifierProvider.FrequencyDomain.BandRms.Rms,
                    SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak,
                    SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak
                }),
            new FrequencyDomainMeasurementQualifiers(
                FrequencyDomainCalculationMethod.RealBandRms,
                true,
                new List<Rectifier>
                {
                    SystemRectifierProvider.FrequencyDomain.BandRms.Rms,
                    SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak,
                    SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak
                }),
            new FrequencyDomainMeasurementQualifiers(
                FrequencyDomainCalculationMethod.Horizontal,
                false,
                new List<Rectifier>
                {
                    SystemRectifierProvider.FrequencyDomain.LinePeak.Rms,
                    SystemRectifierProvider.FrequencyDomain.LinePeak.Peak,
                    SystemRectifierProvider.FrequencyDomain.LinePeak.PeakPeak
                }),
            new FrequencyDomainMeasurementQualifiers(
                FrequencyDomainCalculationMethod.HighPrecision,
                false,
                new List<Rectifier>
                {
                    SystemRectifierProvider.FrequencyDomain.BandRms.Rms,
                    SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak,
                    SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak
                })
        };

        /// <summary>
        /// This is only a type test: any device implementing IXmxDevice qualifies, and a null
        /// device gives false.
        /// </summary>
        public bool IsApplicable(IDevice device) => device is IXmxDevice;

        public FrequencyDomainMeasurementQualifiers GetRectifiers(FrequencyDomainParameters parameters)
        {
            // Each entry's own IsApplicable does the matching. If several entries match, the
            // earliest one in the list wins, so the table's order matters. When no entry matches,
            // the result is null, and callers must handle that.
            return _measurementQualifiers.FirstOrDefault(mq => mq.IsApplicable(parameters));
        }

        public FrequencyDomainMeasurementQualifiers GetHarmonicsRectifiers()
        {
            // Single throws if the table holds no HighPrecision entry or more than one, so adding
            // a second HighPrecision entry breaks this call. The flag plays no part in this
            // lookup.
            return _measurementQualifiers.Single(mq => mq.CalculationMethod.Equals(FrequencyDomainCalculationMethod.HighPrecision));
        }
    }
}

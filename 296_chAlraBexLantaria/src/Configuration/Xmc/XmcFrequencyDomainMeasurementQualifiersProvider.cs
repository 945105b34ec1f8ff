/*
 * Supplies rectifier qualifiers for frequency-domain measurements, applicable only to XmcCard
 * devices. A fixed list holds a single qualifier set: the harmonics calculation method with band
 * RMS, ScaledPeak and ScaledPeakPeak rectifiers.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public class XmcFrequencyDomainMeasurementQualifiersProvider : IFrequencyDomainMeasurementQualifiersProvider
    {
        private readonly List<FrequencyDomainMeasurementQualifiers> _measurementQualifiers = new List<FrequencyDomainMeasurementQualifiers>
        {
            new FrequencyDomainMeasurementQualifiers(FrequencyDomainCalculationMethod.Harmonics, false, new List<Rectifier> { SystemRectifierProvider.FrequencyDomain.BandRms.Rms, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak })
        };

        public bool IsApplicable(IDevice device)
        {
            return device is XmcCard;
        }

        public FrequencyDomainMeasurementQualifiers GetRectifiers(FrequencyDomainParameters parameters)
        {
            // Returns the first qualifier set whose IsApplicable accepts the parameters, or null
            // when none does.
            return _measurementQualifiers.FirstOrDefault(mq => mq.IsApplicable(parameters));
        }

        public FrequencyDomainMeasurementQualifiers GetHarmonicsRectifiers()
        {
            // Single requires exactly one harmonics entry and throws if there is none or more than
            // one.
            return _measurementQualifiers.Single(mq => mq.CalculationMethod.Equals(FrequencyDomainCalculationMethod.Harmonics));
        }
    }
}

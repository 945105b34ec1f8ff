using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

using static ch.AlraBex.Lantaria.SystemRectifierProvider.FrequencyDomain;
using static ch.AlraBex.Lantaria.SystemRectifierProvider.FrequencyDomain.BandRms;

namespace ch.AlraBex.Lantaria.Configuration.Xtran.ProcessingBlocks
{
    /// <summary>
    /// Declares the frequency-domain rectifiers offered for DmsXtranModule devices; IsApplicable
    /// limits this provider to that module type.
    /// </summary>
    public class DmsXtranFrequencyDomainMeasurementQualifiersProvider : IFrequencyDomainMeasurementQualifiersProvider
    {
        /// <summary>
        /// Holds a single RMS entry, so GetHarmonicsRectifiers' Single call succeeds; adding a
        /// second RMS entry would make it throw.
        /// </summary>
        private readonly List<FrequencyDomainMeasurementQualifiers> _measurementQualifiers
            = new List<FrequencyDomainMeasurementQualifiers>
                  {
                      new FrequencyDomainMeasurementQualifiers(
                          FrequencyDomainCalculationMethod.Harmonics,
                          false,
                          new List<Rectifier> { Rms, ScaledPeak, ScaledPeakPeak })
                  };

        public bool IsApplicable(IDevice device)
        {
            return device is DmsXtranModule;
        }

        /// <summary>
        /// Returns null when no entry matches the parameters, so callers must handle a missing
        /// qualifier set.
        /// </summary>
        public FrequencyDomainMeasurementQualifiers GetRectifiers(FrequencyDomainParameters parameters)
        {
            return _measurementQualifiers.FirstOrDefault(mq => mq.IsApplicable(parameters));
        }

        /// <summary>
        ///     Returns a list of Rectifiers that should be used to auto-create
        ///     harmonic measurements. Using a separate method to return this list,
        ///     requires having a class implementing this interface for each device.
        ///     This is a little bit tedious, but avoids having a list of all devices
        ///     in the MeasurementHandler (third party plug-ins can introduce new devices).
        /// </summary>
        /// <returns>
        ///     Qualifiers that are used for Harmonics calculation.
        /// </returns>
        public FrequencyDomainMeasurementQualifiers GetHarmonicsRectifiers()
        {
            // Harmonics rectifiers are those calculated with the RMS
            return _measurementQualifiers.Single(
                mq => mq.CalculationMethod.Equals(FrequencyDomainCalculationMethod.Harmonics));
        }
    }
}

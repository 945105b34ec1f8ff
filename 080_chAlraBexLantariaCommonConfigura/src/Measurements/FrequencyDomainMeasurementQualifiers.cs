/*
 * Decides whether a set of frequency-domain qualifiers matches a given parameter object. The
 * qualifiers are a calculation method, an inversion flag and rectifiers, all fixed at
 * construction. IsApplicable switches on the runtime subtype of the parameters and compares only
 * the fields that subtype carries.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements
{
    public class FrequencyDomainMeasurementQualifiers
    {
        public FrequencyDomainCalculationMethod CalculationMethod
        {
            get;
        }

        public IEnumerable<Rectifier> Rectifiers
        {
            get;
        }

        public bool IsInverted
        {
            get;
        }

        public FrequencyDomainMeasurementQualifiers(FrequencyDomainCalculationMethod calculationMethod, bool isInverted, IEnumerable<Rectifier> rectifiers)
        {
            CalculationMethod = calculationMethod;
            // The caller's sequence reference is stored as is, with no null check.
            Rectifiers = rectifiers;
            IsInverted = isInverted;
        }

        /// <summary>
        /// Frequency and band parameters must match both the calculation method and IsInverted.
        /// Harmonics parameters compare only the calculation method, so inversion is ignored for
        /// them. Rectifiers never take part in the match. Null matches no type pattern, so null,
        /// like any other subtype, reaches the ArgumentException.
        /// </summary>
        public bool IsApplicable(FrequencyDomainParameters parameters)
        {
            switch (parameters)
            {
                case FrequencyDomainFrequencyParameters frequencyParameters:
                {
                    return CalculationMethod == frequencyParameters.CalculationMethod && IsInverted == frequencyParameters.IsInverted;
                }

                case FrequencyDomainBandsParameters bandsParameters:
                {
                    return CalculationMethod == bandsParameters.CalculationMethod && IsInverted == bandsParameters.IsInverted;
                }

                case FrequencyDomainHarmonicsParameters harmonics:
                {
                    return CalculationMethod == harmonics.CalculationMethod;
                }
            }

            throw new ArgumentException("Unknown parameter");
        }
    }
}

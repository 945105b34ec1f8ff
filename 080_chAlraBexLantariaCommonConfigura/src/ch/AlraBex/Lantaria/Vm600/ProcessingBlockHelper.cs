/*
 * Checks the frequency-domain measurements of a processing block against its sampling settings and
 * builds localized error messages that name the entities failing a check. There are two checks:
 * whether an entity's units suit the sampling mode (the Frequency group for fixed frequency, the
 * TrackedFrequency group for order tracking), and whether its frequencies lie inside the span the
 * acquisition covers. Both checks consider only active frequency-domain entities whose parameters
 * are FrequencyDomainParameters, and they cast those parameters by calculation method to single
 * frequency, harmonics or band parameters. The range check only reports entities whose units are
 * right, so an entity with wrong units appears in the unit list but never in the range list. The
 * message methods rerun a check and join the names found.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;
using ch.AlraBex.Lantaria.Common.Configuration.Protection;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Vm600
{
    public class ProcessingBlockHelper
    {
        /// <summary>
        /// Returns a new list of the entities whose units do not suit samplingMode, in input order;
        /// an empty input gives an empty list.
        /// </summary>
        public static IEnumerable<IDomainStaticDataEntity> GetDomainEntitiesWithInvalidUnits(SamplingMode samplingMode, IEnumerable<IDomainStaticDataEntity> domainStaticDataEntities)
        {
            var invalidUnitsDomainEntities = new List<IDomainStaticDataEntity>();

            // Filtering is lazy, so domainStaticDataEntities is enumerated once, by the foreach.
            var frequencyDomainEntities = domainStaticDataEntities.Where(sde => sde.IsActive && sde.DataEntityDomain == DataEntityDomain.FrequencyDomain);
            foreach (var frequencyDataEntity in frequencyDomainEntities)
            {
                // Entities whose parameters are null or of another type are skipped and never
                // reported.
                if (!(frequencyDataEntity.DomainParameters is FrequencyDomainParameters frequencyDomainParameters))
                    continue;

                // Here the flag becomes true when the unit check fails, and a true flag adds the
                // entity to the result.
                var isEntityValid = false;
                switch (frequencyDomainParameters.CalculationMethod)
                {
                    case FrequencyDomainCalculationMethod.SingleFrequency:
                        // The cast expects the parameters subtype to match the calculation method;
                        // a mismatch throws InvalidCastException.
                        var frequencyDomainFrequencyParameters = (FrequencyDomainFrequencyParameters)frequencyDataEntity.DomainParameters;
                        isEntityValid = !IsSingleFrequencyEntityWithValidUnits(samplingMode, frequencyDomainFrequencyParameters);
                        break;
                    case FrequencyDomainCalculationMethod.Harmonics:
                        var frequencyDomainHarmonicsParameters = (FrequencyDomainHarmonicsParameters)frequencyDataEntity.DomainParameters;
                        isEntityValid = !IsFrequencyHarmonicsEntityWithValidUnits(samplingMode, frequencyDomainHarmonicsParameters);
                        break;
                    // Band and HighestPeak both carry band parameters, so both are judged by the
                    // unit of BandRange.
                    case FrequencyDomainCalculationMethod.Band:
                    case FrequencyDomainCalculationMethod.HighestPeak:
                        var frequencyDomainBandsParameters = (FrequencyDomainBandsParameters)frequencyDataEntity.DomainParameters;
                        isEntityValid = !IsFrequencyBandEntityWithValidUnits(samplingMode, frequencyDomainBandsParameters);
                        break;
                    // Any other calculation method leaves the flag false, so such entities are
                    // never reported.
                    default:
                        break;
                }

                if (isEntityValid)
                    invalidUnitsDomainEntities.Add(frequencyDataEntity);
            }

            return invalidUnitsDomainEntities;
        }

        /// <summary>
        /// True when no entity is reported, which includes an empty input.
        /// </summary>
        public static bool AreDomainEntitiesUnitsValid(SamplingMode samplingMode, IEnumerable<IDomainStaticDataEntity> domainStaticDataEntities)
        {
            return !GetDomainEntitiesWithInvalidUnits(samplingMode, domainStaticDataEntities).Any();
        }

        /// <summary>
        /// Only FixedFrequency and OrderTracked have a message; any other mode throws
        /// ArgumentOutOfRangeException before any entity is examined. The names are recomputed and
        /// joined with the culture's list separator plus a space, so with a comma separator,
        /// entities A and B give "A, B".
        /// </summary>
        public static string GetDomainEntitiesUnitsInvalidErrorMessage(SamplingMode samplingMode, IEnumerable<IDomainStaticDataEntity> domainStaticDataEntities)
        {
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    return string.Format(ProcessingBlocks.FrequencyMeasurementConfiguredInOrdersAreNotSupportedIfAcquisitionModeIsFixedFrequency, string.Join(CultureInfo.CurrentCulture.TextInfo.ListSeparator + " ", GetDomainEntitiesWithInvalidUnits(samplingMode, domainStaticDataEntities).Select(e => e.Name)));

                case SamplingMode.OrderTracked:
                    return string.Format(ProcessingBlocks.FrequencyMeasurementMustBeConfiguredInOrdersIfAcquisitionModeIsOrderTracking, string.Join(CultureInfo.CurrentCulture.TextInfo.ListSeparator + " ", GetDomainEntitiesWithInvalidUnits(samplingMode, domainStaticDataEntities).Select(e => e.Name)));

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Monitoring owners pass isFullSpectrum through, while the protection overload below
        /// always uses false.
        /// </summary>
        public static string GetStaticDataEntitiesNotInRangeErrorMessage(IMonitoringSpectrumDataEntityOwner monitoringSpectrumDataEntityOwner, bool isFullSpectrum)
        {
            return GetStaticDataEntitiesNotInRangeErrorMessage(monitoringSpectrumDataEntityOwner.FrequencySpanParameters,
                                                               monitoringSpectrumDataEntityOwner.Sampling, monitoringSpectrumDataEntityOwner.DomainStaticDataEntities,
                                                               isFullSpectrum);
        }

        public static string GetStaticDataEntitiesNotInRangeErrorMessage(IProtectionSpectrumDataEntityOwner protectionSpectrumDataEntityOwner)
        {
            return GetStaticDataEntitiesNotInRangeErrorMessage(protectionSpectrumDataEntityOwner.FrequencySpanParameters,
                                                               protectionSpectrumDataEntityOwner.Sampling, protectionSpectrumDataEntityOwner.DomainStaticDataEntities,
                                                               false);
        }

        public static string GetStaticDataEntitiesNotInRangeErrorMessage(IFrequencySpan frequencySpanParameters, ISamplingSettings samplingSettings, IEnumerable<IDomainStaticDataEntity> domainStaticDataEntities, bool isFullSpectrum)
        {
            // Builds the message from the entities found out of range, joined the same way as in
            // the unit message.
            return string.Format(ProcessingBlocks.StaticDataEntitiesNotInFrequencySpanRange, string.Join(CultureInfo.CurrentCulture.TextInfo.ListSeparator + " ", GetEntitiesOutOfFrequencySpanRange(frequencySpanParameters, samplingSettings, domainStaticDataEntities, isFullSpectrum)?.Select(e => e.Name)));
        }

        public static bool AreStaticDataEntitiesInFrequencySpanRange(IFrequencySpan frequencySpanParameters, ISamplingSettings samplingSettings, IEnumerable<IDomainStaticDataEntity> domainStaticDataEntities, bool isFullSpectrum)
        {
            // True when no entity lies outside the span; an empty input gives true.
            return !GetEntitiesOutOfFrequencySpanRange(frequencySpanParameters, samplingSettings, domainStaticDataEntities, isFullSpectrum).Any();
        }

        /// <summary>
        /// Returns a new list of active frequency-domain entities with correct units whose
        /// frequencies reach outside the limits set by the sampling mode; an unsupported mode
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static IEnumerable<IDomainStaticDataEntity> GetEntitiesOutOfFrequencySpanRange(IFrequencySpan frequencySpanParameters, ISamplingSettings samplingSettings, IEnumerable<IDomainStaticDataEntity> domainStaticDataEntities, bool isFullSpectrum)
        {
            FloatRange frequencyLimits;
            switch (samplingSettings.Mode)
            {
                case SamplingMode.FixedFrequency:
                    // Fixed frequency: the span's lower and upper limits, both converted to their
                    // reference unit.
                    frequencyLimits = new FloatRange(frequencySpanParameters.LowerLimit.ConvertToReference().Value, frequencySpanParameters.UpperLimit.ConvertToReference().Value);
                    break;
                case SamplingMode.OrderTracked:
                    // Order tracking: from 0 up to the sampling bandwidth, taken as given without
                    // conversion.
                    frequencyLimits = new FloatRange(0, samplingSettings.Bandwidth);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // A full spectrum is mirrored around zero and the lower limit is dropped, so limits of
            // 10 to 1000 become -1000 to 1000.
            if (isFullSpectrum)
                frequencyLimits.Min = -frequencyLimits.Max;

            var invalidDomainEntities = new List<IDomainStaticDataEntity>();

            var frequencyDomainEntities = domainStaticDataEntities.Where(sde => sde.IsActive && sde.DataEntityDomain == DataEntityDomain.FrequencyDomain);
            foreach (var frequencyDataEntity in frequencyDomainEntities)
            {
                // As in the unit check, entities with null parameters or other parameter types are
                // skipped.
                if (!(frequencyDataEntity.DomainParameters is FrequencyDomainParameters frequencyDomainParameters))
                    continue;

                var isEntityValid = false;
                switch (frequencyDomainParameters.CalculationMethod)
                {
                    case FrequencyDomainCalculationMethod.SingleFrequency:
                        var frequencyDomainFrequencyParameters = (FrequencyDomainFrequencyParameters)frequencyDataEntity.DomainParameters;
                        // Because of the short-circuit, an entity with wrong units is not
                        // range-checked and is not reported here.
                        isEntityValid = IsSingleFrequencyEntityWithValidUnits(samplingSettings.Mode, frequencyDomainFrequencyParameters) &&
                                        IsFrequencyOutOfFrequencySpan(frequencyDomainFrequencyParameters, frequencyLimits);
                        break;
                    case FrequencyDomainCalculationMethod.Harmonics:
                        var frequencyDomainHarmonicsParameters = (FrequencyDomainHarmonicsParameters)frequencyDataEntity.DomainParameters;
                        isEntityValid = IsFrequencyHarmonicsEntityWithValidUnits(samplingSettings.Mode, frequencyDomainHarmonicsParameters) &&
                                        AreFrequencyHarmonicsOutOfFrequencySpan(frequencyDomainHarmonicsParameters, frequencyLimits);
                        break;
                    case FrequencyDomainCalculationMethod.Band:
                    case FrequencyDomainCalculationMethod.HighestPeak:
                        var frequencyDomainBandsParameters = (FrequencyDomainBandsParameters)frequencyDataEntity.DomainParameters;
                        isEntityValid = IsFrequencyBandEntityWithValidUnits(samplingSettings.Mode, frequencyDomainBandsParameters) &&
                                        IsFrequencyBandOutOfFrequencySpan(frequencyDomainBandsParameters, frequencyLimits);
                        break;
                    default:
                        break;
                }

                // Here the flag is true when the entity reaches outside the limits.
                if (isEntityValid)
                    invalidDomainEntities.Add(frequencyDataEntity);
            }

            return invalidDomainEntities;
        }

        /// <summary>
        /// Fixed frequency needs the Frequency units group and order tracking needs the
        /// TrackedFrequency group; other modes throw.
        /// </summary>
        private static bool IsSingleFrequencyEntityWithValidUnits(SamplingMode samplingMode, FrequencyDomainFrequencyParameters frequencyDomainFrequencyParameters)
        {
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    return frequencyDomainFrequencyParameters.Frequency.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.Frequency);
                case SamplingMode.OrderTracked:
                    return frequencyDomainFrequencyParameters.Frequency.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.TrackedFrequency);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Same rule as above, applied to the unit of the band range.
        /// </summary>
        private static bool IsFrequencyBandEntityWithValidUnits(SamplingMode samplingMode, FrequencyDomainBandsParameters frequencyDomainBandsParameters)
        {
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    return frequencyDomainBandsParameters.BandRange.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.Frequency);
                case SamplingMode.OrderTracked:
                    return frequencyDomainBandsParameters.BandRange.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.TrackedFrequency);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Both the main frequency and the sideband spacing must be in the required units group.
        /// </summary>
        private static bool IsFrequencyHarmonicsEntityWithValidUnits(SamplingMode samplingMode, FrequencyDomainHarmonicsParameters frequencyDomainHarmonicsParameters)
        {
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    return frequencyDomainHarmonicsParameters.MainFrequency.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.Frequency) &&
                           frequencyDomainHarmonicsParameters.SideBandsAt.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.Frequency);
                case SamplingMode.OrderTracked:
                    return frequencyDomainHarmonicsParameters.MainFrequency.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.TrackedFrequency) &&
                           frequencyDomainHarmonicsParameters.SideBandsAt.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.TrackedFrequency);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Comparisons are strict, so a value on a limit counts as inside: with limits of 0 to 500,
        /// 500 is inside and 500.1 is outside.
        /// </summary>
        private static bool IsFrequencyOutOfFrequencySpan(FrequencyDomainFrequencyParameters frequencyDomainFrequencyParameters, FloatRange frequencyLimits)
        {
            var frequencyValue = frequencyDomainFrequencyParameters.Frequency.ConvertToReference().Value;
            return (frequencyValue < frequencyLimits.Min) || (frequencyValue > frequencyLimits.Max);
        }

        /// <summary>
        /// A band counts as out when its lower end is below Min or its upper end is above Max, so a
        /// band that only partly overlaps the span is reported.
        /// </summary>
        private static bool IsFrequencyBandOutOfFrequencySpan(FrequencyDomainBandsParameters frequencyDomainBandsParameters, FloatRange frequencyLimits)
        {
            // Both band ends are converted to their reference unit, like the span limits in
            // fixed-frequency mode.
            var bandMinFrequencyValue = frequencyDomainBandsParameters.BandRange.MinimumPhysicalValue.ConvertToReference().Value;
            var bandMaxFrequencyValue = frequencyDomainBandsParameters.BandRange.MaximumPhysicalValue.ConvertToReference().Value;

            return (bandMinFrequencyValue < frequencyLimits.Min) || (bandMaxFrequencyValue > frequencyLimits.Max); ;
        }

        /// <summary>
        /// The covered range runs from the main frequency minus all sidebands up to the highest
        /// harmonic plus all sidebands: main 50, 3 harmonics and 2 sidebands at 5 give 40 to 160,
        /// which is out of range for limits of 0 to 150.
        /// </summary>
        private static bool AreFrequencyHarmonicsOutOfFrequencySpan(FrequencyDomainHarmonicsParameters frequencyDomainHarmonicsParameters, FloatRange frequencyLimits)
        {
            var mainFrequencyValue = frequencyDomainHarmonicsParameters.MainFrequency.ConvertToReference().Value;
            var sidebandsAtValue = frequencyDomainHarmonicsParameters.SideBandsAt.ConvertToReference().Value;

            // SideBands multiplies the spacing, so zero sidebands make the lowest value equal to
            // the main frequency.
            var calculatedMinValue = mainFrequencyValue - (frequencyDomainHarmonicsParameters.SideBands * sidebandsAtValue);
            // Multiplying by Harmonics takes the top harmonic as the main frequency times that
            // count; with Harmonics at zero, the upper end is only the sideband width.
            var calculatedMaxValue = mainFrequencyValue * frequencyDomainHarmonicsParameters.Harmonics + (frequencyDomainHarmonicsParameters.SideBands * sidebandsAtValue);

            return (calculatedMinValue < frequencyLimits.Min) || (calculatedMaxValue > frequencyLimits.Max); ;
        }
    }
}

/*
 * Holds five static, read-only measurement type identifiers. Each pairs a localized label from the
 * measurements package with a fixed Guid that is parsed once during type initialization.
 * MeasurementTypeIdentifierHelper returns these same instances rather than creating new ones, so
 * every caller gets one shared object per measurement type.
 */
using System;
using LocalizedMeasurements = ch.AlraBex.Lantaria.Localization.Packages.Common.Measurements;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements;

public static class MeasurementTypeIdentifierProvider
{
        /// <summary>
        /// Each literal must be well formed. Guid.Parse throws on a malformed string during static
        /// initialization, and that surfaces as a TypeInitializationException on first use of the
        /// class, which makes all five identifiers unavailable.
        /// </summary>
        public static readonly MeasurementTypeIdentifier TimeDomainIdentifier = new(LocalizedMeasurements.AddTimeDomain,
                                                                                    Guid.Parse("c9675d31-30f5-42cd-8cf9-fb0b4c30b8ae"));
        public static readonly MeasurementTypeIdentifier FrequencyDomainIdentifier =
                new(LocalizedMeasurements.AddFrequencyDomain, Guid.Parse("485a219a-141b-4db4-a10a-b53b7c342c99"));
        public static readonly MeasurementTypeIdentifier DcDomainIdentifier =
                new(LocalizedMeasurements.AddDcDomain, Guid.Parse("496a9cd4-498b-4ad6-9c19-d802126be15e"));

        public static readonly MeasurementTypeIdentifier UnfilteredOrbitMeasurementIdentifier =
                new(LocalizedMeasurements.AddUnfilteredOrbitMeasurement, Guid.Parse("19f72b01-08f7-466b-82bf-5ae473e27db8"));

        public static readonly MeasurementTypeIdentifier FilteredOrbitMeasurementIdentifier =
                new(LocalizedMeasurements.AddFilteredOrbitMeasurement, Guid.Parse("b8c91863-f612-4f62-a38b-b29a0c24e067"));
}

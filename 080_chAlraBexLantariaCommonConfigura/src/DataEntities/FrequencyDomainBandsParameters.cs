/*
 * Holds frequency-domain parameters for one band: an inversion flag and a band range, persisted on
 * top of the base frequency-domain definition. For the frequency dimension, the default display
 * bounds are the band's limits; amplitude, phase and orientation defer to the base class, and any
 * other dimension throws NotSupportedException.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
    public class FrequencyDomainBandsParameters : FrequencyDomainParameters, IInvertibleFrequencyDomainParameters
    {
        /// <summary>
        /// Stored under "FrequencyDomainBand"; properties that are not listed here come from the
        /// base frequency-domain definition.
        /// </summary>
        public static readonly PersistedElementDefinition<FrequencyDomainBandsParameters> PersistanceDefinition =
            new PersistedElementDefinition<FrequencyDomainBandsParameters>("FrequencyDomainBand",
                new ObjectDefinition<FrequencyDomainBandsParameters, bool>(
                    "IsInverted", f => f.IsInverted, (f, isInverted) => f.IsInverted = isInverted),
                new ObjectDefinition<FrequencyDomainBandsParameters, PhysicalValueRange>(
                    "BandRange", f => f.BandRange, (f, bandRange) => f.BandRange = bandRange),
                baseElementDefinition: FrequencyDomainParameters.PersistanceDefinition)
            {
                DefaultObjectCreator = () => new FrequencyDomainBandsParameters() //Empty constructor
            };

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public bool IsInverted
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        [LocalizedDisplayName(typeof(Localization.Common.Ranges), "BandRange")]
        public PhysicalValueRange BandRange
        {
            get { return GetValue<PhysicalValueRange>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Private, so outside this class objects can only be built through the public constructor;
        /// inside it, only the persistence creator uses this constructor.
        /// </summary>
        private FrequencyDomainBandsParameters()
        {
        }

        /// <summary>
        /// Default constructor for a FrequencyDomain system parameters
        /// </summary>
        public FrequencyDomainBandsParameters(FrequencyDomainCalculationMethod calculationMethod, Rectifier rectifier, PhysicalValue bandStart, PhysicalValue bandStop) :
            base(calculationMethod, rectifier)
        {
            // The stop value is converted into the start's unit, so the range holds one unit.
            // Example: a start of 100 Hz and a stop of 0.5 kHz give 100 to 500 Hz.
            BandRange = new PhysicalValueRange(bandStart.Value, bandStop.ConvertTo(bandStart.Unit).Value, bandStart.Unit);
        }

        public override PhysicalValue GetDefaultMinFullDisplayValue(ScalarComponentDimension scalarComponentDimension)
        {
            switch (scalarComponentDimension)
            {
                case ScalarComponentDimension.Amplitude:
                case ScalarComponentDimension.Phase:
                case ScalarComponentDimension.Orientation:
                    return base.GetDefaultMinFullDisplayValue(scalarComponentDimension);
                case ScalarComponentDimension.Frequency:
                    // Returns null when no band range has been set.
                    return BandRange?.MinimumPhysicalValue;
                default:
                    throw new NotSupportedException();
            }
        }

        public override PhysicalValue GetDefaultMaxFullDisplayValue(ScalarComponentDimension scalarComponentDimension)
        {
            switch (scalarComponentDimension)
            {
                case ScalarComponentDimension.Amplitude:
                case ScalarComponentDimension.Phase:
                case ScalarComponentDimension.Orientation:
                    return base.GetDefaultMaxFullDisplayValue(scalarComponentDimension);
                case ScalarComponentDimension.Frequency:
                    // The maximum mirrors the minimum: the band's upper limit, or null without a
                    // range.
                    return BandRange?.MaximumPhysicalValue;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}

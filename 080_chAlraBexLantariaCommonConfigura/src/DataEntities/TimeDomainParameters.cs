/*
 * Time-domain parameters that persist response time, decay time and averaging, with defaults of
 * 400 ms and 4700 ms. Only the amplitude dimension has a default display range. That range takes
 * the owner's waveform minimum or maximum and converts it with LantariaMath.GetIntegratedValue,
 * using IntegrationCount and the owner's high-pass cutoff frequency. Any other dimension throws
 * NotSupportedException, and a missing entity, owner or value gives null.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

using System;


using Helpers;

using ObjectDefinition.PropertyDefinition;

using Lantaria.Persistance.Definitions;

public class TimeDomainParameters : DomainParameters.DomainParameters, DomainParameters.IAveragingDomainParameters
{
    #region Persistance Definition

    public new static readonly PersistedElementDefinition<TimeDomainParameters> PersistanceDefinition;

    static TimeDomainParameters()
    {
        var persistedPaths = new IPropertyDefinition<TimeDomainParameters>[]
                                 {
                                     new ObjectDefinition<TimeDomainParameters, PhysicalValue>(nameof(ResponseTime), parameters => parameters.ResponseTime, (parameters, responseTime) => parameters.ResponseTime = responseTime),
                                     new ObjectDefinition<TimeDomainParameters, PhysicalValue>(nameof(DecayTime), parameters => parameters.DecayTime, (parameters, decayTime) => parameters.DecayTime = decayTime),
                                     new ObjectDefinition<TimeDomainParameters, DomainParameters.Averaging>(nameof(Averaging), parameters => parameters.Averaging, (parameters, averaging) => parameters.Averaging = averaging)
                                 };

        // The factory uses the public constructor, so an instance created on load starts with the
        // 400 ms and 4700 ms defaults.
        PersistanceDefinition = new PersistedElementDefinition<TimeDomainParameters>(nameof(TimeDomainParameters), persistedPaths, () => new TimeDomainParameters(), DomainParameters.DomainParameters.PersistanceDefinition);
    }

    #endregion

    #region Other

    [LocalizedDisplayName(typeof(Localization.Packages.Common.Measurements), "ResponseTime")]
    public PhysicalValue ResponseTime { get => GetValue<PhysicalValue>(); set => SetValue(value); }

    [LocalizedDisplayName(typeof(Localization.Packages.Common.Measurements), "DecayTime")]
    public PhysicalValue DecayTime { get => GetValue<PhysicalValue>(); set => SetValue(value); }

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public override DataEntityDomain DataEntityDomain => DataEntityDomain.TimeDomain;

    public DomainParameters.Averaging Averaging { get => GetValue<DomainParameters.Averaging>(); set => SetValue(value); }

    #endregion

    /// <summary>
    /// Sets the default response time of 400 ms and decay time of 4700 ms.
    /// </summary>
    public TimeDomainParameters()
    {
        ResponseTime = new PhysicalValue(400, SystemUnitsProvider.Units.Millisecond, true);
        DecayTime = new PhysicalValue(4700, SystemUnitsProvider.Units.Millisecond, true);
    }

    public override PhysicalValue GetDefaultMinFullDisplayValue(ScalarComponentDimension scalarComponentDimension)
    {
        switch(scalarComponentDimension)
        {
            case ScalarComponentDimension.Amplitude:
                // The minimum query passes the rectifier, while the maximum query does not.
                var defaultMinFullDisplayWaveform = StaticDataEntity?.EntityOwner?.GetMinFullDisplayValue(StaticDataEntity, Rectifier, true, true);
                if(defaultMinFullDisplayWaveform is null)
                {
                    return null;
                }

                // Unlike the frequency domain, which keeps only the unit at zero, here the owner's
                // value itself is converted; a missing owner passes a null cutoff frequency.
                return LantariaMath.GetIntegratedValue(IntegrationCount, StaticDataEntity?.EntityOwner?.HighPassCutOffFrequency, defaultMinFullDisplayWaveform);
            default:
                // Phase and orientation have no range here, unlike in the frequency domain.
                throw new NotSupportedException();
        }
    }

    public override PhysicalValue GetDefaultMaxFullDisplayValue(ScalarComponentDimension scalarComponentDimension)
    {
        switch(scalarComponentDimension)
        {
            case ScalarComponentDimension.Amplitude:
                var defaultMaxFullDisplayWaveform = StaticDataEntity?.EntityOwner?.GetMaxFullDisplayValue(StaticDataEntity, true, true);
                if(defaultMaxFullDisplayWaveform is null)
                {
                    return null;
                }

                // Converts the maximum the same way as the minimum, so both ends of the range use
                // the same integration count and cutoff.
                return LantariaMath.GetIntegratedValue(IntegrationCount, StaticDataEntity?.EntityOwner?.HighPassCutOffFrequency, defaultMaxFullDisplayWaveform);
            default:
                throw new NotSupportedException();
        }
    }
}

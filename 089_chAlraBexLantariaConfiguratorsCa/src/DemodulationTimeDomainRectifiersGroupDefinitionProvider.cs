/*
 * Provides the time-domain rectifier groups for demodulation provider owners. A static dictionary
 * maps each group, taken from a system rectifier's Definition.Group, to the rectifiers offered in
 * that group. The true-RMS group gets four rectifiers: RMS, scaled peak, scaled peak-peak and
 * scaled average. The true-peak, true-peak-peak and true-average groups get one each. Callers
 * check IsApplicable, list the groups and then look up the rectifiers for a chosen group.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Rectifiers;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Demodulation;

/// <summary>
/// Rectifier configuration for data entity domain owner demodulation provider <see cref="IDataEntityDomainOwnerDemodulationProvider"/>.
/// </summary>
public class DemodulationTimeDomainRectifiersGroupDefinitionProvider : ITimeDomainRectifiersGroupDefinitionProvider
{
    #region Implementation of ITimeDomainRectifiersGroupDefinitionProvider

    /// <inheritdoc />
    public bool IsApplicable(IDataEntityOwner dataEntityOwner)
    {
        // The only check is the owner's type. No other property is looked at.
        return dataEntityOwner is IDataEntityDomainOwnerDemodulationProvider;
    }

    #endregion

    /// <summary>
    /// Static, so all instances share the one read-only table. Each key is read from the group of
    /// the first rectifier in its list.
    /// </summary>
    private static readonly Dictionary<RectifierGroupDefinition,IEnumerable<Rectifier>> _rectifierGroupDefinitions = new()
    {
        { SystemRectifierProvider.TimeDomain.TrueRms.Rms.Definition.Group, new[] { SystemRectifierProvider.TimeDomain.TrueRms.Rms, SystemRectifierProvider.TimeDomain.TrueRms.ScaledPeak, SystemRectifierProvider.TimeDomain.TrueRms.ScaledPeakPeak, SystemRectifierProvider.TimeDomain.TrueRms.ScaledAverage } },
        { SystemRectifierProvider.TimeDomain.TruePeak.Peak.Definition.Group, new[] { SystemRectifierProvider.TimeDomain.TruePeak.Peak } },
        { SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak.Definition.Group, new[] { SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak } },
        { SystemRectifierProvider.TimeDomain.TrueAverage.Average.Definition.Group, new[] { SystemRectifierProvider.TimeDomain.TrueAverage.Average } },
    };


    #region Implementation of ITimeDomainRectifiersGroupDefinitionProvider

    /// <inheritdoc />
    public IEnumerable<RectifierGroupDefinition> GetRectifierGroups()
    {
        // Returns the dictionary's key collection directly, in the order the Dictionary enumerates
        // it.
        return _rectifierGroupDefinitions.Keys;
    }

    /// <inheritdoc />
    public IEnumerable<Rectifier> GetRectifiers(RectifierGroupDefinition rectifierGroup)
    {
        // Uses the indexer, so a group that is not one of the four keys throws
        // KeyNotFoundException.
        return _rectifierGroupDefinitions[rectifierGroup];
    }

    #endregion
}

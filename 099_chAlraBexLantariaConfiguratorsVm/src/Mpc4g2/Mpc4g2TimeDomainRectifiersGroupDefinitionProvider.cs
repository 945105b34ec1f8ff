/*
 * Tells which time-domain rectifier groups, and which rectifiers in each group, are offered for
 * Mpc4g2 data entity owners. IsApplicable filters owners by interface, and the other two methods
 * read a fixed table built once per instance.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Rectifiers;
using System.Collections.Generic;

public class Mpc4g2TimeDomainRectifiersGroupDefinitionProvider
    : ITimeDomainRectifiersGroupDefinitionProvider
{
    public bool IsApplicable(IDataEntityOwner dataEntityOwner) => dataEntityOwner is IMpc4g2DataEntityOwner;

    public IEnumerable<RectifierGroupDefinition> GetRectifierGroups() => _rectifierGroupDefinitions.Keys;
    /// <summary>
    /// Passing a group that is not one of the four keys makes the dictionary indexer throw
    /// KeyNotFoundException.
    /// </summary>
    public IEnumerable<Rectifier> GetRectifiers(RectifierGroupDefinition rectifierGroup) => _rectifierGroupDefinitions[rectifierGroup];
    
    /// <summary>
    /// Each key is the group of its entry's first rectifier. The true-RMS group lists four
    /// rectifiers (RMS plus scaled peak, scaled peak-peak and scaled average), and the other groups
    /// list one each. Two equal keys would make the initializer throw at construction.
    /// </summary>
    private readonly Dictionary<RectifierGroupDefinition, IEnumerable<Rectifier>> _rectifierGroupDefinitions = new()
    {
        { SystemRectifierProvider.TimeDomain.TrueRms.Rms.Definition.Group, new []
            {
                SystemRectifierProvider.TimeDomain.TrueRms.Rms, SystemRectifierProvider.TimeDomain.TrueRms.ScaledPeak,
                SystemRectifierProvider.TimeDomain.TrueRms.ScaledPeakPeak, SystemRectifierProvider.TimeDomain.TrueRms.ScaledAverage,
            } },
        { SystemRectifierProvider.TimeDomain.TruePeak.Peak.Definition.Group, new []
            {
                SystemRectifierProvider.TimeDomain.TruePeak.Peak,
            } },
        { SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak.Definition.Group, new []
            {
                SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak,
            } },
        { SystemRectifierProvider.TimeDomain.TrueAverage.Average.Definition.Group, new []
            {
                SystemRectifierProvider.TimeDomain.TrueAverage.Average,
            } },
    };
}

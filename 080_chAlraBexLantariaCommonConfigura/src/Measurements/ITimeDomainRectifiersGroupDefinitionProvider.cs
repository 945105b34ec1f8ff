/*
 * Contract for a provider that says whether it applies to a data entity owner, lists rectifier
 * group definitions and returns the rectifiers of one given group.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Rectifiers;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements
{
    public interface ITimeDomainRectifiersGroupDefinitionProvider
    {
        bool IsApplicable(IDataEntityOwner dataEntityOwner);

        IEnumerable<RectifierGroupDefinition> GetRectifierGroups();

        IEnumerable<Rectifier> GetRectifiers(RectifierGroupDefinition rectifierGroup);
    }
}

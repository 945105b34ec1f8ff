/*
 * Query modes for direct data; Duration is 0 and so the default value.
 */
using ch.AlraBex.Lantaria.Converters;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Model;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

public enum DirectDataQueryMode
{
    Duration,
    NumberOfSamples,
    LastModifiedDataIfAny,
}

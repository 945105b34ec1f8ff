/*
 * Filter rule settings that expose a read-only data entity.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

public interface IMeasurementFilterRuleSettings
{
    IDataEntity DataEntity { get; }
}

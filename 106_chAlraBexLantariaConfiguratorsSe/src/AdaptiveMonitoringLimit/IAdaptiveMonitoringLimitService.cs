/*
 * Declares a service that takes factory registrations and creates an adaptive monitoring limit for
 * a given alarm static data entity.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.AdaptiveMonitoringLimit;

public interface IAdaptiveMonitoringLimitService
{
    void RegisterFactory(IAdaptiveMonitoringLimitFactory adaptiveMonitoringLimitFactory);
    IAdaptiveMonitoringLimit CreateAdaptiveMonitoringLimit(IAlarmStaticDataEntity staticDataEntity);
}

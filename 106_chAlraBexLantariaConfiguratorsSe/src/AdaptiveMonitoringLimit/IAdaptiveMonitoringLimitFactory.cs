/*
 * Declares a Guid-identified, equatable factory that says whether it fits an alarm data entity and
 * creates an adaptive monitoring limit.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.AdaptiveMonitoringLimit;

public interface IAdaptiveMonitoringLimitFactory : IEquatable<IAdaptiveMonitoringLimitFactory>
{
    Guid Id { get; }

    bool IsApplicable(IAlarmStaticDataEntity dataEntity);

    IAdaptiveMonitoringLimit CreateAdaptiveMonitoringLimit();
}

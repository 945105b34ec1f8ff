/*
 * Supplies adaptive monitoring limits for Mpc4g2 alarm data entities. A caller checks IsApplicable
 * and then asks for a new limit object on each call, while equality rests only on a fixed Guid.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.AdaptiveMonitoringLimit;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Alarms.Factory;

public class Mpc4g2AdaptiveMonitoringLimitFactory : IAdaptiveMonitoringLimitFactory
{
    #region Implementation of IAdaptiveMonitoringLimitFactory

    public bool IsApplicable(IAlarmStaticDataEntity dataEntity)
    {
        return dataEntity is Mpc4g2DataEntity;
    }

    public IAdaptiveMonitoringLimit CreateAdaptiveMonitoringLimit()
    {
        return new Mpc4g2AdaptiveMonitoringLimit();
    }

    /// <summary>
    /// Fixed per class, so every instance of this factory compares equal and has the same hash
    /// code.
    /// </summary>
    public Guid Id { get; } = new Guid("66c791dc-34c3-4c46-b2f6-5d56fd820892");

    public bool Equals(IAdaptiveMonitoringLimitFactory? other)
    {
        // Matches any factory with the same Id, even one of another type; null gives false.
        return other != null && other.Id.Equals(Id);
    }

    public override bool Equals(object? obj)
    {
        return Equals(obj as IAdaptiveMonitoringLimitFactory);
    }

    public override int GetHashCode()
    {
        return Id.GetHashCode();
    }

    #endregion Implementation of IAdaptiveMonitoringLimitFactory
}

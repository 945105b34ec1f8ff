/*
 * Keeps registered adaptive monitoring limit factories and, for an alarm static data entity, picks
 * the one factory whose IsApplicable accepts it and asks it to create the limit, so factories must
 * be registered before creation is requested.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.AdaptiveMonitoringLimit;

using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.AdaptiveMonitoringLimit
{
    public class AdaptiveMonitoringLimitService : IAdaptiveMonitoringLimitService
    {
        public void RegisterFactory ( IAdaptiveMonitoringLimitFactory adaptiveMonitoringLimitFactory )
        {
            if ( adaptiveMonitoringLimitFactory == null )
            {
                throw new ArgumentNullException ( nameof ( adaptiveMonitoringLimitFactory ) );
            }

            _factories.Add ( adaptiveMonitoringLimitFactory );
        }

        public IAdaptiveMonitoringLimit CreateAdaptiveMonitoringLimit ( IAlarmStaticDataEntity staticDataEntity )
        {
            return GetFactory ( staticDataEntity ).CreateAdaptiveMonitoringLimit ();
        }

        private IAdaptiveMonitoringLimitFactory GetFactory ( IAlarmStaticDataEntity staticDataEntity )
        {
            // Single throws InvalidOperationException when no factory applies or when more than
            // one does, so applicability tests must not overlap.
            return _factories.Single ( f => f.IsApplicable ( staticDataEntity ) );
        }

        /// <summary>
        /// Being a set, registering an equal factory again has no effect.
        /// </summary>
        private readonly HashSet<IAdaptiveMonitoringLimitFactory> _factories = new HashSet<IAdaptiveMonitoringLimitFactory> ();
    }
}

/*
 * Dispatches SMax entity creation to the single registered ISElteToEntityFactory whose
 * IsApplicable accepts the requested method. RegisterFactory calls must come before CreateEntity,
 * and the factories are kept in an instance-owned list.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class Mpc4g2SElteToEntityFactoryFactory
    {
        public void RegisterFactory(ISElteToEntityFactory factory)
        {
            if (factory == null)
            {
                // Rejecting null here keeps a null entry out of the list, which would otherwise
                // throw later inside the Single predicate.
                throw new ArgumentNullException(nameof(factory));
            }

            _factories.Add(factory);
        }

        public Mpc4g2SMaxStaticDataEntity CreateEntity(Mpc4g2SMaxMethod sMaxMethod, IMpc4g2DataEntity dataEntityToCopyParametersFrom = null)
        {
            // Single throws InvalidOperationException when no factory matches, or when several do,
            // for example after the same factory is registered twice.
            return _factories
                .Single(f => f.IsApplicable(sMaxMethod))
                .CreateEntity(dataEntityToCopyParametersFrom);
        }

        /// <summary>
        /// This list is filled only by RegisterFactory and may hold duplicates.
        /// </summary>
        private readonly List<ISElteToEntityFactory> _factories = new List<ISElteToEntityFactory>();
    }
}

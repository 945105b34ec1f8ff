/*
 * Dispatches VMax entity creation to the one registered IVElteToEntityFactory whose IsApplicable
 * accepts the requested method. Factories must be registered through RegisterFactory before
 * CreateEntity runs.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class Mpc4g2VElteToEntityFactoryFactory
    {
        public void RegisterFactory(IVElteToEntityFactory factory)
        {
            if (factory == null)
            {
                // Rejecting null here prevents a later NullReferenceException inside the Single
                // predicate.
                throw new ArgumentNullException(nameof(factory));
            }

            _factories.Add(factory);
        }

        public Mpc4g2VMaxStaticDataEntity CreateEntity(Mpc4g2VMaxMethod vMaxMethod, IMpc4g2DataEntity dataEntityToCopyParametersFrom = null)
        {
            // Single throws InvalidOperationException if no registered factory matches vMaxMethod
            // or more than one does, including a duplicate registration.
            return _factories
                .Single(f => f.IsApplicable(vMaxMethod))
                .CreateEntity(dataEntityToCopyParametersFrom);
        }

        /// <summary>
        /// Registration order does not matter, because exactly one match is required.
        /// </summary>
        private readonly List<IVElteToEntityFactory> _factories = new List<IVElteToEntityFactory>();
    }
}

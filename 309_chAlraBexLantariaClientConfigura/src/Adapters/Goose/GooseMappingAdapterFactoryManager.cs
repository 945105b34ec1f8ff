/*
 * Keeps a process-wide list of GOOSE mapping adapter factories and builds an adapter by asking
 * them, in registration order, whether they handle a given mappable item or stored register.
 * Factories must be added before CreateAdapter is called.
 */
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose.Registers;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters.Goose
{
    public static class GooseMappingAdapterFactoryManager
    {
        private static readonly List<IGooseMappingAdapterFactory> _factories = new List<IGooseMappingAdapterFactory>();

        public static void AddFactory(IGooseMappingAdapterFactory factory)
        {
            // Duplicates, judged by the factory's Equals, are ignored, so repeated registration
            // leaves one entry.
            if (!_factories.Any(f => f.Equals(factory)))
            {
                _factories.Add(factory);
            }
        }
        public static IGooseInterfaceMappingAdapter CreateAdapter(IGooseInterfaceAdapter gooseInterface, ICommunicationInterfaceMappableItem item)
        {
            // The first match wins, so when several factories accept an item, the earliest
            // registered one builds the adapter. With no match, NotSupportedException is thrown.
            var factory = _factories.FirstOrDefault(f => f.CanUse(item));

            if (factory != null)
            {
                return factory.CreateAdapter(gooseInterface, item);
            }

            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Same lookup as above, but for a register loaded from configuration.
        /// </summary>
        public static IGooseInterfaceMappingAdapter CreateAdapter(IGooseInterfaceAdapter gooseInterface, GooseRegister register)
        {
            var factory = _factories.FirstOrDefault(f => f.CanUse(register));

            if (factory != null)
            {
                return factory.CreateAdapter(gooseInterface, register);
            }

            throw new System.NotSupportedException();
        }
    }
}

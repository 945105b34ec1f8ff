/*
 * Keeps a process-wide registry of Profinet mapping adapter factories and creates slot adapters
 * through it. Factories are added once via AddFactory. Both CreateAdapter overloads pick the first
 * registered factory whose CanUse accepts the argument, throwing NotSupportedException when none
 * does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public static class ProfinetMappingAdapterFactoryManager
    {
        private static readonly List<IProfinetMappingAdapterFactory> _factories = new();

        public static void AddFactory(IProfinetMappingAdapterFactory factory)
        {
            // List.Contains compares with the default equality comparer, which calls the factory's
            // Equals, so an equal factory is not added again.
            if (!_factories.Contains(factory))
            {
                _factories.Add(factory);
            }
        }

        public static IFieldbusMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ICommunicationInterfaceMappableItem item)
        {
            // Registration order decides which factory is used when more than one accepts the
            // item.
            IProfinetMappingAdapterFactory factory = _factories.FirstOrDefault(f => f.CanUse(item));
            if (factory != null)
            {
                return factory.CreateAdapter(server, item);
            }

            // Reached only when no factory accepted the item, including when nothing has been
            // registered.
            throw new NotSupportedException();
        }

        public static IFieldbusMappingAdapter CreateAdapter(IProfinetSlotAdapter server, ProfinetFieldbusRegister register)
        {
            IProfinetMappingAdapterFactory factory = _factories.FirstOrDefault(f => f.CanUse(register));
            if (factory != null)
            {
                return factory.CreateAdapter(server, register);
            }

            throw new NotSupportedException();
        }
    }
}

/*
 * Keeps a process-wide registry of Profibus mapping adapter factories and builds adapters for a
 * slot from it. AddFactory fills the shared list. Both CreateAdapter overloads then pick the first
 * registered factory whose CanUse accepts the item or register and delegate to it, throwing when
 * none does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public static class ProfibusMappingAdapterFactoryManager
    {
        private static readonly List<IProfibusMappingAdapterFactory> m_factories = new();

        public static void AddFactory(IProfibusMappingAdapterFactory factory)
        {
            // Equality is decided by each factory's Equals, so registering an equal factory a
            // second time is ignored.
            if (!m_factories.Any(f => f.Equals(factory)))
            {
                m_factories.Add(factory);
            }
        }

        public static IFieldbusMappingAdapter CreateAdapter(IProfibusSlotAdapter server, ICommunicationInterfaceMappableItem item)
        {
            // Registration order decides which factory is used when more than one can handle the
            // item.
            var factory = m_factories.FirstOrDefault(f => f.CanUse(item));
            if (factory != null)
            {
                return factory.CreateAdapter(server, item);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        public static IFieldbusMappingAdapter CreateAdapter(IProfibusSlotAdapter server, ProfibusFieldbusRegister register)
        {
            // A Profibus register is matched through its own CanUse overload, independent of the
            // item-based lookup above.
            var factory = m_factories.FirstOrDefault(f => f.CanUse(register));
            if (factory != null)
            {
                return factory.CreateAdapter(server, register);

            }
            else
            {
                throw new NotSupportedException();
            }
        }
    }
}

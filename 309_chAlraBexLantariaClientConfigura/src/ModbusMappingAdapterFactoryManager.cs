/*
 * Keeps a process-wide registry of Modbus mapping adapter factories and hands out adapters from
 * it. AddFactory fills the shared list, and both CreateAdapter overloads ask each factory in
 * registration order whether it can use the item or register. Creation is delegated to the first
 * factory that answers yes, so factories must be registered before any adapter is requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public static class ModbusMappingAdapterFactoryManager
    {
        private static readonly List<IModbusMappingAdapterFactory> m_factories = new();

        public static void AddFactory(IModbusMappingAdapterFactory factory)
        {
            // Duplicates are judged by the factory's own Equals, so an equal instance registered
            // twice is kept only once.
            if(!m_factories.Any(f => f.Equals(factory)))
            {
                m_factories.Add(factory);
            }
        }

        public static IModbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ICommunicationInterfaceMappableItem item)
        {
            // When several factories accept the same item, the earliest registered one wins, and
            // later ones are never consulted.
            var factory = m_factories.FirstOrDefault(f => f.CanUse(item));
            if (factory != null)
            {
                return factory.CreateAdapter(server, item);
            }
            else
            {
                // No registered factory accepted the item, which also happens when nothing has
                // been registered yet.
                throw new NotSupportedException();
            }
        }

        public static IFieldbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ModbusFieldbusRegister register)
        {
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

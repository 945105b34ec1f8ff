namespace ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase
{
    using System.Collections.Generic;
    using System.Linq;

    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

    /// <summary>
    /// Manages the factories used to create the adapters for the <see cref="ModbusFieldbusRegister">Modbus fieldbus registers</see> and <see cref="IFieldbusMappableItem">fieldbus mappable items</see>.
    /// </summary>
    public static class ModbusMappingAdapterFactoryManager
    {
        /// <summary>
        /// Collection used to store all factories
        /// </summary>
        private static readonly List<IModbusMappingAdapterFactory> m_factories = new List<IModbusMappingAdapterFactory>();

        /// <summary>
        /// Adds the specified factory.
        /// </summary>
        /// <param name="factory">The factory.</param>
        public static void AddFactory(IModbusMappingAdapterFactory factory)
        {
            // Duplicates are detected with Equals, so a factory whose type overrides equality is
            // skipped when an equal one is already registered; the list is static and has no lock,
            // so registration is shared process-wide.
            if (!m_factories.Any(f => f.Equals(factory)))
            {
                m_factories.Add(factory);
            }
        }

        /// <summary>
        /// Creates the appropriate adapter for the <see cref="IFieldbusMappableItem"/>.
        /// </summary>
        /// <param name="server">The server.</param>
        /// <param name="item">The <see cref="IFieldbusMappableItem"/>.</param>
        /// <param name="idProvider">The identifier provider.</param>
        /// <exception cref="System.NotSupportedException">No factory can use the item.</exception>
        public static IModbusMappingAdapter CreateAdapter(
            IModbusServerAdapter server,
            IFieldbusMappableItem item,
            IIdProvider idProvider)
        {
            // The first registered factory whose CanUse accepts the item wins, so registration
            // order decides which factory handles items that several factories accept.
            var factory = m_factories.FirstOrDefault(f => f.CanUse(item));
            if (factory != null)
            {
                return factory.CreateAdapter(server, item, idProvider);
            }

            // Reached when no factory is registered yet or none accepts the item; callers must
            // register factories before creating adapters.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Creates the appropriate adapter for the <see cref="ModbusFieldbusRegister"/>.
        /// </summary>
        /// <param name="server">The server.</param>
        /// <param name="register">The <see cref="ModbusFieldbusRegister"/>.</param>
        /// <exception cref="System.NotSupportedException">No factory can use the register.</exception>
        public static IFieldbusMappingAdapter CreateAdapter(IModbusServerAdapter server, ModbusFieldbusRegister register)
        {
            // Same first-match rule as for items: registration order decides between factories
            // that accept the same register.
            var factory = m_factories.FirstOrDefault(f => f.CanUse(register));
            if (factory != null)
            {
                return factory.CreateAdapter(server, register);
            }

            // Thrown both for an empty registry and for a register no factory accepts.
            throw new System.NotSupportedException();
        }
    }
}

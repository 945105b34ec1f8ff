/*
 * Wraps one ModbusInterface configuration object so that derived adapters can expose its settings.
 * The constructor is protected, so only subclasses create instances, and the stored object cannot
 * be replaced afterwards.
 */
using ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.ModbusServer;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
    public class ModbusInterfaceAdapter : IModbusInterfaceAdapter
    {
        private readonly ModbusInterface m_configuration;


        internal ModbusInterface Configuration
        {
            get { return m_configuration; }
        }

        protected ModbusInterfaceAdapter(ModbusInterface configuration)
        {
            m_configuration = configuration;
        }
    }
}

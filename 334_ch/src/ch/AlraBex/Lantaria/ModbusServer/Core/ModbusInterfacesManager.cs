/*
 * Builds one modbus interface for each configuration entry and keeps them in a list. All of them
 * share the single data storage given to the constructor. Network entries become TCP or UDP
 * interfaces according to their protocol, and serial entries become serial interfaces. Dispose
 * passes disposal on to each interface in the list. The manager itself never starts or stops an
 * interface.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.ModbusServer.Core
{
    /// <summary> Manage modbus interfaces
    /// </summary>
    public class ModbusInterfacesManager : IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Holds interfaces in configuration order. ModbusInterfaces returns this same list, so
        /// callers can change its contents.
        /// </summary>
        private readonly List<IModbusInterface> m_interfaces = new List<IModbusInterface>();

        /// <summary>
        /// Handed to every created interface, so all protocols read and write one common data
        /// store.
        /// </summary>
        private readonly ModbusDataStorage m_modbusDataStorage;
        #endregion Private Fields


        #region Public Properties

        /// <summary>Gets modbusInterfaces</summary>
        /// <value>ModbusInterfaces</value>
        public List<IModbusInterface> ModbusInterfaces => m_interfaces;

        #endregion Public Properties

        #region Public Constructors

        /// <summary> Creates a new instance of the <see cref="ModbusInterfacesManager"/> class.</summary>
        public ModbusInterfacesManager(IEnumerable<global::ch.AlraBex.Lantaria.ModbusServer.ModbusInterface> interfaceConfigurations, ModbusDataStorage modbusDataStorage)
        {
            m_modbusDataStorage = modbusDataStorage;

            foreach (global::ch.AlraBex.Lantaria.ModbusServer.ModbusInterface interfaceSettings in interfaceConfigurations)
            {
                // A null entry matches neither type test and reaches the final else.
                if (interfaceSettings is global::ch.AlraBex.Lantaria.ModbusServer.NetworkInterface interfaceConfiguration)
                {
                    switch (interfaceConfiguration.UsedProtocol)
                    {
                        case ProtocolType.Tcp:
                            m_interfaces.Add(new TcpModbusInterface(interfaceConfiguration, m_modbusDataStorage));
                            break;

                        case ProtocolType.Udp:
                            m_interfaces.Add(new UdpModbusInterface(interfaceConfiguration, m_modbusDataStorage));
                            break;

                        // Any protocol other than TCP or UDP ends construction with
                        // NotSupportedException.
                        default:
                            throw new NotSupportedException();
                    }
                }
                else if (interfaceSettings is global::ch.AlraBex.Lantaria.ModbusServer.SerialInterface interfaceConfig)
                {
                    m_interfaces.Add(new SerialModbusInterface(interfaceConfig, m_modbusDataStorage));
                }
                else
                {
                    // Entries that are neither network nor serial configurations, including null
                    // ones, end construction here.
                    throw new NotSupportedException();
                }
            }
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>Disposes all managed interfaces</summary>
        public void Dispose()
        {
            // Each interface is disposed in list order, whether or not it was started.
            foreach (var interfaceSettings in m_interfaces)
            {
                interfaceSettings.Dispose();
            }
        }

        #endregion Public Methods
    }
}

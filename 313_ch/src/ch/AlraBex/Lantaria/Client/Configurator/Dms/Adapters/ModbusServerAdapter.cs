/*
 * Edits one DmsXmsiModbusPort. It keeps a bindable list of mapping adapters in step with the
 * port's register list and with the hardware-view node of a configuration tree. The network and
 * serial interface adapters both read and write that same port. The constructor builds both
 * adapters, picks the selected one from the stored port type, creates an adapter for each stored
 * register through ModbusMappingAdapterFactoryManager, and builds the tree. CreateDataMapping,
 * RemoveDataMapping and ClearDataMappings then change the list, the registers and the hardware
 * node together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public class ModbusServerAdapter : IModbusServerAdapter
    {
        #region Properties

        private readonly DmsXmsiModbusPort m_configuration;

        private readonly BindingList<IFieldbusMappingAdapter> m_dataMappings;

        /// <summary>
        /// A single root instance is reused; each tree build clears and refills it.
        /// </summary>
        private readonly ConfigurationTreeRootNode m_configurationTreeRootNode = new ConfigurationTreeRootNode();

        private IModbusInterfaceAdapter m_selectedInterface;
        private IModbusNetworkInterfaceAdapter m_networkInterface;
        private IModbusSerialInterfaceAdapter m_serialInterface;

        /// <summary>
        /// Set by the latest tree build and used by the create, remove and clear methods, so the
        /// tree must be built before any of them runs.
        /// </summary>
        private DmsXmsiModbusConfigurationTreeNode m_hardwareViewTreeNode;

        public int SlaveId
        {
            get
            {
                return m_configuration.SerialInterfaceSlaveId;
            }
            set
            {
                m_configuration.SerialInterfaceSlaveId = value;
            }
        }

        public IModbusInterfaceAdapter SelectedInterface
        {
            get
            {
                // When nothing is selected, the network interface is cached and returned, but the
                // stored port type is not updated.
                if (m_selectedInterface is null)
                {
                    return m_selectedInterface = NetworkInterface;
                }

                return m_selectedInterface;
            }
            set
            {
                m_selectedInterface = value;
                // The check compares references. Any value other than the serial adapter,
                // including null, is stored as Ethernet.
                m_configuration.SelectedInterface = m_selectedInterface == m_serialInterface ? XmsiPortType.Serial : XmsiPortType.Ethernet;
            }
        }

        public IModbusNetworkInterfaceAdapter NetworkInterface
        {
            get
            {
                if (m_networkInterface == null)
                {
                    m_networkInterface = new ModbusNetworkInterfaceAdapter(m_configuration);
                }

                return m_networkInterface;
            }
        }

        public IModbusSerialInterfaceAdapter SerialInterface
        {
            get
            {
                if (m_serialInterface == null)
                {
                    m_serialInterface = new ModbusSerialInterfaceAdapter(m_configuration);
                }

                return m_serialInterface;
            }
        }

        public string Name => m_configuration.Name;

        /// <summary>
        /// Only holding registers are offered as a memory space.
        /// </summary>
        public IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Modbus.ModbusMemorySpace> AvailableMemorySpaces => new[] { ch.AlraBex.Lantaria.Common.Configuration.Modbus.ModbusMemorySpace.HoldingRegisters };

        public Rectifier PhaseRectifier
        {
            get => m_configuration.DefaultPhaseRectifier;
            set => m_configuration.DefaultPhaseRectifier = value;
        }

        public BindingList<IFieldbusMappingAdapter> DataMappings => m_dataMappings;

        public HashSet<UnitPreference> DefaultUnits => m_configuration.DefaultUnits;

        public DmsXmsiModbusPort Configuration => m_configuration;

        /// <summary>
        /// Explicit implementation, so the revision is only reachable through IModbusServerAdapter.
        /// </summary>
        int IModbusServerAdapter.ConfigurationRevision => m_configuration.Revision;

        public ConfigurationTreeRootNode ConfigurationTree
        {
            get
            {
                // Each read clears and rebuilds the tree, which also replaces
                // m_hardwareViewTreeNode.
                CreateConfigurationTree();
                return m_configurationTreeRootNode;
            }
        }

        public AddressBaseType FieldbusAddressBaseType { get; set; }

        public ModbusServerAdapter(DmsXmsiModbusPort configuration)
        {
            m_configuration = configuration;

            m_networkInterface = new ModbusNetworkInterfaceAdapter(m_configuration)
            {
                Address = m_configuration.NetworkIpAddress,
                DefaultGateway = m_configuration.NetworkGateway,
                NetMask = m_configuration.NetworkNetMask,
            };

            // The serial adapter's setters write to this same port, so these initializers store
            // the port's values back into it unchanged.
            m_serialInterface = new ModbusSerialInterfaceAdapter(m_configuration)
            {
                BaudRate = m_configuration.SerialInterfaceBaudRate,
                Parity = m_configuration.SerialInterfaceParity,
                PortId = m_configuration.SerialInterfacePortId,
                StopBits = m_configuration.SerialInterfaceStopBits,
                Rts = m_configuration.SerialInterfaceRtsEnabled,
                SlaveId = m_configuration.SerialInterfaceSlaveId,
            };

            // A port type other than these two leaves the selection null; the SelectedInterface
            // getter then falls back to the network interface.
            switch (m_configuration.SelectedInterface)
            {
                case XmsiPortType.Serial:
                    m_selectedInterface = m_serialInterface;
                    break;

                case XmsiPortType.Ethernet:
                    m_selectedInterface = m_networkInterface;
                    break;
            }

            m_dataMappings = new BindingList<IFieldbusMappingAdapter>();
            PopulateDataMappings();
            // Builds the tree after the registers are wrapped so m_hardwareViewTreeNode exists
            // before any mapping is added or removed.
            CreateConfigurationTree();
        }



        #endregion

        #region Methods

        /// <summary>
        /// Adds the new adapter to the list, its register to the port and a node to the hardware
        /// tree, in that order. A factory result that is not a ModbusMappingAdapter raises
        /// NotSupportedException.
        /// </summary>
        public IFieldbusMappingAdapter CreateDataMapping(ICommunicationInterfaceMappableItem item)
        {
            if (ModbusMappingAdapterFactoryManager.CreateAdapter(this, item) is ModbusMappingAdapter adapter)
            {
                m_dataMappings.Add(adapter);
                var newRegister = (ModbusFieldbusRegister)adapter.Configuration;
                m_configuration.Registers.Add(newRegister);
                m_hardwareViewTreeNode.AddNodeToModbusPort(newRegister);
                return adapter;
            }
            throw new NotSupportedException();
        }

        public void RemoveDataMapping(IFieldbusMappingAdapter mappingAdapter)
        {
            m_dataMappings.Remove(mappingAdapter);
            // The register is matched by Id, not by reference. The adapter must be a
            // ModbusMappingAdapter whose register Id is in the port's list; otherwise the cast or
            // First throws.
            ModbusFieldbusRegister register = m_configuration.Registers.First(
                x => x.Id.Equals(((ModbusMappingAdapter)mappingAdapter).Configuration.Id));

            // Only scalar-component registers are taken out of the hardware node. Any status
            // register pointing at one of their boolean entities has that link cleared so it no
            // longer refers to the removed component.
            if (register is IDmsScalarComponentFieldbusRegister dmsScalarComponentRegister)
            {
                m_hardwareViewTreeNode.RemoveNodeFromModbusPort(dmsScalarComponentRegister);

                foreach (var dmsBooleanEntity in dmsScalarComponentRegister.BooleanEntities)
                {
                    var dmsScalarComponentStatusDataTags = m_configuration.Registers.OfType<ModbusScalarComponentStatusFieldbusRegister>().
                        Where(r => r.BooleanEntity == dmsBooleanEntity);

                    foreach (var statusDataTag in dmsScalarComponentStatusDataTags)
                    {
                        statusDataTag.BooleanEntity = null;
                    }
                }
            }

            m_configuration.Registers.Remove(register);
        }

        public void ClearDataMappings()
        {
            m_dataMappings.Clear();
            m_configuration.Registers.Clear();
            // The hardware node is refreshed once after both collections are emptied.
            m_hardwareViewTreeNode.UpdateModbusPort();
        }

        private void PopulateDataMappings()
        {
            foreach (var register in m_configuration.Registers)
            {
                // One adapter per stored register, in the registers' order.
                m_dataMappings.Add(ModbusMappingAdapterFactoryManager.CreateAdapter(this, register));
            }
        }

        private void CreateConfigurationTree()
        {
            m_configurationTreeRootNode.Clear();
            // The root gets two children: a hardware view rooted at the module's measurement block
            // and a machinery view rooted at the configuration root.
            m_hardwareViewTreeNode = new DmsXmsiModbusConfigurationTreeNode(m_configurationTreeRootNode, m_configuration.Module.MeasurementBlock, ConfigurationView.Hardware, m_configuration);
            m_configurationTreeRootNode.AddChild(m_hardwareViewTreeNode);
            m_configurationTreeRootNode.AddChild(new DmsXmsiModbusConfigurationTreeNode(m_configurationTreeRootNode, m_configuration.Root, ConfigurationView.Machinery, m_configuration));
        }

        #endregion

    }
}

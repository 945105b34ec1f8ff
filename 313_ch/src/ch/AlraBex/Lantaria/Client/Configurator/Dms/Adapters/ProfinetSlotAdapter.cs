/*
 * Wraps one DmsXmsiProfinetSlot for the configurator and exposes its settings. It keeps three
 * things in step: the adapter list MemoryMap, the slot's Registers, and the hardware-view tree
 * node. The constructor builds adapters for the registers already stored and then builds the tree.
 * CreateDataMapping, RemoveDataMapping and ClearDataMappings each update all three. Every read of
 * ConfigurationTree rebuilds the tree, replacing the hardware node that later edits update.
 */
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters;

public class ProfinetSlotAdapter : IProfinetSlotAdapter
{
    public IProfinetSlot ProfinetSlot => Configuration;

    public DmsXmsiPort Port { get; internal set; }

    public IProfinetServerAdapter ProfinetServer { get; }

    public int SlotNumber
    {
        get => Configuration.SlotNumber;
        set => Configuration.SlotNumber = value;
    }

    public bool IsEnabled
    {
        // The stored IsDisabled flag is inverted in both directions.
        get => !Configuration.IsDisabled;
        set => Configuration.IsDisabled = !value;
    }

    public bool IsSystemDefined => Configuration.IsSystemDefined;

    public XmsiProfinetSlotType SlotType
    {
        get => Configuration.SlotType;
        set => Configuration.SlotType = value;
    }

    public XmsiProfinetSlotFormat SlotFormat
    {
        get => Configuration.SlotFormat;
        set => Configuration.SlotFormat = value;
    }

    public int SlotLength
    {
        get => Configuration.SlotLength;
        set => Configuration.SlotLength = value;
    }

    public DmsXmsiProfinetSlot Configuration { get; }

    public BindingList<IFieldbusMappingAdapter> MemoryMap { get { return _dataMappings; } }

    private readonly BindingList<IFieldbusMappingAdapter> _dataMappings = new BindingList<IFieldbusMappingAdapter>();

    public ConfigurationView View
    {
        // This property is write-only. It pushes the view to each adapter currently in the list;
        // adapters added afterwards are not touched by it.
        set
        {
            foreach (var mapping in _dataMappings)
            {
                mapping.View = value;
            }
        }
    }

    public ConfigurationTreeRootNode ConfigurationTree
    {
        get
        {
            // Every read clears and rebuilds the tree, which also replaces _hardwareViewTreeNode.
            CreateConfigurationTree();
            return _configurationTreeRootNode;
        }
    }

    private readonly ConfigurationTreeRootNode _configurationTreeRootNode = new ConfigurationTreeRootNode();

    public ProfinetSlotAdapter(IProfinetServerAdapter server, DmsXmsiProfinetSlot slot)
    {
        ProfinetServer = server;
        Configuration = slot;

        Port = slot.Port;

        PopulateDataMappings();

        // The tree is built here so that _hardwareViewTreeNode is set before any mapping is
        // created, removed or cleared, since those methods call into it.
        CreateConfigurationTree();
    }

    public IFieldbusMappingAdapter CreateDataMapping(ICommunicationInterfaceMappableItem item)
    {
        // The factory manager picks the adapter; a result that is not a ProfinetMappingAdapter
        // counts as unsupported and throws below.
        ProfinetMappingAdapter mappingAdapter =
            ProfinetMappingAdapterFactoryManager.CreateAdapter(this, item) as
                ProfinetMappingAdapter;
        if (mappingAdapter != null)
        {
            // The adapter, its register and its tree node are added together, so the list, the
            // configuration and the tree stay aligned.
            _dataMappings.Add(mappingAdapter);
            ProfinetFieldbusRegister register = mappingAdapter.Configuration as ProfinetFieldbusRegister;
            Configuration.Registers.Add(register);
            _hardwareViewTreeNode.AddNodeToProfinetSlot(register);
            return mappingAdapter;
        }
        throw new System.NotSupportedException();
    }

    public void RemoveDataMapping(IFieldbusMappingAdapter mappingAdapter)
    {
        // Removing an adapter that is not in the list is tolerated. However, First below throws
        // InvalidOperationException if no register has the adapter's Id.
        _dataMappings.Remove(mappingAdapter);
        var module = Configuration.Registers.First(x => x.Id.Equals(((ProfinetMappingAdapter)mappingAdapter).Configuration.Id));
        // Only scalar-component registers get tree removal and status unlinking here; any other
        // register is only dropped from Registers.
        if (module is IDmsScalarComponentFieldbusRegister componentRegister)
        {
            // first remove the node from the tree
            _hardwareViewTreeNode.RemoveNodeFromProfinetSlot(componentRegister);

            // then remove the reference to the DmsBooleanEntity
            foreach (var dmsBooleanEntity in componentRegister.BooleanEntities)
            {
                foreach (var statusRegister in
                         Configuration.Registers.OfType<ProfinetScalarComponentStatusFieldbusRegister>().Where(
                             r => r.BooleanEntity == dmsBooleanEntity))
                {
                    // Status registers in this slot that point at one of the removed component's
                    // boolean entities are cleared rather than removed, so they remain but
                    // reference nothing.
                    statusRegister.BooleanEntity = null;
                }
            }
        }
        // The register is removed last, after the tree and the status registers no longer point at
        // it.
        Configuration.Registers.Remove(module);
    }

    public void ClearDataMappings()
    {
        _dataMappings.Clear();
        Configuration.Registers.Clear();
        // The existing hardware node is refreshed after both collections have been emptied.
        _hardwareViewTreeNode.UpdateProfinetSlot();
    }

    private void PopulateDataMappings()
    {
        // Adapters are created in register order, so at construction MemoryMap matches Registers
        // position for position.
        foreach (ProfinetFieldbusRegister register in Configuration.Registers)
        {
            _dataMappings.Add(ProfinetMappingAdapterFactoryManager.CreateAdapter(this, register));
        }
    }

    private void CreateConfigurationTree()
    {
        // Clearing first keeps repeated builds from adding duplicate children.
        _configurationTreeRootNode.Clear();
        // The hardware node is rooted at the port's measurement block and the machinery node at
        // the configuration root. Only the hardware node is kept for later updates.
        _hardwareViewTreeNode = new DmsXmsiProfinetConfigurationTreeNode(_configurationTreeRootNode, Configuration.Port.Module.MeasurementBlock, ConfigurationView.Hardware, Configuration );
        _configurationTreeRootNode.AddChild(_hardwareViewTreeNode);
        _configurationTreeRootNode.AddChild(new DmsXmsiProfinetConfigurationTreeNode(_configurationTreeRootNode, Configuration.Root, ConfigurationView.Machinery, Configuration));
    }

    /// <summary>
    /// Set by CreateConfigurationTree and replaced on every rebuild.
    /// </summary>
    private DmsXmsiProfinetConfigurationTreeNode _hardwareViewTreeNode;
}

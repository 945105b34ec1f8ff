/*
 * Wraps a PROFIBUS slot configuration so the configurator can read and edit the slot's settings
 * and its register mappings. On construction it builds one mapping adapter per stored register
 * through the factory manager. It then builds a configuration tree with a hardware-view branch and
 * a machinery-view branch. Adding or removing a mapping keeps the bindable adapter list, the
 * slot's register list and the hardware-view tree node in step. Most scalar properties pass
 * straight through to the slot configuration, while IsEnabled inverts the stored disabled flag.
 */
using System;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
  /// <summary>
  /// Provides a generic read-only and mutable access to the underlying LANTARIA ProfibusSlot configuration model
  /// </summary>
  public class ProfibusSlotAdapter : IProfibusSlotAdapter
  {
    #region Constructors

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="server">Server of the slot</param>
    /// <param name="slot">The slot configuration</param>
    public ProfibusSlotAdapter(IProfibusServerAdapter server, DmsXmsiProfibusSlot slot)
    {
      ProfibusServer = server;
      Configuration = slot;
      // The port reference is copied once here; if slot.Port is reassigned later, this value keeps
      // the old reference until it is set internally.
      Port = slot.Port;
      // Runs after ProfibusServer and Configuration are set, because each factory call receives
      // this adapter.
      PopulateDataMappings();
      // Sets m_hardwareViewTreeNode, which CreateDataMapping, RemoveDataMapping and
      // ClearDataMappings rely on.
      CreateConfigurationTree();
    }

    #endregion

    #region Properties IProfibusSlotAdapter

    /// <inheritdoc />
    public IProfibusSlot ProfibusSlot => Configuration;


    /// <inheritdoc />
    public DmsXmsiPort Port { get; internal set; }

    /// <inheritdoc />
    public IProfibusServerAdapter ProfibusServer { get; }


    /// <inheritdoc />
    public int SlotNumber
    {
      get => Configuration.SlotNumber;
      set => Configuration.SlotNumber = value;
    }

    /// <inheritdoc />
    public bool IsEnabled
    {
      // Inverted: IsEnabled true is stored as IsDisabled false.
      get => !Configuration.IsDisabled;
      set => Configuration.IsDisabled = !value;
    }

    /// <inheritdoc />
    public XmsiProfibusSlotType SlotType
    {
      get => Configuration.SlotType;
      set => Configuration.SlotType = value;
    }

    /// <inheritdoc />
    public XmsiProfibusSlotFormat SlotFormat
    {
      get => Configuration.SlotFormat;
      set => Configuration.SlotFormat = value;
    }

    /// <inheritdoc />
    public int SlotLength
    {
      get => Configuration.SlotLength;
      set => Configuration.SlotLength = value;
    }

    /// <inheritdoc />
    public ushort DestinationAddress
    {
      // The stored value is cast to ushort on read; the setter passes the ushort through the
      // assignment unchanged.
      get => (ushort)Configuration.DestinationAddress;
      set => Configuration.DestinationAddress = value;
    }

    /// <summary>
    /// Is ProfiSafe enabled.
    /// </summary>
    public bool IsProfiSafe
    {
      get => Configuration.IsProfiSafe;
      set => Configuration.IsProfiSafe = value;
    }

    /// <inheritdoc />
    public DmsXmsiProfibusSlot Configuration { get; }


    /// <inheritdoc />
    public BindingList<IFieldbusMappingAdapter> MemoryMap => m_dataMappings;

    /// <inheritdoc />
    public ConfigurationView View
    {
      // Write-only: the view is pushed only to mappings present now, so mappings added later do
      // not receive it from here.
      set
      {
        foreach (var dataMapping in m_dataMappings)
        {
          dataMapping.View = value;
        }
      }
    }

    /// <inheritdoc />
    public ConfigurationTreeRootNode ConfigurationTree
    {
      get
      {
        // The tree is rebuilt on every read, which also replaces the hardware node reference used
        // by the mapping methods.
        CreateConfigurationTree();
        return m_configurationTreeRootNode;
      }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Creates a data mapping.
    /// </summary>
    /// <param name="item">The item to add</param>
    /// <exception cref="NotSupportedException">The <paramref name="item"/> is not supported</exception>
    /// <returns>The created mapping adapter.</returns>
    public IFieldbusMappingAdapter CreateDataMapping(ICommunicationInterfaceMappableItem item)
    {
      // The factory result is cast with `as`, so a null result or an adapter that is not a
      // ProfibusMappingAdapter ends in NotSupportedException.
      var adapter = ProfibusMappingAdapterFactoryManager.CreateAdapter(this, item) as ProfibusMappingAdapter;

      if (adapter != null)
      {
        m_dataMappings.Add(adapter);
        // The register goes into the slot configuration and the hardware tree right after the
        // adapter goes into the list, so all three stay in step.
        var register = (ProfibusFieldbusRegister)adapter.Configuration;
        Configuration.Registers.Add(register);
        m_hardwareViewTreeNode.AddNodeToProfibusSlot(register);
        return adapter;
      }

      throw new NotSupportedException();
    }
    #endregion

    #region Methods IProfibusSlotAdapter
    /// <inheritdoc />
    public void RemoveDataMapping(IFieldbusMappingAdapter mappingAdapter)
    {
      m_dataMappings.Remove(mappingAdapter);
      // Registers are matched by Id, not by reference; First throws InvalidOperationException when
      // no register has that Id.
      var configuration = Configuration.Registers.First(x => x.Id.Equals(((ProfibusMappingAdapter)mappingAdapter).Configuration.Id));

      // Only scalar component registers have a hardware tree node removed and their boolean
      // entities unhooked.
      if (configuration is IDmsScalarComponentFieldbusRegister dmsScalarComponentFieldbusRegister)
      {
        m_hardwareViewTreeNode.RemoveNodeFromProfibusSlot(dmsScalarComponentFieldbusRegister);

        foreach (var dmsBooleanEntity in dmsScalarComponentFieldbusRegister.BooleanEntities)
        {
          // Status registers that point at one of the removed register's boolean entities get
          // BooleanEntity cleared, so none refers to an entity whose register is gone.
          foreach (var profibusScalarComponentStatusFieldbusRegister in Configuration.Registers.OfType<ProfibusScalarComponentStatusFieldbusRegister>()
            .Where(r => r.BooleanEntity == dmsBooleanEntity))
          {
            profibusScalarComponentStatusFieldbusRegister.BooleanEntity = null;
          }
        }
      }

      Configuration.Registers.Remove(configuration);
    }

    /// <inheritdoc />
    public void ClearDataMappings()
    {
      m_dataMappings.Clear();

      Configuration.Registers.Clear();
      // Refreshes the hardware node after the register list is emptied, instead of removing nodes
      // one by one.
      m_hardwareViewTreeNode.UpdateProfibusSlot();
    }
    #endregion

    #region Private methods

    #region DataMappings

    private void PopulateDataMappings()
    {
      foreach (var register in Configuration.Registers)
      {
        // These adapters come from registers already stored, so the slot's register list is not
        // changed here.
        m_dataMappings.Add(ProfibusMappingAdapterFactoryManager.CreateAdapter(this, register));
      }
    }

    #endregion

    #region ConfigurationTree

    private void CreateConfigurationTree()
    {
      // Clearing first lets this method run repeatedly without duplicating branches.
      m_configurationTreeRootNode.Clear();

      // The hardware branch is rooted at the measurement block of the port's module, and its
      // reference is kept for later add and remove updates.
      m_hardwareViewTreeNode = new DmsXmsiProfibusConfigurationTreeNode(m_configurationTreeRootNode, Configuration.Port.Module.MeasurementBlock,
        ConfigurationView.Hardware, Configuration);
      m_configurationTreeRootNode.AddChild(m_hardwareViewTreeNode);
      // The machinery branch is rooted at the configuration root and is not kept, so mapping
      // changes do not update it directly.
      m_configurationTreeRootNode.AddChild(new DmsXmsiProfibusConfigurationTreeNode(m_configurationTreeRootNode, Configuration.Root,
        ConfigurationView.Machinery, Configuration));
    }
    #endregion
    #endregion

    #region Fields

    /// <summary>
    /// Bindable so that UI bindings see additions and removals; it is exposed as MemoryMap.
    /// </summary>
    private readonly BindingList<IFieldbusMappingAdapter> m_dataMappings = new();
    private readonly ConfigurationTreeRootNode m_configurationTreeRootNode = new();

    /// <summary>
    /// Replaced on every CreateConfigurationTree call, including each read of ConfigurationTree.
    /// </summary>
    private DmsXmsiProfibusConfigurationTreeNode m_hardwareViewTreeNode;

    #endregion
  }
}

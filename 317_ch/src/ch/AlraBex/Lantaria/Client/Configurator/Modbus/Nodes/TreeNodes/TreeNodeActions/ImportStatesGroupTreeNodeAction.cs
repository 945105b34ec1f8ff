/*
 * Chooses how a states-group import file is applied for Modbus: into one existing states group, or
 * onto a device. The first constructor stores a group with a state-entity handler. The second
 * stores a device with handlers for adding groups and for adding entities to a given group.
 * CreateImportActionDescriptor tests the stored group for null and builds the matching descriptor.
 */
#region Using Directives

using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Configuration.Modbus;

#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes.TreeNodeActions
{
  internal class ImportStatesGroupTreeNodeAction : Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions.ImportStatesGroupTreeNodeAction {
    /// <summary>
    /// This is set only by the group constructor. A non-null value selects import into this group.
    /// </summary>
    private readonly ModbusStatesGroup _opcUaStatesGroup;
    /// <summary>
    /// This is set only by the device constructor and is passed to the device-level descriptor.
    /// </summary>
    private readonly ModbusDevice _opcUaDevice;

    public ImportStatesGroupTreeNodeAction(Guid identifier, bool changeConfiguration, ModbusStatesGroup opcUaStatesGroup, Action<LantariaStateEntity, IConfiguratorTreeFactory> addStateEntityHandler)
      : base(identifier, changeConfiguration, addStateEntityHandler) {
      _opcUaStatesGroup = opcUaStatesGroup;
    }

    public ImportStatesGroupTreeNodeAction(Guid identifier, bool changeConfiguration, Action<StatesGroup, IConfiguratorTreeFactory> addStatesGroupHandler,
      Action<StatesGroup, LantariaStateEntity, IConfiguratorTreeFactory> addStateEntityToSpecificStatesGroupHandler, ModbusDevice opcUaDevice)
      : base(identifier, changeConfiguration, addStatesGroupHandler, addStateEntityToSpecificStatesGroupHandler) {
      _opcUaDevice = opcUaDevice;
    }

    protected override ImportActionDescriptor CreateImportActionDescriptor(string filename, Action<LantariaStateEntity> addStateEntity, Action<StatesGroup> addStatesGroup, Action<StatesGroup, LantariaStateEntity> addStateEntityToSpecificStatesGroup) {
      // The test is written in the reverse order of the processing-block action. A stored group
      // selects the group descriptor with addStateEntity; otherwise the device descriptor receives
      // both group handlers.
      return _opcUaStatesGroup != null ? new ImportStatesGroupToStatesGroupActionDescriptor(filename, _opcUaStatesGroup, addStateEntity) : new ImportStatesGroupToDeviceActionDescriptor(filename, _opcUaDevice, addStatesGroup, addStateEntityToSpecificStatesGroup);
    }
  }
}

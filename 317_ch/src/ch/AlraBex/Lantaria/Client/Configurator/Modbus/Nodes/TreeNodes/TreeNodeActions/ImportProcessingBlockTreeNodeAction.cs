/*
 * Chooses how a processing-block import file is applied for Modbus: into an existing processing
 * block, or onto a device. Which constructor is used decides the outcome. The first stores a block
 * and a data-entity handler; the second stores a device plus handlers for adding blocks and for
 * adding entities to a given block. CreateImportActionDescriptor then checks whether a block was
 * stored and builds the matching descriptor.
 */
#region Using Directives

using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Modbus;

#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes.TreeNodeActions
{
  internal class ImportProcessingBlockTreeNodeAction : Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions.ImportProcessingBlockTreeNodeAction {
    /// <summary>
    /// This is set only by the first constructor. When the device constructor was used, it stays
    /// null, which selects the server-level descriptor.
    /// </summary>
    private readonly ModbusProcessingBlock _modbusProcessingBlock;
    /// <summary>
    /// This is set only by the second constructor and is handed to the server-level descriptor.
    /// </summary>
    private readonly ModbusDevice _device;

    public ImportProcessingBlockTreeNodeAction(Guid identifier, bool changeConfiguration, ModbusProcessingBlock modbusProcessingBlock, Action<DataEntity, IConfiguratorTreeFactory> addDataEntityHandler)
      : base(identifier, changeConfiguration, addDataEntityHandler) {
      _modbusProcessingBlock = modbusProcessingBlock;
    }

    public ImportProcessingBlockTreeNodeAction(Guid identifier, bool changeConfiguration, Action<ProcessingBlock, IConfiguratorTreeFactory> addProcessingBlockHandler,
      Action<ProcessingBlock, DataEntity, IConfiguratorTreeFactory> addDataEntityToSpecificProcessingBlockHandler, ModbusDevice device)
      : base(identifier, changeConfiguration, addProcessingBlockHandler, addDataEntityToSpecificProcessingBlockHandler) {
      _device = device;
    }

    #region Methods

    #region Protected

    protected override ImportActionDescriptor CreateImportActionDescriptor(string filename, Action<DataEntity> addDataEntity, Action<ProcessingBlock> addProcessingBlock,
      Action<ProcessingBlock, DataEntity> addDataEntityToSpecificProcessingBlock) {
      // For example, when the action is built with a block, the field is non-null, so the file is
      // imported into that block through addDataEntity. When it is built with a device, the field
      // is null, so the device and both block handlers go to the server descriptor.
      return _modbusProcessingBlock == null ? new ImportToServerActionDescriptor(filename, _device, addProcessingBlock, addDataEntityToSpecificProcessingBlock) : new ImportToProcessingBlockActionDescriptor(filename, _modbusProcessingBlock, addDataEntity);
    }

    #endregion

    #endregion
  }
}

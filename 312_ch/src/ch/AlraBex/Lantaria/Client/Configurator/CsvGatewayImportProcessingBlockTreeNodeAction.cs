/*
 * Decides where a CSV import started from the tree is applied: into a whole CSV gateway or into
 * one of its processing blocks. The constructor that was used fixes the target.
 * CreateImportActionDescriptor then builds the matching descriptor for the chosen file, passing on
 * the add callbacks that fit that target.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal class CsvGatewayImportProcessingBlockTreeNodeAction : ImportProcessingBlockTreeNodeAction
  {
    /// <summary>
    /// Each constructor sets only one of these two fields, and the other stays null; the block
    /// field selects the target in CreateImportActionDescriptor.
    /// </summary>
    private readonly CsvGatewayProcessingBlock _csvGatewayProcessingBlock = null;
    private readonly Lantaria.CsvGateway.Configuration.CsvGateway _csvGateway = null;

    #region Public Methods

    /// <summary>
    /// Block-level import: new data entities go through addDataEntityHandler, which the base
    /// receives.
    /// </summary>
    public CsvGatewayImportProcessingBlockTreeNodeAction(Guid identifier, bool changeConfiguration, CsvGatewayProcessingBlock csvGatewayProcessingBlock, Action<DataEntity, IConfiguratorTreeFactory> addDataEntityHandler)
      : base(identifier, changeConfiguration, addDataEntityHandler)
    {
      _csvGatewayProcessingBlock = csvGatewayProcessingBlock;
    }

    /// <summary>
    /// Gateway-level import: the base receives a handler for new processing blocks and one for
    /// adding data entities to a given block.
    /// </summary>
    public CsvGatewayImportProcessingBlockTreeNodeAction(Guid identifier, bool changeConfiguration, Action<ProcessingBlock, IConfiguratorTreeFactory> addProcessingBlockHandler, Action<ProcessingBlock, DataEntity, IConfiguratorTreeFactory> addDataEntityToSpecificProcessingBlockHandler, Lantaria.CsvGateway.Configuration.CsvGateway csvGateway)
      : base(identifier, changeConfiguration, addProcessingBlockHandler, addDataEntityToSpecificProcessingBlockHandler)
    {
      _csvGateway = csvGateway;
    }

    protected override ImportActionDescriptor CreateImportActionDescriptor(string filename, Action<DataEntity> addDataEntity, Action<ProcessingBlock> addProcessingBlock, Action<ProcessingBlock, DataEntity> addDataEntityToSpecificProcessingBlock)
    {
      // A null block selects the gateway target. The Action<ProcessingBlock> callbacks fit the
      // descriptors' narrower CsvGateway parameter types through delegate contravariance.
      if (_csvGatewayProcessingBlock == null)
        return new ImportToGatewayActionDescriptor(filename, _csvGateway, addProcessingBlock, addDataEntityToSpecificProcessingBlock);
      return new ImportToProcessingBlockActionDescriptor(filename, _csvGatewayProcessingBlock, addDataEntity);
    }

    #endregion
  }
}

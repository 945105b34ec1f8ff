/*
 * Describes a CSV import whose target is a whole CSV gateway. It holds the gateway and two
 * callbacks, one for new processing blocks and one for data entities added to a block.
 * InitializeImport builds the importer that reads the file against the gateway's existing
 * processing blocks. PulseCurrentNodeChange then hands the gateway to Binder.PulseAll.
 */
using System;
using System.Text;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Loading;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.CsvGateway;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  public class ImportToGatewayActionDescriptor : ImportActionDescriptor
  {
    private readonly Lantaria.CsvGateway.Configuration.CsvGateway _csvGateway = null;

    /// <summary>
    /// Called for each processing block the importer adds.
    /// </summary>
    private readonly Action<CsvGatewayProcessingBlock> _addProcessingBlockDelegate = null;

    /// <summary>
    /// Called with the target block for each data entity the importer adds.
    /// </summary>
    private readonly Action<CsvGatewayProcessingBlock, CsvGatewayDataEntity> _addDataEntityDelegate = null;

    public ImportToGatewayActionDescriptor(string filename, Lantaria.CsvGateway.Configuration.CsvGateway csvGateway, Action<CsvGatewayProcessingBlock> addProcessingBlockDelegate, Action<CsvGatewayProcessingBlock, CsvGatewayDataEntity> addDataEntityDelegate)
      : base(filename)
    {
      _csvGateway = csvGateway;
      _addProcessingBlockDelegate = addProcessingBlockDelegate;
      _addDataEntityDelegate = addDataEntityDelegate;
    }

    /// <summary>
    /// The base call runs first, then this method sets ConfigurationCsvImporter. The gateway
    /// importer it creates gets the file name, both callbacks, the gateway's current
    /// ProcessingBlocks, the delimiter, the encoding and the duplicate flag.
    /// </summary>
    public override void InitializeImport(Encoding fileEncoding, char delimiter, bool duplicatesExistingNodes)
    {
      base.InitializeImport(fileEncoding, delimiter, duplicatesExistingNodes);
      ConfigurationCsvImporter = new CsvGatewayConfigurationCsvToGatewayImporter(
        Filename,
        _addProcessingBlockDelegate,
        _addDataEntityDelegate,
        _csvGateway.ProcessingBlocks,
        delimiter,
        fileEncoding,
        duplicatesExistingNodes);
    }

    /// <summary>
    /// Does nothing when the descriptor holds no gateway.
    /// </summary>
    public override void PulseCurrentNodeChange()
    {
      if (_csvGateway != null)
        Binder.PulseAll(_csvGateway);
    }
  }
}

/*
 * Describes a CSV import whose target is one CSV gateway processing block. InitializeImport builds
 * an importer that reads the file into that block and reports each new data entity through the
 * stored callback. PulseCurrentNodeChange then hands the block to Binder.PulseAll.
 */
using System;
using System.Text;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Loading;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.CsvGateway;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  public class ImportToProcessingBlockActionDescriptor : ImportActionDescriptor
  {
    private readonly CsvGatewayProcessingBlock _relatedCsvGatewayProcessingBlock = null;

    /// <summary>
    /// Called for each data entity the importer adds to the block.
    /// </summary>
    private readonly Action<CsvGatewayDataEntity> _addDataEntityDelegate = null;

    public ImportToProcessingBlockActionDescriptor(string filename, CsvGatewayProcessingBlock relatedCsvGatewayProcessingBlock, Action<CsvGatewayDataEntity> addDataEntityDelegate)
      : base(filename)
    {
      _relatedCsvGatewayProcessingBlock = relatedCsvGatewayProcessingBlock;
      _addDataEntityDelegate = addDataEntityDelegate;
    }

    /// <summary>
    /// The base call runs first, then this method sets ConfigurationCsvImporter to a block
    /// importer. The importer gets the file name, the block, the callback, the delimiter, the
    /// encoding and the duplicate flag.
    /// </summary>
    public override void InitializeImport(Encoding fileEncoding, char delimiter, bool duplicatesExistingNodes)
    {
      base.InitializeImport(fileEncoding, delimiter, duplicatesExistingNodes);
      ConfigurationCsvImporter = new CsvGatewayConfigurationCsvToProcessingBlockImporter(
        Filename,
        _relatedCsvGatewayProcessingBlock,
        _addDataEntityDelegate,
        delimiter,
        fileEncoding,
        duplicatesExistingNodes);
    }

    /// <summary>
    /// Does nothing when the descriptor holds no block.
    /// </summary>
    public override void PulseCurrentNodeChange()
    {
      if (_relatedCsvGatewayProcessingBlock != null)
        Binder.PulseAll(_relatedCsvGatewayProcessingBlock);
    }
  }
}

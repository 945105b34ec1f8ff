/*
 * Exports CSV gateway processing blocks to a CSV file from a configurator tree node. Each
 * constructor fixes the block set once (one block, a gateway's blocks, or none), and that same set
 * backs both ProcessingBlocks and the exporter run.
 */
namespace Lantaria.Configurator.CsvGateway
{

	#region Namespaces

	using System;
	using System.Collections.Generic;

	using ch.AlraBex.Lantaria.Common.Configuration;
	using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
	using ch.AlraBex.Lantaria.Client.Configurator.Common;
	using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
	using ch.AlraBex.Lantaria.CsvGateway.Configuration;

	#endregion

	internal class CsvGatewayExportTreeNodeAction : ExportConfigurationTreeNodeAction
	{
		#region Fields

		private readonly IEnumerable<CsvGatewayProcessingBlock> _csvGatewayProcessingBlocks;

		#endregion

		#region Properties

		/// <summary>
		/// Returning the stored sequence works through IEnumerable covariance, since each
		/// CsvGatewayProcessingBlock is an IExportableProcessingBlock.
		/// </summary>
		protected override IEnumerable<IExportableProcessingBlock> ProcessingBlocks
		{
			get { return this._csvGatewayProcessingBlocks; }
		}

		#endregion

		#region Constructors

		public CsvGatewayExportTreeNodeAction(Guid identifier, bool changeConfiguration, CsvGatewayProcessingBlock csvProcessingBlock) : base(identifier, changeConfiguration, csvProcessingBlock.Revision)
		{
			// A one-element array lets the single block travel as a sequence; the base revision
			// comes from this block.
			this._csvGatewayProcessingBlocks = new [] { csvProcessingBlock };
		}

		/// <summary>
		/// This overload has no blocks to export, so ProcessingBlocks and the exporter receive
		/// an empty list.
		/// </summary>
		public CsvGatewayExportTreeNodeAction(String identifier, bool changeConfiguration) : base(identifier, changeConfiguration)
		{
			this._csvGatewayProcessingBlocks = new CsvGatewayProcessingBlock[0];
		}

		public CsvGatewayExportTreeNodeAction(Guid identifier, bool changeConfiguration, ch.AlraBex.Lantaria.CsvGateway.Configuration.CsvGateway csvGateway) : base(identifier, changeConfiguration, csvGateway.Revision)
		{
			// Here the base revision comes from the gateway itself, not from any block.
			this._csvGatewayProcessingBlocks = csvGateway.ProcessingBlocks;
		}
		#endregion

		#region Methods

		protected override void RunConfigurationCsvExporter(String filePath, ConfigurationProjectInformation projectInformation, System.Text.Encoding encoding = null)
		{
			// The using block disposes the exporter after Run, even if Run throws; a null encoding
			// is passed through unchanged.
			using (CsvGatewayConfigurationCsvExporter csvExporter = new CsvGatewayConfigurationCsvExporter(filePath, encoding))
			{
				csvExporter.Run(projectInformation, this._csvGatewayProcessingBlocks);
			}
		}

		#endregion
	}
}

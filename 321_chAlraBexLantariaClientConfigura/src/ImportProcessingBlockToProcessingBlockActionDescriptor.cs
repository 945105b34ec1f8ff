/*
 * Sets up a CSV import that adds data entities to one existing OPC UA processing block. The
 * constructor keeps that block and a single-argument callback. InitializeImport runs the base
 * setup, then assigns ConfigurationCsvImporter an importer bound to the block, the callback, the
 * delimiter, the encoding and the duplicate flag. PulseCurrentNodeChange signals the block through
 * Binder.PulseAll.
 */
using System;
using System.Text;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.ProcessingBlock;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
	public class ImportProcessingBlockToProcessingBlockActionDescriptor : ImportActionDescriptor
	{
		#region Fields

		/// <summary>
		/// Block that receives the imported data entities and is pulsed afterwards.
		/// </summary>
		private readonly OpcUaProcessingBlock _relatedOpcUaProcessingBlock;
		/// <summary>
		/// Takes only the entity, because the target block is fixed.
		/// </summary>
		private readonly Action<OpcUaDataEntity> _addDataEntityDelegate;

		#endregion

		#region Constructors

		public ImportProcessingBlockToProcessingBlockActionDescriptor(
			string filename,
			OpcUaProcessingBlock relatedOpcUaProcessingBlock,
			Action<OpcUaDataEntity> addDataEntityDelegate)
			: base(filename)
		{
			_relatedOpcUaProcessingBlock = relatedOpcUaProcessingBlock;
			_addDataEntityDelegate = addDataEntityDelegate;
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Initializes the import.
		/// </summary>
		/// <param name="fileEncoding">File encoding.</param>
		/// <param name="delimiter">Delimiter.</param>
		/// <param name="duplicatesExistingNodes">If set to <c>true</c> duplicates existing nodes.</param>
		public override void InitializeImport(Encoding fileEncoding, char delimiter, bool duplicatesExistingNodes)
		{
			base.InitializeImport(fileEncoding, delimiter, duplicatesExistingNodes);

			// The trailing false is fixed on this path and is not taken from the caller.
			ConfigurationCsvImporter = new OpcUaProcessingBlockCsvToProcessingBlockImporter(
				Filename,
				_relatedOpcUaProcessingBlock,
				_addDataEntityDelegate,
				delimiter,
				fileEncoding,
				duplicatesExistingNodes,
				false);
		}


		public override void PulseCurrentNodeChange()
		{
			// No-op when no block was given.
			if (_relatedOpcUaProcessingBlock != null)
			{
				Binder.PulseAll(_relatedOpcUaProcessingBlock);
			}
		}

		#endregion
	}
}

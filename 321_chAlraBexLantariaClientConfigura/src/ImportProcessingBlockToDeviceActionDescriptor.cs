/*
 * Sets up a CSV import that adds processing blocks, and their data entities, to an OPC UA device.
 * The constructor keeps the target device and two callbacks. InitializeImport runs the base setup,
 * then assigns ConfigurationCsvImporter an importer built from the file name, those callbacks, the
 * device's active processing blocks, and the chosen delimiter, encoding and duplicate flag.
 * PulseCurrentNodeChange signals the device through Binder.PulseAll.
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
	public class ImportProcessingBlockToDeviceActionDescriptor : ImportActionDescriptor
	{
		#region Fields

		/// <summary>
		/// Target device of the import, and the object pulsed afterwards.
		/// </summary>
		private readonly OpcUaDevice _opcUaDevice;
		/// <summary>
		/// Callback handed to the importer for adding a processing block to the device.
		/// </summary>
		private readonly Action<OpcUaProcessingBlock> _addProcessingBlockDelegate;
		/// <summary>
		/// Callback handed to the importer for adding a data entity to a given processing block.
		/// </summary>
		private readonly Action<OpcUaProcessingBlock, OpcUaDataEntity> _addDataEntityDelegate;

		#endregion

		#region Constructors

		public ImportProcessingBlockToDeviceActionDescriptor(
			string filename,
			OpcUaDevice opcUaDevice,
			Action<OpcUaProcessingBlock> addProcessingBlockDelegate,
			Action<OpcUaProcessingBlock, OpcUaDataEntity> addDataEntityDelegate) 
			: base(filename)
		{
			_opcUaDevice = opcUaDevice;
			_addProcessingBlockDelegate = addProcessingBlockDelegate;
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
			// The base setup runs before the importer is created.
			base.InitializeImport(fileEncoding, delimiter, duplicatesExistingNodes);

			// This dereferences the device, so unlike PulseCurrentNodeChange this step needs a
			// non-null device.
			ConfigurationCsvImporter = new OpcUaProcessingBlockCsvToDeviceImporter(
				Filename,
				_addProcessingBlockDelegate,
				_addDataEntityDelegate,
				_opcUaDevice.ProcessingBlocks.ActiveElements,
				delimiter,
				fileEncoding,
				duplicatesExistingNodes);
		}

		public override void PulseCurrentNodeChange()
		{
			// A null device makes this a no-op.
			if (_opcUaDevice != null)
			{
				Binder.PulseAll(_opcUaDevice);
			}
		}

		#endregion
	}
}

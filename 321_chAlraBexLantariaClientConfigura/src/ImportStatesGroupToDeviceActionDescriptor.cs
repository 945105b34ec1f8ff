/*
 * Sets up a CSV import that adds states groups, and their state entities, to an OPC UA device. The
 * constructor keeps the target device and two callbacks. InitializeImport runs the base setup,
 * then assigns ConfigurationCsvImporter an importer built from the file name, those callbacks, the
 * device's active states groups, and the chosen delimiter, encoding and duplicate flag.
 * PulseCurrentNodeChange signals the device through Binder.PulseAll.
 */
using System;
using System.Text;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.StatesGroup;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
	public class ImportStatesGroupToDeviceActionDescriptor : ImportActionDescriptor
	{
		#region Fields

		/// <summary>
		/// Target device of the import, and the object pulsed afterwards.
		/// </summary>
		private readonly OpcUaDevice _opcUaDevice;
		/// <summary>
		/// Callback handed to the importer for adding a states group to the device.
		/// </summary>
		private readonly Action<OpcUaStatesGroup> _addStatesGroupDelegate;
		/// <summary>
		/// Callback handed to the importer for adding a state entity to a given states group.
		/// </summary>
		private readonly Action<OpcUaStatesGroup, OpcUaStateEntity> _addStateEntityDelegate;

		#endregion

		#region Constructors

		public ImportStatesGroupToDeviceActionDescriptor(
			string filename,
			OpcUaDevice opcUaDevice,
			Action<OpcUaStatesGroup> addStatesGroupDelegate,
			Action<OpcUaStatesGroup, OpcUaStateEntity> addStateEntityDelegate) 
			: base(filename)
		{
			_opcUaDevice = opcUaDevice;
			_addStatesGroupDelegate = addStatesGroupDelegate;
			_addStateEntityDelegate = addStateEntityDelegate;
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

			// This dereferences the device, so this step needs a non-null device.
			ConfigurationCsvImporter = new OpcUaStatesGroupCsvToDeviceImporter(
				Filename,
				_addStatesGroupDelegate,
				_addStateEntityDelegate,
				_opcUaDevice.StatesGroups.ActiveElements,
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

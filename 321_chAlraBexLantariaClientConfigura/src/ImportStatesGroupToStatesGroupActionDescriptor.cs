/*
 * Sets up a CSV import that adds state entities to one existing OPC UA states group. The
 * constructor keeps that group and a single-argument callback. InitializeImport runs the base
 * setup, then assigns ConfigurationCsvImporter an importer bound to the group, the callback, the
 * delimiter, the encoding and the duplicate flag. PulseCurrentNodeChange signals the group through
 * Binder.PulseAll.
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
	public class ImportStatesGroupToStatesGroupActionDescriptor : ImportActionDescriptor
	{
		#region Fields

		/// <summary>
		/// Group that receives the imported state entities and is pulsed afterwards.
		/// </summary>
		private readonly OpcUaStatesGroup _relatedOpcUaStatesGroup;
		/// <summary>
		/// Takes only the entity, because the target group is fixed.
		/// </summary>
		private readonly Action<OpcUaStateEntity> _addStateEntityDelegate;

		#endregion

		#region Constructors

		public ImportStatesGroupToStatesGroupActionDescriptor(
			string filename,
			OpcUaStatesGroup relatedOpcUaStatesGroup,
			Action<OpcUaStateEntity> addStateEntityDelegate)
			: base(filename)
		{
			_relatedOpcUaStatesGroup = relatedOpcUaStatesGroup;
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
			base.InitializeImport(fileEncoding, delimiter, duplicatesExistingNodes);

			// The importer gets the single group as its target, not a list of existing groups.
			ConfigurationCsvImporter = new OpcUaStatesGroupCsvToStatesGroupImporter(
				Filename,
				_relatedOpcUaStatesGroup,
				_addStateEntityDelegate,
				delimiter,
				fileEncoding,
				duplicatesExistingNodes);
		}


		public override void PulseCurrentNodeChange()
		{
			// No-op when no group was given.
			if (_relatedOpcUaStatesGroup != null)
			{
				Binder.PulseAll(_relatedOpcUaStatesGroup);
			}
		}

		#endregion
	}
}

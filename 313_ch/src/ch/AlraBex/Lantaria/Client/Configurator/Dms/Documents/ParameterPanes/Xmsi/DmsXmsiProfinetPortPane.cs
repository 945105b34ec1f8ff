/*
 * Edits a Profinet port's settings through a ProfinetServerAdapter that is built when parameters
 * are bound. The adapter is shared with the published-measurements control. The phase qualifier
 * combo box and the default-units dialog both write into it, and each sets Helper.HasChanges only
 * when a value actually differs. Access rights toggle both editors and refresh that control's
 * button state.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;

public partial class DmsXmsiProfinetPortPane : ParameterBasePane
{
	/// <summary>
	/// Null until BindParameters runs, and both event handlers dereference it.
	/// </summary>
	private ProfinetServerAdapter _adapter;

	public DmsXmsiProfinetPortPane()
	{
		InitializeComponent();
	}

	public override void ApplyAccessRights()
	{
		base.ApplyAccessRights();
		ApplyAccessRightsOnUserControls();
	}

	protected override void RegisterControls()
	{
	}

	protected override void BindParameters()
	{
		base.BindParameters();
		// The adapter must exist before the combo box is populated, because setting SelectedIndex
		// there raises the change handler. That handler reads _adapter, finds the same rectifier,
		// and so leaves HasChanges unset.
		_adapter = new ProfinetServerAdapter(GetObject<DmsXmsiProfinetPort>());
		_profinetPublishedMeasurementsControl.SetAdapter(_adapter, null);
		PopulatePhaseQualifierComboBox();
	}

	private void ApplyAccessRightsOnUserControls()
	{
		// Editors are enabled only if the current principal holds the role built from the
		// configuration source prefix and the Any role.
		var isToSetEnable = LantariaPrincipal.IsCurrentInRole(AccessRightsUtility.ConstructRoleName(ConfigurationSourceHelper.SourcePrefix, LantariaAccessRightsDefinitions.LantariaRole.Any.ToString()));
		_simpleButtonDefaultUnits.Enabled = isToSetEnable;
		_imageComboBoxEditPhaseQualifier.Enabled = isToSetEnable;
		_profinetPublishedMeasurementsControl.UpdateButtonsState();
	}

	private void PopulatePhaseQualifierComboBox()
	{
		_imageComboBoxEditPhaseQualifier.Properties.Items.Clear();
		foreach (var phaseRectifier in SystemRectifierProvider.Phase.AllRectifiers())
		{
			_imageComboBoxEditPhaseQualifier.Properties.Items.Add(new ImageComboBoxItem(phaseRectifier.Name, phaseRectifier));
		}

		// Selects the first item whose rectifier equals the adapter's current one by ==. If none
		// matches, no item is selected.
		for (var i = 0; i < _imageComboBoxEditPhaseQualifier.Properties.Items.Count; i++)
		{
			var rec = (Rectifier)_imageComboBoxEditPhaseQualifier.Properties.Items[i].Value;
			if (rec == _adapter.PhaseRectifier)
			{
				_imageComboBoxEditPhaseQualifier.SelectedIndex = i;
				return;
			}
		}
	}

	private void OnImageComboBoxEditPhaseQualifierSelectedIndexChanged(object sender, System.EventArgs e)
	{
		var selectedItem = (ImageComboBoxItem)_imageComboBoxEditPhaseQualifier.SelectedItem;
		var selectedRectifier = selectedItem.Value as Rectifier;
		if (_adapter.PhaseRectifier != selectedRectifier)
		{
			_adapter.PhaseRectifier = selectedRectifier;
			Helper.HasChanges = true;
		}
	}

	private void OnSimpleButtonDefaultUnitsClick(object sender, System.EventArgs e)
	{
		var outputUnitRecords = new BindingList<OutputUnitsConfigurationDialog.OutputUnitRecord>();
		// A lazy query, enumerated again by each of the three following lines.
		var fieldbusMappingAdapters = _adapter.Slots.SelectMany(s => s.MemoryMap);
		var supportedQuantities = fieldbusMappingAdapters.Select(x => x.PhysicalQuantity).Distinct().ToList();
		var hasPhase = fieldbusMappingAdapters.Any(x => SystemUnitsProvider.PhysicalQuantities.Phase.Equals(x.PhysicalQuantity));
		var hasFrequency = fieldbusMappingAdapters.Any(x => SystemUnitsProvider.PhysicalQuantities.Frequency.Equals(x.PhysicalQuantity));

		foreach (var unit in _adapter.DefaultUnits)
		{
			// A default unit counts as valid when its quantity occurs in any slot's memory map.
			var isValid = (hasPhase && unit.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase)) ||
						  (hasFrequency && unit.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Frequency)) ||
						  supportedQuantities.Any(x => unit.PhysicalQuantity.Equals(x));

			outputUnitRecords.Add(new OutputUnitsConfigurationDialog.OutputUnitRecord(unit.PhysicalQuantity, unit.Unit, isValid));
		}

		// The dialog edits the records in place. On OK, each record's unit is copied onto the
		// default unit with the same quantity.
		var outputUnitsConfigurationDialog = new OutputUnitsConfigurationDialog(outputUnitRecords);
		if (LantariaMessageBox.ShowDialogCentered(this, outputUnitsConfigurationDialog) == DialogResult.OK)
		{
			foreach (var record in outputUnitRecords)
			{
				var fieldbusDefaultUnit = _adapter.DefaultUnits.First(u => u.PhysicalQuantity.Equals(record.Quantity));
				if (!fieldbusDefaultUnit.Unit.Equals(record.Unit))
				{
					fieldbusDefaultUnit.Unit = record.Unit;
					Helper.HasChanges = true;
				}
			}
		}

		// Runs whether the dialog was confirmed or cancelled.
		_profinetPublishedMeasurementsControl.RefreshData();
	}
}

/*
 * Edits one DmsXtranAnalogOutput in a parameter pane. The base class binds the registered controls
 * to the object's properties, and this class adds the coupling between those controls. Scaling is
 * held in two equivalent forms, slope/offset and min/max display values. Whichever form is checked
 * is the source from which the other is recomputed on bind, on a mode switch and on edits. The AC
 * and DC inputs are picked through two dialogs, which are filled from the bound output's module.
 * The _isBinding flag mutes the editing handlers while the base binds or unbinds, and most changes
 * end by rebinding the transfer-function preview to the object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;

/// <summary>
/// Hides the pane from the designer toolbox.
/// </summary>
[ToolboxItem(false)]
public class DmsXtranAnalogOutputPane : ParameterBasePane
{
	/// <summary>
	/// Dialog listing amplitude scalar components for the DC input; its model's items are replaced
	/// on each bind that has an object and cleared on unbind.
	/// </summary>
	private readonly SelectionTreeListDialog _extractedDataDialog;

	/// <summary>
	/// Dialog listing the processed waveforms of the module's processing blocks, used for the AC
	/// input.
	/// </summary>
	private readonly SelectionTreeListDialog _processedWaveformsDialog;

	/// <summary>
	/// True only while the base class binds or unbinds; the edit handlers check it, so values that
	/// binding puts into controls are neither written back nor used to recompute scaling.
	/// </summary>
	private bool _isBinding;

	public DmsXtranAnalogOutputPane()
	{
		// InitializeComponent creates the controls, so it must run before anything below touches
		// them.
		InitializeComponent();
		// Output ids are zero-based in the model but shown one-based: id 0 is listed as "1" and id
		// 3 as "4", formatted with the invariant culture.
		m_lantariaComboBoxOutputId.Initialize((int x) => (x + 1).ToString(CultureInfo.InvariantCulture));
		m_lantariaComboBoxOutputId.SetItems(DmsXtranAnalogOutput.OutputIds);
		m_lantariaComboBoxOutputBehaviour.Initialize((DmsXtranDcOutputBehaviour o) => o.ToLocalizedString());
		// Offers every value of the behaviour enum, each shown by its localized string.
		m_lantariaComboBoxOutputBehaviour.SetItems(Enum.GetValues(typeof(DmsXtranDcOutputBehaviour)).Cast<DmsXtranDcOutputBehaviour>());
		// Each dialog gets its model once here; later binds only swap the model's Items.
		_extractedDataDialog = BuildDcInputSelectionTreeListDialog();
		_extractedDataDialog.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AnalogOutput_DcInputSelectionBoxTitle;
		_processedWaveformsDialog = BuildAcInputSelectionTreeListDialog();
		_processedWaveformsDialog.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AnalogOutput_AcInputSelectionBoxTitle;
		// Both selection boxes show the chosen item as its hardware-view path followed by its
		// name, and each opens its own dialog.
		m_lantariaSelectionTreeListBoxAcOutputSignal.Initialize<IDmsXtranProcessedWaveform>(ToHierarchicalString);
		m_lantariaSelectionTreeListBoxAcOutputSignal.Properties.Dialog = _processedWaveformsDialog;
		m_lantariaSelectionTreeListBoxDcOutputSignal.Initialize<IDmsScalarComponent>(ToHierarchicalString);
		m_lantariaSelectionTreeListBoxDcOutputSignal.Properties.Dialog = _extractedDataDialog;
		// Each radio button carries the enum value it stands for; paired buttons are registered on
		// the same property, so checking one sets that value.
		m_lantariaRadioButtonAcOutputSignal.Initialize(DmsXtranAnalogOutputType.Ac);
		m_lantariaRadioButtonDcOutputSignal.Initialize(DmsXtranAnalogOutputType.Dc);
		m_lantariaRadioButtonMinimumMaximum.Initialize(DmsXtranOutputScalingMode.MinimumMaximum);
		m_lantariaRadioButtonSlopeAndOffset.Initialize(DmsXtranOutputScalingMode.SensitivityOffset);
	}

	protected override void RegisterControls()
	{
		// These are listeners, not controls: a new transmission mode retypes the slope and offset
		// boxes, and a new physical quantity retypes the unit list and the min/max boxes.
		base.ControlsManager.RegisterBindingConsumer(new BindingListener<SignalTransmissionMode>(OnSignalTransmissionModeChanged), "SignalTransmissionMode");
		base.ControlsManager.RegisterBindingConsumer(new BindingListener<PhysicalQuantity>(OnPhysicalQuantityChanged), "PhysicalQuantity");
		base.ControlsManager.RegisterControl(m_lantariaTextBoxName, "Name");
		base.ControlsManager.RegisterControl(m_lantariaMemoBoxDescription, "Description");
		base.ControlsManager.RegisterControl(m_lantariaEnabledDisabledBox, "Enabled", LantariaAccessRightsDefinitions.LantariaRole.Any, LantariaAccessRightsDefinitions.LantariaRole.Admin);
		base.ControlsManager.RegisterControl(m_lantariaComboBoxOutputId, "OutputId");
		base.ControlsManager.RegisterControl(m_lantariaComboBoxOutputBehaviour, "DcOutputBehaviour");
		base.ControlsManager.RegisterControl(m_lantariaPhysicalValueBoxSlope, "SensitivityElectricalValue");
		base.ControlsManager.RegisterControl(m_lantariaUnitComboBoxPhysicalUnit, "SensitivityPhysicalUnit");
		base.ControlsManager.RegisterControl(m_lantariaPhysicalValueBoxOffset, "Offset");
		// Two radio buttons per enum property; the binding checks the one whose value matches.
		base.ControlsManager.RegisterControl(m_lantariaRadioButtonAcOutputSignal, "AnalogOutputType");
		base.ControlsManager.RegisterControl(m_lantariaRadioButtonDcOutputSignal, "AnalogOutputType");
		base.ControlsManager.RegisterControl(m_lantariaRadioButtonMinimumMaximum, "OutputScalingMode");
		base.ControlsManager.RegisterControl(m_lantariaRadioButtonSlopeAndOffset, "OutputScalingMode");
		base.ControlsManager.RegisterControl(m_lantariaSelectionTreeListBoxDcOutputSignal, "DcInput");
		// The AC box is bound to AdvancedAcInputA, which the AC value-changed handler keeps equal
		// to AcInput.
		base.ControlsManager.RegisterControl(m_lantariaSelectionTreeListBoxAcOutputSignal, "AdvancedAcInputA");
		base.ControlsManager.RegisterControl(m_lantariaPhysicalValueBoxMinimum, "OutputMinFullDisplayValue");
		base.ControlsManager.RegisterControl(m_lantariaPhysicalValueBoxMaximum, "OutputMaxFullDisplayValue");
		// A change of the AC input, DC input, output type or scaling mode goes to
		// OnAnalogOutputInputChanged, which re-derives slope and offset or rewrites the display
		// limits through the binding source.
		base.ControlsManager.RegisterBindingConsumer(new BindingListener<object>(OnAnalogOutputInputChanged), "AdvancedAcInputA");
		base.ControlsManager.RegisterBindingConsumer(new BindingListener<object>(OnAnalogOutputInputChanged), "OutputScalingMode");
		base.ControlsManager.RegisterBindingConsumer(new BindingListener<object>(OnAnalogOutputInputChanged), "DcInput");
		base.ControlsManager.RegisterBindingConsumer(new BindingListener<object>(OnAnalogOutputInputChanged), "AnalogOutputType");
		// Behaviour changes have their own listener, which also recomputes min/max.
		base.ControlsManager.RegisterBindingConsumer(new BindingListener<object>(OnDcOutputBehaviourChanged), "DcOutputBehaviour");
	}

	protected override void BindParameters()
	{
		// The flag brackets only the base bind; the recomputations below run after it is cleared,
		// so their own writes are not muted.
		_isBinding = true;
		base.BindParameters();
		_isBinding = false;
		// With no object bound, the dialogs keep their previous items and nothing below is
		// refreshed.
		DmsXtranAnalogOutput objectToDisplay = GetObject<DmsXtranAnalogOutput>();
		if (objectToDisplay != null)
		{
			// Both dialogs are refilled from the module of the bound output, so they offer only
			// that module's signals.
			PopulateExtractedDataDialog(objectToDisplay.Module);
			PopulateProcessedWaveformsDialog(objectToDisplay.Module);
			// XStat modules get no AC/DC choice and no output behaviour.
			UpdateVisibleFields(objectToDisplay);
			bool isNotXStat = !(objectToDisplay.Module is DmsXstatModule);
			m_lantariaRadioButtonAcOutputSignal.Visible = isNotXStat;
			m_lantariaRadioButtonDcOutputSignal.Visible = isNotXStat;
			// The checked form is the source at load. With slope/offset checked, min/max is
			// recomputed from it; with min/max checked, slope and offset are recomputed; with
			// neither checked, nothing is recomputed.
			if (m_lantariaRadioButtonSlopeAndOffset.Checked)
			{
				UpdateMinimumMaximumValuesAccordingToSensitivityOffsetValues();
			}
			else if (m_lantariaRadioButtonMinimumMaximum.Checked)
			{
				UpdateSensitivityOffsetValuesAccordingToMinimumMaximumValues();
			}
			// The preview is bound last, after the values above have been brought in line.
			m_dmsXtranAnalogOutputPreview.BindParameters(objectToDisplay);
		}
	}

	protected override void UnbindParameters()
	{
		// The same muting as in BindParameters, so clearing the controls does not touch the
		// object.
		_isBinding = true;
		base.UnbindParameters();
		_isBinding = false;
		// Passing null empties both dialogs, so no signals of the previous module stay selectable.
		PopulateProcessedWaveformsDialog(null);
		PopulateExtractedDataDialog(null);
	}

	/// <summary>
	/// Builds "path / name" from the processing block's hardware-view hierarchy and the waveform
	/// name; null gives an empty string, which shows as an empty box.
	/// </summary>
	private static string ToHierarchicalString(IDmsXtranProcessedWaveform processedWaveform)
	{
		if (processedWaveform == null)
		{
			return string.Empty;
		}
		return processedWaveform.ProcessingBlock.GetStringHierarchy(ConfigurationView.Hardware, false, false, false, out _) + " / " + processedWaveform.Name;
	}

	/// <summary>
	/// The same format for a scalar component, with its owning data entity as the path.
	/// </summary>
	private static string ToHierarchicalString(IDmsScalarComponent scalarComponent)
	{
		if (scalarComponent == null)
		{
			return string.Empty;
		}
		return scalarComponent.DataEntity.GetStringHierarchy(ConfigurationView.Hardware, false, false, false, out _) + " / " + scalarComponent.Name;
	}

	/// <summary>
	/// Fits the hierarchical text of the box's current value into its width by cutting from the
	/// left, so the tail with the item name stays visible. The text is measured in the box font
	/// with 6 pixels of margin. If it is too wide, "..." is prefixed and characters are removed one
	/// by one until it fits. For example, "Module / Block / Wave" becomes "...dule / Block / Wave",
	/// then "...ule / Block / Wave". A value of neither type gives an empty string.
	/// </summary>
	private string ProcessText(LantariaSelectionTreeListBox editor)
	{
		using Graphics g = editor.CreateGraphics();
		string inputText = string.Empty;
		if (editor.BindingPropertyValue is IDmsXtranProcessedWaveform processedWaveform)
		{
			inputText = ToHierarchicalString(processedWaveform);
		}
		else if (editor.BindingPropertyValue is IDmsScalarComponent scalarComponent)
		{
			inputText = ToHierarchicalString(scalarComponent);
		}
		SizeF stringSize = g.MeasureString(inputText, editor.Properties.Appearance.Font);
		if (stringSize.Width + 6f >= editor.Width)
		{
			inputText = "..." + inputText;
			stringSize = g.MeasureString(inputText, editor.Properties.Appearance.Font);
			while (stringSize.Width + 6f > editor.Width)
			{
				// Index 3 is the first character after the ellipsis, so the prefix stays while the
				// front of the path shrinks.
				inputText = inputText.Remove(3, 1);
				stringSize = g.MeasureString(inputText, editor.Properties.Appearance.Font);
			}
		}
		return inputText;
	}

	/// <summary>
	/// The DC dialog's model lists IDmsScalarComponent items; PopulateExtractedDataDialog casts the
	/// model back to this exact type, so the two must match.
	/// </summary>
	private static SelectionTreeListDialog BuildDcInputSelectionTreeListDialog()
	{
		SelectionTreeListDialog dialog = new SelectionTreeListDialog();
		dialog.Model = new ScalarComponentSelectionTreeListModel<IDmsScalarComponent>(dialog);
		return dialog;
	}

	/// <summary>
	/// Only static data entities that own amplitude extracted data and have a non-null amplitude
	/// component contribute, one component each; a null module yields an empty array, which clears
	/// the dialog.
	/// </summary>
	private void PopulateExtractedDataDialog(DmsXtranModule module)
	{
		List<IDmsScalarComponent> selectableItems = new List<IDmsScalarComponent>();
		if (module != null)
		{
			foreach (IDmsStaticDataEntity item in module.GetEntities<IDmsStaticDataEntity>().Values)
			{
				if (item is IDmsAmplitudeExtractedDataOwnerDataEntity dataOwner && dataOwner.AmplitudeScalarComponent != null)
				{
					selectableItems.Add(dataOwner.AmplitudeScalarComponent);
				}
			}
		}
		((ScalarComponentSelectionTreeListModel<IDmsScalarComponent>)_extractedDataDialog.Model).Items = selectableItems.ToArray();
	}

	/// <summary>
	/// The AC dialog's model type must match the cast in PopulateProcessedWaveformsDialog.
	/// </summary>
	private static SelectionTreeListDialog BuildAcInputSelectionTreeListDialog()
	{
		SelectionTreeListDialog dialog = new SelectionTreeListDialog();
		dialog.Model = new ProcessedWaveformsSelectionTreeListModel<IDmsXtranProcessedWaveform>(dialog);
		return dialog;
	}

	/// <summary>
	/// Flattens the processed waveforms of all the module's processing blocks, in block order; a
	/// null module clears the list.
	/// </summary>
	private void PopulateProcessedWaveformsDialog(DmsXtranModule module)
	{
		List<DmsXtranProcessingBlock> processingBlocks = new List<DmsXtranProcessingBlock>();
		List<IDmsXtranProcessedWaveform> processedWaveforms = new List<IDmsXtranProcessedWaveform>();
		if (module != null)
		{
			processingBlocks.AddRange(module.GetProcessingBlocks<DmsXtranProcessingBlock>());
			processedWaveforms.AddRange(processingBlocks.SelectMany((DmsXtranProcessingBlock p) => p.ProcessedWaveforms));
		}
		((ProcessedWaveformsSelectionTreeListModel<IDmsXtranProcessedWaveform>)_processedWaveformsDialog.Model).Items = processedWaveforms.ToArray();
	}

	/// <summary>
	/// Has the object compute Minimum and Maximum from its current slope and offset, stores them,
	/// mirrors them into the two boxes and refreshes the preview.
	/// </summary>
	private void UpdateMinimumMaximumValuesAccordingToSensitivityOffsetValues()
	{
		DmsXtranAnalogOutput objectToDisplay = GetObject<DmsXtranAnalogOutput>();
		// The object is written first, so the boxes show the stored values.
		objectToDisplay.Minimum = objectToDisplay.ComputeMinimum();
		objectToDisplay.Maximum = objectToDisplay.ComputeMaximum();
		m_lantariaPhysicalValueBoxMinimum.Value = objectToDisplay.Minimum;
		m_lantariaPhysicalValueBoxMaximum.Value = objectToDisplay.Maximum;
		m_dmsXtranAnalogOutputPreview.BindParameters(objectToDisplay);
	}

	/// <summary>
	/// Works in the inverse direction: the object derives slope, unit and offset from its own
	/// Minimum and Maximum, not from the boxes. This is why the min/max edit handlers store the box
	/// value first.
	/// </summary>
	private void UpdateSensitivityOffsetValuesAccordingToMinimumMaximumValues()
	{
		DmsXtranAnalogOutput objectToDisplay = GetObject<DmsXtranAnalogOutput>();
		objectToDisplay.SetSensitivityAndOffsetFromMinAndMax(objectToDisplay.Minimum, objectToDisplay.Maximum);
		m_lantariaPhysicalValueBoxSlope.Value = objectToDisplay.SensitivityElectricalValue;
		m_lantariaUnitComboBoxPhysicalUnit.EditValue = objectToDisplay.SensitivityPhysicalUnit;
		m_lantariaPhysicalValueBoxOffset.Value = objectToDisplay.Offset;
		m_dmsXtranAnalogOutputPreview.BindParameters(objectToDisplay);
	}

	/// <summary>
	/// Shows the field set for the checked scaling mode and the checked signal type. The output
	/// behaviour is offered only for DC, and neither it nor the AC signals on XStat modules. Labels
	/// show the electrical limits in their unit.
	/// </summary>
	private void UpdateVisibleFields(DmsXtranAnalogOutput analogOutput)
	{
		bool isNotXStat = !(analogOutput.Module is DmsXstatModule);
		m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.Visible = m_lantariaRadioButtonSlopeAndOffset.Checked;
		m_tableLayoutPanelVoltageOutputRangeMinMax.Visible = m_lantariaRadioButtonMinimumMaximum.Checked;
		m_lantariaSelectionTreeListBoxDcOutputSignal.Visible = m_lantariaRadioButtonDcOutputSignal.Checked;
		m_lantariaSelectionTreeListBoxAcOutputSignal.Visible = isNotXStat && m_lantariaRadioButtonAcOutputSignal.Checked;
		m_lantariaSelectionTreeListBoxAcOutputSignal.Visible = isNotXStat && m_lantariaRadioButtonAcOutputSignal.Checked;
		m_labelControlOutputBehaviour.Visible = m_lantariaRadioButtonDcOutputSignal.Checked;
		m_lantariaComboBoxOutputBehaviour.Visible = isNotXStat && m_lantariaRadioButtonDcOutputSignal.Checked;
		// Each label fills the resource pattern with the limit's numeric value and its unit
		// symbol.
		m_labelControlMinimumValue.Text = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AnalogOutput_MinMaxElectrical, analogOutput.MinimumElectricalOutput.Value, analogOutput.MinimumElectricalOutput.Unit.Symbol);
		m_labelControlMaximumValue.Text = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AnalogOutput_MinMaxElectrical, analogOutput.MaximumElectricalOutput.Value, analogOutput.MaximumElectricalOutput.Unit.Symbol);
		// With neither signal type checked, the group title keeps its previous text.
		if (m_lantariaRadioButtonDcOutputSignal.Checked)
		{
			m_groupControlOutputRange.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AnalogOutput_DcOutputRange;
		}
		else if (m_lantariaRadioButtonAcOutputSignal.Checked)
		{
			m_groupControlOutputRange.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AnalogOutput_AcOutputRange;
		}
	}

	/// <summary>
	/// Retypes the unit list and the min/max boxes so they offer and convert units of the new
	/// quantity.
	/// </summary>
	private void OnPhysicalQuantityChanged(PhysicalQuantity quantity)
	{
		m_lantariaUnitComboBoxPhysicalUnit.PhysicalQuantity = quantity;
		m_lantariaPhysicalValueBoxMinimum.Properties.PhysicalQuantity = quantity;
		m_lantariaPhysicalValueBoxMaximum.Properties.PhysicalQuantity = quantity;
	}

	/// <summary>
	/// Slope and offset are electrical values, so their boxes take the quantity of the transmission
	/// mode rather than the measured quantity.
	/// </summary>
	private void OnSignalTransmissionModeChanged(SignalTransmissionMode signalTransmissionMode)
	{
		m_lantariaPhysicalValueBoxSlope.Properties.PhysicalQuantity = signalTransmissionMode.GetPhysicalQuantity();
		m_lantariaPhysicalValueBoxOffset.Properties.PhysicalQuantity = signalTransmissionMode.GetPhysicalQuantity();
	}

	/// <summary>
	/// Runs for both the AC and DC radio buttons; outside binding it reshows the fields for the new
	/// type and refreshes the preview without changing any value.
	/// </summary>
	private void OnInputTypeCheckedChanged(object sender, EventArgs e)
	{
		if (!_isBinding)
		{
			DmsXtranAnalogOutput analogOutput = GetObject<DmsXtranAnalogOutput>();
			UpdateVisibleFields(analogOutput);
			m_dmsXtranAnalogOutputPreview.BindParameters(analogOutput);
		}
	}

	/// <summary>
	/// Used directly by the DC box and through its own handler by the AC box. The tooltip keeps the
	/// full path while the text gets the shortened form; InitializeValues then rebuilds scaling for
	/// the new input.
	/// </summary>
	private void OnSelectionTreeListBoxValueChanged(object sender, EventArgs e)
	{
		if (!_isBinding)
		{
			LantariaSelectionTreeListBox selectionTreeListBox = sender as LantariaSelectionTreeListBox;
			if (selectionTreeListBox?.BindingPropertyValue is IDmsXtranProcessedWaveform processedWaveform)
			{
				string toolTip = ToHierarchicalString(processedWaveform);
				selectionTreeListBox.Text = ProcessText(selectionTreeListBox);
				selectionTreeListBox.ToolTip = toolTip;
			}
			else if (selectionTreeListBox?.BindingPropertyValue is IDmsScalarComponent scalarComponent)
			{
				string toolTip2 = ToHierarchicalString(scalarComponent);
				selectionTreeListBox.Text = ProcessText(selectionTreeListBox);
				selectionTreeListBox.ToolTip = toolTip2;
			}
			InitializeValues();
		}
	}

	/// <summary>
	/// Not muted by _isBinding: resizing only reshortens the displayed text to the new width and
	/// changes no data.
	/// </summary>
	private void OnSelectionTreeListBoxResize(object sender, EventArgs e)
	{
		if (sender is LantariaSelectionTreeListBox selectionTreeListBox)
		{
			selectionTreeListBox.Text = ProcessText(selectionTreeListBox);
		}
	}

	/// <summary>
	/// The object is fetched before the shared handler runs; afterwards AdvancedAcInputA is set to
	/// AcInput, so the two properties agree.
	/// </summary>
	private void OnSelectionTreeListBoxAcOutputSignalValueChanged(object sender, EventArgs e)
	{
		if (!_isBinding)
		{
			DmsXtranAnalogOutput dmsAnalogOutput = GetObject<DmsXtranAnalogOutput>();
			OnSelectionTreeListBoxValueChanged(sender, e);
			dmsAnalogOutput.AdvancedAcInputA = dmsAnalogOutput.AcInput;
		}
	}

	/// <summary>
	/// Runs for both scaling-mode radio buttons. The newly checked form is computed from the one
	/// left behind: switching to slope/offset derives it from min/max, and switching to min/max
	/// derives min/max from slope and offset.
	/// </summary>
	private void OnOutputTypeCheckedChanged(object sender, EventArgs e)
	{
		if (!_isBinding)
		{
			m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.Visible = m_lantariaRadioButtonSlopeAndOffset.Checked;
			m_tableLayoutPanelVoltageOutputRangeMinMax.Visible = m_lantariaRadioButtonMinimumMaximum.Checked;
			if (m_lantariaRadioButtonSlopeAndOffset.Checked)
			{
				UpdateSensitivityOffsetValuesAccordingToMinimumMaximumValues();
			}
			else if (m_lantariaRadioButtonMinimumMaximum.Checked)
			{
				UpdateMinimumMaximumValuesAccordingToSensitivityOffsetValues();
			}
			m_dmsXtranAnalogOutputPreview.BindParameters(GetObject<DmsXtranAnalogOutput>());
		}
	}

	/// <summary>
	/// The new slope is stored only if the unit, the offset and the box value are all non-null;
	/// otherwise the edit is not applied to the object. Min/max then follow from the new slope.
	/// </summary>
	private void OnLantariaPhysicalValueBoxSlopeEditValueChanged(object sender, EventArgs e)
	{
		if (!_isBinding)
		{
			DmsXtranAnalogOutput dmsAnalogOutput = GetObject<DmsXtranAnalogOutput>();
			Unit unit = dmsAnalogOutput.SensitivityPhysicalUnit;
			PhysicalValue physValue = dmsAnalogOutput.Offset;
			if (unit != null && physValue != null && m_lantariaPhysicalValueBoxSlope.Value != null)
			{
				dmsAnalogOutput.SensitivityElectricalValue = m_lantariaPhysicalValueBoxSlope.Value;
				UpdateMinimumMaximumValuesAccordingToSensitivityOffsetValues();
			}
		}
	}

	/// <summary>
	/// The same rule for the offset: it is stored only when a slope and a unit are already set.
	/// </summary>
	private void OnLantariaPhysicalValueBoxOffsetEditValueChanged(object sender, EventArgs e)
	{
		if (!_isBinding)
		{
			DmsXtranAnalogOutput dmsAnalogOutput = GetObject<DmsXtranAnalogOutput>();
			PhysicalValue physicalValue = dmsAnalogOutput.SensitivityElectricalValue;
			Unit unit = dmsAnalogOutput.SensitivityPhysicalUnit;
			if (physicalValue != null && unit != null && m_lantariaPhysicalValueBoxOffset.Value != null)
			{
				dmsAnalogOutput.Offset = m_lantariaPhysicalValueBoxOffset.Value;
				UpdateMinimumMaximumValuesAccordingToSensitivityOffsetValues();
			}
		}
	}

	/// <summary>
	/// Acts only when slope, unit and offset are all set on the object.
	/// </summary>
	private void OnLantariaUnitComboBoxPhysicalUnitSelectedIndexChanged(object sender, EventArgs e)
	{
		if (!_isBinding)
		{
			DmsXtranAnalogOutput dmsAnalogOutput = GetObject<DmsXtranAnalogOutput>();
			PhysicalValue physicalValue = dmsAnalogOutput.SensitivityElectricalValue;
			Unit unit = dmsAnalogOutput.SensitivityPhysicalUnit;
			PhysicalValue offset = dmsAnalogOutput.Offset;
			if (physicalValue != null && unit != null && offset != null)
			{
				dmsAnalogOutput.SensitivityPhysicalUnit = unit;
			}
		}
	}

	/// <summary>
	/// The new minimum is stored only when a maximum exists and the box holds a value; slope and
	/// offset are then derived from the pair.
	/// </summary>
	private void OnLantariaPhysicalValueBoxMinimumEditValueChanged(object sender, EventArgs e)
	{
		if (!_isBinding)
		{
			DmsXtranAnalogOutput dmsAnalogOutput = GetObject<DmsXtranAnalogOutput>();
			if (dmsAnalogOutput.Maximum != null && m_lantariaPhysicalValueBoxMinimum.Value != null)
			{
				dmsAnalogOutput.Minimum = m_lantariaPhysicalValueBoxMinimum.Value;
				UpdateSensitivityOffsetValuesAccordingToMinimumMaximumValues();
			}
		}
	}

	/// <summary>
	/// Mirror of the minimum handler, requiring an existing minimum.
	/// </summary>
	private void OnLantariaPhysicalValueBoxMaximumEditValueChanged(object sender, EventArgs e)
	{
		if (!_isBinding)
		{
			DmsXtranAnalogOutput dmsAnalogOutput = GetObject<DmsXtranAnalogOutput>();
			if (dmsAnalogOutput.Minimum != null && m_lantariaPhysicalValueBoxMaximum.Value != null)
			{
				dmsAnalogOutput.Maximum = m_lantariaPhysicalValueBoxMaximum.Value;
				UpdateSensitivityOffsetValuesAccordingToMinimumMaximumValues();
			}
		}
	}

	/// <summary>
	/// A new behaviour recomputes min/max from slope and offset in either scaling mode. It then
	/// reshows the fields, whose limit labels re-read the electrical limits, and refreshes the
	/// preview.
	/// </summary>
	private void OnDcOutputBehaviourChanged(object obj)
	{
		if (!_isBinding)
		{
			DmsXtranAnalogOutput objectToDisplay = GetObject<DmsXtranAnalogOutput>();
			if (objectToDisplay != null)
			{
				UpdateMinimumMaximumValuesAccordingToSensitivityOffsetValues();
				UpdateVisibleFields(objectToDisplay);
				m_dmsXtranAnalogOutputPreview.BindParameters(objectToDisplay);
			}
		}
	}

	/// <summary>
	/// Rebuilds scaling from the electrical limits and display limits, all in reference units:
	/// slope = (Emax − Emin) / (Dmax − Dmin) and offset = Emin − Dmin × slope. For example,
	/// electrical limits 4 and 20 with display limits 0 and 100 give slope 0.16 and offset 4. If
	/// any limit is null, the object is left untouched.
	/// </summary>
	private void InitializeValues()
	{
		DmsXtranAnalogOutput analogOutput = GetObject<DmsXtranAnalogOutput>();
		if (analogOutput != null && analogOutput.MaximumElectricalOutput != null && analogOutput.MinimumElectricalOutput != null && analogOutput.OutputMaxFullDisplayValue != null && analogOutput.OutputMinFullDisplayValue != null)
		{
			float maxDisplayFullScaleElectricalOutputInReferenceUnit = analogOutput.MaximumElectricalOutput.ConvertToReference().Value;
			float minDisplayFullScaleElectricalOutputInReferenceUnit = analogOutput.MinimumElectricalOutput.ConvertToReference().Value;
			float maxPhysicalValueInReferenceUnit = analogOutput.OutputMaxFullDisplayValue.ConvertToReference().Value;
			float minPhysicalValueInReferenceUnit = analogOutput.OutputMinFullDisplayValue.ConvertToReference().Value;
			PhysicalQuantity physicalQuantity = analogOutput.SignalTransmissionMode.GetPhysicalQuantity();
			float sensitivity = (maxDisplayFullScaleElectricalOutputInReferenceUnit - minDisplayFullScaleElectricalOutputInReferenceUnit) / (maxPhysicalValueInReferenceUnit - minPhysicalValueInReferenceUnit);
			float offset = minDisplayFullScaleElectricalOutputInReferenceUnit - minPhysicalValueInReferenceUnit * sensitivity;
			// Expresses the slope per one default physical unit: the numerator puts it into the
			// electrical default unit, and the denominator is one reference physical unit counted
			// in default units. If that count is 1000, the slope is divided by 1000.
			sensitivity = physicalQuantity.DefaultUnit.ConvertFromReference(sensitivity) / analogOutput.PhysicalQuantity.DefaultUnit.ConvertFromReference(1f);
			analogOutput.SensitivityPhysicalUnit = analogOutput.PhysicalQuantity.DefaultUnit;
			analogOutput.SensitivityElectricalValue = new PhysicalValue(sensitivity, physicalQuantity.DefaultUnit);
			// The offset was computed in the electrical reference unit and is converted to the
			// electrical default unit.
			analogOutput.Offset = new PhysicalValue(offset, physicalQuantity.ReferenceUnit).ConvertTo(physicalQuantity.DefaultUnit);
			// Min and max are then taken unchanged from the display limits.
			analogOutput.Maximum = analogOutput.OutputMaxFullDisplayValue;
			analogOutput.Minimum = analogOutput.OutputMinFullDisplayValue;
		}
	}

	/// <summary>
	/// Binding listener body. In slope/offset mode it repeats the computation of InitializeValues
	/// but writes slope, unit and offset through the binding source, so the bound controls show
	/// them too. In min/max mode it writes the display limits back unchanged through the binding
	/// source. Any other mode throws NotSupportedException.
	/// </summary>
	private void OnAnalogOutputInputChanged(object obj)
	{
		// Muted during bind and unbind, like the other edit handlers.
		if (_isBinding)
		{
			return;
		}
		DmsXtranAnalogOutput objectToDisplay = GetObject<DmsXtranAnalogOutput>();
		if (objectToDisplay != null)
		{
			switch (objectToDisplay.OutputScalingMode)
			{
			case DmsXtranOutputScalingMode.SensitivityOffset:
				if (objectToDisplay.OutputMinFullDisplayValue != null && objectToDisplay.OutputMaxFullDisplayValue != null && objectToDisplay.MinimumElectricalOutput != null && objectToDisplay.MaximumElectricalOutput != null)
				{
					float maxDisplayFullScaleElectricalOutputInReferenceUnit = objectToDisplay.MaximumElectricalOutput.ConvertToReference().Value;
					float minDisplayFullScaleElectricalOutputInReferenceUnit = objectToDisplay.MinimumElectricalOutput.ConvertToReference().Value;
					float maxPhysicalValueInReferenceUnit = objectToDisplay.OutputMaxFullDisplayValue.ConvertToReference().Value;
					float minPhysicalValueInReferenceUnit = objectToDisplay.OutputMinFullDisplayValue.ConvertToReference().Value;
					PhysicalQuantity physicalQuantity = objectToDisplay.SignalTransmissionMode.GetPhysicalQuantity();
					float num = (maxDisplayFullScaleElectricalOutputInReferenceUnit - minDisplayFullScaleElectricalOutputInReferenceUnit) / (maxPhysicalValueInReferenceUnit - minPhysicalValueInReferenceUnit);
					float value = minDisplayFullScaleElectricalOutputInReferenceUnit - minPhysicalValueInReferenceUnit * num;
					num = physicalQuantity.DefaultUnit.ConvertFromReference(num) / objectToDisplay.PhysicalQuantity.DefaultUnit.ConvertFromReference(1f);
					((IBindingSource)base.Node.GraphNode)["SensitivityElectricalValue"].Value = new PhysicalValue(num, physicalQuantity.DefaultUnit);
					((IBindingSource)base.Node.GraphNode)["SensitivityPhysicalUnit"].Value = objectToDisplay.PhysicalQuantity.DefaultUnit;
					((IBindingSource)base.Node.GraphNode)["Offset"].Value = new PhysicalValue(value, physicalQuantity.ReferenceUnit).ConvertTo(physicalQuantity.DefaultUnit);
				}
				break;
			case DmsXtranOutputScalingMode.MinimumMaximum:
				// Needs both display limits; the electrical limits are not used in this mode.
				if (objectToDisplay.OutputMinFullDisplayValue != null && objectToDisplay.OutputMaxFullDisplayValue != null)
				{
					((IBindingSource)base.Node.GraphNode)["OutputMaxFullDisplayValue"].Value = objectToDisplay.OutputMaxFullDisplayValue;
					((IBindingSource)base.Node.GraphNode)["OutputMinFullDisplayValue"].Value = objectToDisplay.OutputMinFullDisplayValue;
				}
				break;
			default:
				throw new NotSupportedException();
			}
			// Reached in both modes, even when a null limit skipped the update.
			m_dmsXtranAnalogOutputPreview.BindParameters(objectToDisplay);
		}
	}

	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private IContainer components;

	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDescription;
	private DevExpress.XtraEditors.LabelControl m_labelControlDescription;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_lantariaMemoBoxDescription;
	private DevExpress.XtraEditors.SplitterControl m_splitterControlDescription;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
	private DevExpress.XtraEditors.GroupControl m_groupControlOutputSignal;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelOutputSignal;
	private DevExpress.XtraEditors.LabelControl m_labelControlMode;
	private DevExpress.XtraEditors.LabelControl m_labelControlSignal;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelOutputSignalMode;
	private DevExpress.XtraEditors.GroupControl m_groupControlOutputRange;
	private DevExpress.XtraEditors.GroupControl m_groupControlTransferFunction;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelVoltageOutputRange;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelVoltageOutputRangeMinMax;
	private DevExpress.XtraEditors.LabelControl m_labelControlMinimum;
	private DevExpress.XtraEditors.LabelControl m_labelControlMaximum;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelVoltageOutputRangeParameters;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton m_lantariaRadioButtonMinimumMaximum;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton m_lantariaRadioButtonSlopeAndOffset;
	private DevExpress.XtraEditors.LabelControl m_labelControlParameters;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_lantariaPhysicalValueBoxOffset;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaUnitComboBox m_lantariaUnitComboBoxPhysicalUnit;
	private DevExpress.XtraEditors.LabelControl m_labelControlSlash;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_lantariaPhysicalValueBoxSlope;
	private DevExpress.XtraEditors.LabelControl m_labelControlSlope;
	private DevExpress.XtraEditors.LabelControl m_labelControlOffset;
	private DevExpress.XtraEditors.LabelControl m_labelControlMaximumValue;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_lantariaPhysicalValueBoxMaximum;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_lantariaPhysicalValueBoxMinimum;
	private DevExpress.XtraEditors.LabelControl m_labelControlMinimumValue;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton m_lantariaRadioButtonAcOutputSignal;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton m_lantariaRadioButtonDcOutputSignal;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDescriptions;
	private DevExpress.XtraEditors.LabelControl m_labelControlOutputId;
	private DevExpress.XtraEditors.LabelControl m_labelControlState;
	private DevExpress.XtraEditors.LabelControl m_labelControlName;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelTransferFunction;
	/// <summary>
	/// The transfer-function preview, rebound to the output after scaling or visibility changes.
	/// </summary>
	private ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsXtranAnalogOutputPreview m_dmsXtranAnalogOutputPreview;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelSignal;
	/// <summary>
	/// The two selection boxes share the Signal cell and are shown according to the checked signal
	/// type.
	/// </summary>
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox m_lantariaSelectionTreeListBoxAcOutputSignal;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox m_lantariaSelectionTreeListBoxDcOutputSignal;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelName;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_lantariaComboBoxOutputId;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_lantariaTextBoxName;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelState;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_lantariaEnabledDisabledBox;
	private DevExpress.XtraEditors.LabelControl m_labelControlOutputBehaviour;
	private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelOutputBehavior;
	private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_lantariaComboBoxOutputBehaviour;

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		// Disposes the designer container only on explicit disposal; the base is disposed in
		// either case.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.m_tableLayoutPanelDescription = new System.Windows.Forms.TableLayoutPanel();
		this.m_labelControlDescription = new DevExpress.XtraEditors.LabelControl();
		this.m_lantariaMemoBoxDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
		this.m_splitterControlDescription = new DevExpress.XtraEditors.SplitterControl();
		this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
		this.m_groupControlOutputSignal = new DevExpress.XtraEditors.GroupControl();
		this.m_tableLayoutPanelOutputSignal = new System.Windows.Forms.TableLayoutPanel();
		this.m_tableLayoutPanelOutputBehavior = new System.Windows.Forms.TableLayoutPanel();
		this.m_lantariaComboBoxOutputBehaviour = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
		this.m_labelControlOutputBehaviour = new DevExpress.XtraEditors.LabelControl();
		this.m_labelControlMode = new DevExpress.XtraEditors.LabelControl();
		this.m_labelControlSignal = new DevExpress.XtraEditors.LabelControl();
		this.m_tableLayoutPanelOutputSignalMode = new System.Windows.Forms.TableLayoutPanel();
		this.m_lantariaRadioButtonAcOutputSignal = new ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton();
		this.m_lantariaRadioButtonDcOutputSignal = new ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton();
		this.m_tableLayoutPanelSignal = new System.Windows.Forms.TableLayoutPanel();
		this.m_lantariaSelectionTreeListBoxAcOutputSignal = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox();
		this.m_lantariaSelectionTreeListBoxDcOutputSignal = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox();
		this.m_groupControlOutputRange = new DevExpress.XtraEditors.GroupControl();
		this.m_tableLayoutPanelVoltageOutputRange = new System.Windows.Forms.TableLayoutPanel();
		this.m_tableLayoutPanelVoltageOutputRangeMinMax = new System.Windows.Forms.TableLayoutPanel();
		this.m_labelControlMaximumValue = new DevExpress.XtraEditors.LabelControl();
		this.m_lantariaPhysicalValueBoxMaximum = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
		this.m_lantariaPhysicalValueBoxMinimum = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
		this.m_labelControlMinimum = new DevExpress.XtraEditors.LabelControl();
		this.m_labelControlMaximum = new DevExpress.XtraEditors.LabelControl();
		this.m_labelControlMinimumValue = new DevExpress.XtraEditors.LabelControl();
		this.m_tableLayoutPanelVoltageOutputRangeParameters = new System.Windows.Forms.TableLayoutPanel();
		this.m_lantariaRadioButtonMinimumMaximum = new ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton();
		this.m_lantariaRadioButtonSlopeAndOffset = new ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton();
		this.m_labelControlParameters = new DevExpress.XtraEditors.LabelControl();
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset = new System.Windows.Forms.TableLayoutPanel();
		this.m_lantariaPhysicalValueBoxOffset = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
		this.m_lantariaUnitComboBoxPhysicalUnit = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaUnitComboBox();
		this.m_labelControlSlash = new DevExpress.XtraEditors.LabelControl();
		this.m_lantariaPhysicalValueBoxSlope = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
		this.m_labelControlSlope = new DevExpress.XtraEditors.LabelControl();
		this.m_labelControlOffset = new DevExpress.XtraEditors.LabelControl();
		this.m_groupControlTransferFunction = new DevExpress.XtraEditors.GroupControl();
		this.m_tableLayoutPanelTransferFunction = new System.Windows.Forms.TableLayoutPanel();
		this.m_dmsXtranAnalogOutputPreview = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsXtranAnalogOutputPreview();
		this.m_tableLayoutPanelDescriptions = new System.Windows.Forms.TableLayoutPanel();
		this.m_tableLayoutPanelName = new System.Windows.Forms.TableLayoutPanel();
		this.m_lantariaComboBoxOutputId = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
		this.m_lantariaTextBoxName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
		this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
		this.m_labelControlOutputId = new DevExpress.XtraEditors.LabelControl();
		this.m_tableLayoutPanelState = new System.Windows.Forms.TableLayoutPanel();
		this.m_lantariaEnabledDisabledBox = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
		this.m_labelControlState = new DevExpress.XtraEditors.LabelControl();
		this.m_tableLayoutPanelDescription.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaMemoBoxDescription.Properties)).BeginInit();
		this.m_tableLayoutPanelMain.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_groupControlOutputSignal)).BeginInit();
		this.m_groupControlOutputSignal.SuspendLayout();
		this.m_tableLayoutPanelOutputSignal.SuspendLayout();
		this.m_tableLayoutPanelOutputBehavior.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaComboBoxOutputBehaviour.Properties)).BeginInit();
		this.m_tableLayoutPanelOutputSignalMode.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaRadioButtonAcOutputSignal.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaRadioButtonDcOutputSignal.Properties)).BeginInit();
		this.m_tableLayoutPanelSignal.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaSelectionTreeListBoxAcOutputSignal.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaSelectionTreeListBoxDcOutputSignal.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_groupControlOutputRange)).BeginInit();
		this.m_groupControlOutputRange.SuspendLayout();
		this.m_tableLayoutPanelVoltageOutputRange.SuspendLayout();
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalValueBoxMaximum.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalValueBoxMinimum.Properties)).BeginInit();
		this.m_tableLayoutPanelVoltageOutputRangeParameters.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaRadioButtonMinimumMaximum.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaRadioButtonSlopeAndOffset.Properties)).BeginInit();
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalValueBoxOffset.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaUnitComboBoxPhysicalUnit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalValueBoxSlope.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_groupControlTransferFunction)).BeginInit();
		this.m_groupControlTransferFunction.SuspendLayout();
		this.m_tableLayoutPanelTransferFunction.SuspendLayout();
		this.m_tableLayoutPanelDescriptions.SuspendLayout();
		this.m_tableLayoutPanelName.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaComboBoxOutputId.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).BeginInit();
		this.m_tableLayoutPanelState.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaEnabledDisabledBox.Properties)).BeginInit();
		base.SuspendLayout();
		// 
		// m_tableLayoutPanelDescription
		// 
		this.m_tableLayoutPanelDescription.ColumnCount = 1;
		this.m_tableLayoutPanelDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelDescription.Controls.Add(this.m_labelControlDescription, 0, 0);
		this.m_tableLayoutPanelDescription.Controls.Add(this.m_lantariaMemoBoxDescription, 0, 1);
		this.m_tableLayoutPanelDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.m_tableLayoutPanelDescription.Location = new System.Drawing.Point(10, 667);
		this.m_tableLayoutPanelDescription.Name = "m_tableLayoutPanelDescription";
		this.m_tableLayoutPanelDescription.RowCount = 2;
		this.m_tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		this.m_tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		this.m_tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		this.m_tableLayoutPanelDescription.Size = new System.Drawing.Size(567, 100);
		this.m_tableLayoutPanelDescription.TabIndex = 13;
		// 
		// m_labelControlDescription
		// 
		this.m_labelControlDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlDescription.Location = new System.Drawing.Point(3, 5);
		this.m_labelControlDescription.Name = "m_labelControlDescription";
		this.m_labelControlDescription.Size = new System.Drawing.Size(57, 13);
		this.m_labelControlDescription.TabIndex = 0;
		this.m_labelControlDescription.Text = "Description";
		// 
		// m_lantariaMemoBoxDescription
		// 
		this.m_lantariaMemoBoxDescription.BindingPropertyName = null;
		this.m_lantariaMemoBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lantariaMemoBoxDescription.Location = new System.Drawing.Point(2, 27);
		this.m_lantariaMemoBoxDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		this.m_lantariaMemoBoxDescription.Name = "m_lantariaMemoBoxDescription";
		this.m_lantariaMemoBoxDescription.Size = new System.Drawing.Size(562, 72);
		this.m_lantariaMemoBoxDescription.TabIndex = 1;
		// 
		// m_splitterControlDescription
		// 
		this.m_splitterControlDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.m_splitterControlDescription.Location = new System.Drawing.Point(10, 657);
		this.m_splitterControlDescription.MinExtra = 305;
		this.m_splitterControlDescription.MinSize = 40;
		this.m_splitterControlDescription.Name = "m_splitterControlDescription";
		this.m_splitterControlDescription.Size = new System.Drawing.Size(567, 10);
		this.m_splitterControlDescription.TabIndex = 14;
		this.m_splitterControlDescription.TabStop = false;
		// 
		// m_tableLayoutPanelMain
		// 
		this.m_tableLayoutPanelMain.ColumnCount = 1;
		this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelMain.Controls.Add(this.m_groupControlOutputSignal, 0, 2);
		this.m_tableLayoutPanelMain.Controls.Add(this.m_groupControlOutputRange, 0, 4);
		this.m_tableLayoutPanelMain.Controls.Add(this.m_groupControlTransferFunction, 0, 6);
		this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelDescriptions, 0, 0);
		this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(10, 10);
		this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
		this.m_tableLayoutPanelMain.RowCount = 8;
		this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(567, 647);
		this.m_tableLayoutPanelMain.TabIndex = 15;
		// 
		// m_groupControlOutputSignal
		// 
		this.m_groupControlOutputSignal.AutoSize = true;
		this.m_groupControlOutputSignal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.m_groupControlOutputSignal.Controls.Add(this.m_tableLayoutPanelOutputSignal);
		this.m_groupControlOutputSignal.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_groupControlOutputSignal.Location = new System.Drawing.Point(3, 71);
		this.m_groupControlOutputSignal.Name = "m_groupControlOutputSignal";
		this.m_groupControlOutputSignal.Size = new System.Drawing.Size(561, 127);
		this.m_groupControlOutputSignal.TabIndex = 1;
		this.m_groupControlOutputSignal.Text = "Output Signal";
		// 
		// m_tableLayoutPanelOutputSignal
		// 
		this.m_tableLayoutPanelOutputSignal.AutoSize = true;
		this.m_tableLayoutPanelOutputSignal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.m_tableLayoutPanelOutputSignal.ColumnCount = 2;
		this.m_tableLayoutPanelOutputSignal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100f));
		this.m_tableLayoutPanelOutputSignal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelOutputSignal.Controls.Add(this.m_tableLayoutPanelOutputBehavior, 1, 1);
		this.m_tableLayoutPanelOutputSignal.Controls.Add(this.m_labelControlOutputBehaviour, 0, 1);
		this.m_tableLayoutPanelOutputSignal.Controls.Add(this.m_labelControlMode, 0, 0);
		this.m_tableLayoutPanelOutputSignal.Controls.Add(this.m_labelControlSignal, 0, 2);
		this.m_tableLayoutPanelOutputSignal.Controls.Add(this.m_tableLayoutPanelOutputSignalMode, 1, 0);
		this.m_tableLayoutPanelOutputSignal.Controls.Add(this.m_tableLayoutPanelSignal, 1, 2);
		this.m_tableLayoutPanelOutputSignal.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_tableLayoutPanelOutputSignal.Location = new System.Drawing.Point(2, 23);
		this.m_tableLayoutPanelOutputSignal.Name = "m_tableLayoutPanelOutputSignal";
		this.m_tableLayoutPanelOutputSignal.RowCount = 3;
		this.m_tableLayoutPanelOutputSignal.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelOutputSignal.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelOutputSignal.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelOutputSignal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		this.m_tableLayoutPanelOutputSignal.Size = new System.Drawing.Size(557, 102);
		this.m_tableLayoutPanelOutputSignal.TabIndex = 0;
		// 
		// m_tableLayoutPanelOutputBehavior
		// 
		this.m_tableLayoutPanelOutputBehavior.AutoSize = true;
		this.m_tableLayoutPanelOutputBehavior.ColumnCount = 2;
		this.m_tableLayoutPanelOutputBehavior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.m_tableLayoutPanelOutputBehavior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelOutputBehavior.Controls.Add(this.m_lantariaComboBoxOutputBehaviour, 0, 0);
		this.m_tableLayoutPanelOutputBehavior.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_tableLayoutPanelOutputBehavior.Location = new System.Drawing.Point(100, 24);
		this.m_tableLayoutPanelOutputBehavior.Margin = new System.Windows.Forms.Padding(0);
		this.m_tableLayoutPanelOutputBehavior.Name = "m_tableLayoutPanelOutputBehavior";
		this.m_tableLayoutPanelOutputBehavior.RowCount = 1;
		this.m_tableLayoutPanelOutputBehavior.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelOutputBehavior.Size = new System.Drawing.Size(457, 26);
		this.m_tableLayoutPanelOutputBehavior.TabIndex = 61;
		// 
		// m_lantariaComboBoxOutputBehaviour
		// 
		this.m_lantariaComboBoxOutputBehaviour.BindingPropertyName = null;
		this.m_lantariaComboBoxOutputBehaviour.Location = new System.Drawing.Point(3, 3);
		this.m_lantariaComboBoxOutputBehaviour.Name = "m_lantariaComboBoxOutputBehaviour";
		this.m_lantariaComboBoxOutputBehaviour.Properties.AutoComplete = false;
		this.m_lantariaComboBoxOutputBehaviour.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
		});
		this.m_lantariaComboBoxOutputBehaviour.SelectedValue = null;
		this.m_lantariaComboBoxOutputBehaviour.Size = new System.Drawing.Size(320, 20);
		this.m_lantariaComboBoxOutputBehaviour.TabIndex = 51;
		// 
		// m_labelControlOutputBehaviour
		// 
		this.m_labelControlOutputBehaviour.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlOutputBehaviour.Location = new System.Drawing.Point(3, 30);
		this.m_labelControlOutputBehaviour.Name = "m_labelControlOutputBehaviour";
		this.m_labelControlOutputBehaviour.Size = new System.Drawing.Size(89, 13);
		this.m_labelControlOutputBehaviour.TabIndex = 49;
		this.m_labelControlOutputBehaviour.Text = "Output Behaviour";
		// 
		// m_labelControlMode
		// 
		this.m_labelControlMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlMode.Location = new System.Drawing.Point(3, 5);
		this.m_labelControlMode.Name = "m_labelControlMode";
		this.m_labelControlMode.Size = new System.Drawing.Size(30, 13);
		this.m_labelControlMode.TabIndex = 0;
		this.m_labelControlMode.Text = "Mode:";
		// 
		// m_labelControlSignal
		// 
		this.m_labelControlSignal.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlSignal.Location = new System.Drawing.Point(3, 69);
		this.m_labelControlSignal.Name = "m_labelControlSignal";
		this.m_labelControlSignal.Size = new System.Drawing.Size(32, 13);
		this.m_labelControlSignal.TabIndex = 1;
		this.m_labelControlSignal.Text = "Signal:";
		// 
		// m_tableLayoutPanelOutputSignalMode
		// 
		this.m_tableLayoutPanelOutputSignalMode.AutoSize = true;
		this.m_tableLayoutPanelOutputSignalMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.m_tableLayoutPanelOutputSignalMode.ColumnCount = 4;
		this.m_tableLayoutPanelOutputSignalMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.m_tableLayoutPanelOutputSignalMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.m_tableLayoutPanelOutputSignalMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.m_tableLayoutPanelOutputSignalMode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelOutputSignalMode.Controls.Add(this.m_lantariaRadioButtonAcOutputSignal, 0, 0);
		this.m_tableLayoutPanelOutputSignalMode.Controls.Add(this.m_lantariaRadioButtonDcOutputSignal, 0, 0);
		this.m_tableLayoutPanelOutputSignalMode.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_tableLayoutPanelOutputSignalMode.Location = new System.Drawing.Point(100, 0);
		this.m_tableLayoutPanelOutputSignalMode.Margin = new System.Windows.Forms.Padding(0);
		this.m_tableLayoutPanelOutputSignalMode.Name = "m_tableLayoutPanelOutputSignalMode";
		this.m_tableLayoutPanelOutputSignalMode.RowCount = 1;
		this.m_tableLayoutPanelOutputSignalMode.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelOutputSignalMode.Size = new System.Drawing.Size(457, 24);
		this.m_tableLayoutPanelOutputSignalMode.TabIndex = 2;
		// 
		// m_lantariaRadioButtonAcOutputSignal
		// 
		this.m_lantariaRadioButtonAcOutputSignal.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_lantariaRadioButtonAcOutputSignal.BindingPropertyName = null;
		this.m_lantariaRadioButtonAcOutputSignal.Location = new System.Drawing.Point(53, 3);
		this.m_lantariaRadioButtonAcOutputSignal.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
		this.m_lantariaRadioButtonAcOutputSignal.Name = "m_lantariaRadioButtonAcOutputSignal";
		this.m_lantariaRadioButtonAcOutputSignal.Properties.Caption = "AC";
		this.m_lantariaRadioButtonAcOutputSignal.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
		this.m_lantariaRadioButtonAcOutputSignal.Properties.RadioGroupIndex = 1;
		this.m_lantariaRadioButtonAcOutputSignal.Size = new System.Drawing.Size(50, 20);
		this.m_lantariaRadioButtonAcOutputSignal.TabIndex = 49;
		this.m_lantariaRadioButtonAcOutputSignal.TabStop = false;
		this.m_lantariaRadioButtonAcOutputSignal.CheckedChanged += new System.EventHandler(OnInputTypeCheckedChanged);
		// 
		// m_lantariaRadioButtonDcOutputSignal
		// 
		this.m_lantariaRadioButtonDcOutputSignal.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_lantariaRadioButtonDcOutputSignal.BindingPropertyName = null;
		this.m_lantariaRadioButtonDcOutputSignal.Location = new System.Drawing.Point(0, 3);
		this.m_lantariaRadioButtonDcOutputSignal.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
		this.m_lantariaRadioButtonDcOutputSignal.Name = "m_lantariaRadioButtonDcOutputSignal";
		this.m_lantariaRadioButtonDcOutputSignal.Properties.Caption = "DC";
		this.m_lantariaRadioButtonDcOutputSignal.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
		this.m_lantariaRadioButtonDcOutputSignal.Properties.RadioGroupIndex = 1;
		this.m_lantariaRadioButtonDcOutputSignal.Size = new System.Drawing.Size(50, 20);
		this.m_lantariaRadioButtonDcOutputSignal.TabIndex = 45;
		this.m_lantariaRadioButtonDcOutputSignal.TabStop = false;
		this.m_lantariaRadioButtonDcOutputSignal.CheckedChanged += new System.EventHandler(OnInputTypeCheckedChanged);
		// 
		// m_tableLayoutPanelSignal
		// 
		this.m_tableLayoutPanelSignal.AutoSize = true;
		this.m_tableLayoutPanelSignal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.m_tableLayoutPanelSignal.ColumnCount = 1;
		this.m_tableLayoutPanelSignal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelSignal.Controls.Add(this.m_lantariaSelectionTreeListBoxAcOutputSignal, 0, 1);
		this.m_tableLayoutPanelSignal.Controls.Add(this.m_lantariaSelectionTreeListBoxDcOutputSignal, 0, 0);
		this.m_tableLayoutPanelSignal.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_tableLayoutPanelSignal.Location = new System.Drawing.Point(100, 50);
		this.m_tableLayoutPanelSignal.Margin = new System.Windows.Forms.Padding(0);
		this.m_tableLayoutPanelSignal.Name = "m_tableLayoutPanelSignal";
		this.m_tableLayoutPanelSignal.RowCount = 3;
		this.m_tableLayoutPanelSignal.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelSignal.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelSignal.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelSignal.Size = new System.Drawing.Size(457, 52);
		this.m_tableLayoutPanelSignal.TabIndex = 48;
		// 
		// m_lantariaSelectionTreeListBoxAcOutputSignal
		// 
		this.m_lantariaSelectionTreeListBoxAcOutputSignal.BindingPropertyName = null;
		this.m_lantariaSelectionTreeListBoxAcOutputSignal.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lantariaSelectionTreeListBoxAcOutputSignal.Location = new System.Drawing.Point(3, 29);
		this.m_lantariaSelectionTreeListBoxAcOutputSignal.Name = "m_lantariaSelectionTreeListBoxAcOutputSignal";
		this.m_lantariaSelectionTreeListBoxAcOutputSignal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton()
		});
		this.m_lantariaSelectionTreeListBoxAcOutputSignal.Size = new System.Drawing.Size(451, 20);
		this.m_lantariaSelectionTreeListBoxAcOutputSignal.TabIndex = 49;
		this.m_lantariaSelectionTreeListBoxAcOutputSignal.ValueChanged += new System.EventHandler(OnSelectionTreeListBoxAcOutputSignalValueChanged);
		this.m_lantariaSelectionTreeListBoxAcOutputSignal.Resize += new System.EventHandler(OnSelectionTreeListBoxResize);
		// 
		// m_lantariaSelectionTreeListBoxDcOutputSignal
		// 
		this.m_lantariaSelectionTreeListBoxDcOutputSignal.BindingPropertyName = null;
		this.m_lantariaSelectionTreeListBoxDcOutputSignal.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lantariaSelectionTreeListBoxDcOutputSignal.Location = new System.Drawing.Point(3, 3);
		this.m_lantariaSelectionTreeListBoxDcOutputSignal.Name = "m_lantariaSelectionTreeListBoxDcOutputSignal";
		this.m_lantariaSelectionTreeListBoxDcOutputSignal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton()
		});
		this.m_lantariaSelectionTreeListBoxDcOutputSignal.Size = new System.Drawing.Size(451, 20);
		this.m_lantariaSelectionTreeListBoxDcOutputSignal.TabIndex = 48;
		this.m_lantariaSelectionTreeListBoxDcOutputSignal.ValueChanged += new System.EventHandler(OnSelectionTreeListBoxValueChanged);
		this.m_lantariaSelectionTreeListBoxDcOutputSignal.Resize += new System.EventHandler(OnSelectionTreeListBoxResize);
		// 
		// m_groupControlOutputRange
		// 
		this.m_groupControlOutputRange.AutoSize = true;
		this.m_groupControlOutputRange.Controls.Add(this.m_tableLayoutPanelVoltageOutputRange);
		this.m_groupControlOutputRange.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_groupControlOutputRange.Location = new System.Drawing.Point(3, 224);
		this.m_groupControlOutputRange.Name = "m_groupControlOutputRange";
		this.m_groupControlOutputRange.Size = new System.Drawing.Size(561, 143);
		this.m_groupControlOutputRange.TabIndex = 2;
		this.m_groupControlOutputRange.Text = "Output Range";
		// 
		// m_tableLayoutPanelVoltageOutputRange
		// 
		this.m_tableLayoutPanelVoltageOutputRange.AutoSize = true;
		this.m_tableLayoutPanelVoltageOutputRange.ColumnCount = 1;
		this.m_tableLayoutPanelVoltageOutputRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelVoltageOutputRange.Controls.Add(this.m_tableLayoutPanelVoltageOutputRangeMinMax, 0, 2);
		this.m_tableLayoutPanelVoltageOutputRange.Controls.Add(this.m_tableLayoutPanelVoltageOutputRangeParameters, 0, 0);
		this.m_tableLayoutPanelVoltageOutputRange.Controls.Add(this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset, 0, 1);
		this.m_tableLayoutPanelVoltageOutputRange.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_tableLayoutPanelVoltageOutputRange.Location = new System.Drawing.Point(2, 23);
		this.m_tableLayoutPanelVoltageOutputRange.Name = "m_tableLayoutPanelVoltageOutputRange";
		this.m_tableLayoutPanelVoltageOutputRange.RowCount = 3;
		this.m_tableLayoutPanelVoltageOutputRange.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelVoltageOutputRange.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelVoltageOutputRange.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelVoltageOutputRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		this.m_tableLayoutPanelVoltageOutputRange.Size = new System.Drawing.Size(557, 118);
		this.m_tableLayoutPanelVoltageOutputRange.TabIndex = 0;
		// 
		// m_tableLayoutPanelVoltageOutputRangeMinMax
		// 
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.AutoSize = true;
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.ColumnCount = 4;
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75f));
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333f));
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333f));
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333f));
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.Controls.Add(this.m_labelControlMaximumValue, 2, 1);
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.Controls.Add(this.m_lantariaPhysicalValueBoxMaximum, 1, 1);
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.Controls.Add(this.m_lantariaPhysicalValueBoxMinimum, 1, 0);
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.Controls.Add(this.m_labelControlMinimum, 0, 0);
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.Controls.Add(this.m_labelControlMaximum, 0, 1);
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.Controls.Add(this.m_labelControlMinimumValue, 2, 0);
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.Location = new System.Drawing.Point(0, 70);
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.Margin = new System.Windows.Forms.Padding(0);
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.Name = "m_tableLayoutPanelVoltageOutputRangeMinMax";
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.RowCount = 2;
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.Size = new System.Drawing.Size(557, 48);
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.TabIndex = 2;
		// 
		// m_labelControlMaximumValue
		// 
		this.m_labelControlMaximumValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlMaximumValue.Location = new System.Drawing.Point(238, 29);
		this.m_labelControlMaximumValue.Name = "m_labelControlMaximumValue";
		this.m_labelControlMaximumValue.Size = new System.Drawing.Size(90, 13);
		this.m_labelControlMaximumValue.TabIndex = 66;
		this.m_labelControlMaximumValue.Text = "?";
		// 
		// m_lantariaPhysicalValueBoxMaximum
		// 
		this.m_lantariaPhysicalValueBoxMaximum.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
		this.m_lantariaPhysicalValueBoxMaximum.BindingPropertyName = null;
		this.m_lantariaPhysicalValueBoxMaximum.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lantariaPhysicalValueBoxMaximum.HideAngleConventionPart = false;
		this.m_lantariaPhysicalValueBoxMaximum.Location = new System.Drawing.Point(77, 27);
		this.m_lantariaPhysicalValueBoxMaximum.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		this.m_lantariaPhysicalValueBoxMaximum.Name = "m_lantariaPhysicalValueBoxMaximum";
		this.m_lantariaPhysicalValueBoxMaximum.PhysicalQuantity = null;
		this.m_lantariaPhysicalValueBoxMaximum.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
		this.m_lantariaPhysicalValueBoxMaximum.Properties.Appearance.Options.UseBackColor = true;
		this.m_lantariaPhysicalValueBoxMaximum.Size = new System.Drawing.Size(155, 20);
		this.m_lantariaPhysicalValueBoxMaximum.TabIndex = 65;
		this.m_lantariaPhysicalValueBoxMaximum.TabStop = false;
		this.m_lantariaPhysicalValueBoxMaximum.UseDefaultLookAndFeel = true;
		this.m_lantariaPhysicalValueBoxMaximum.EditValueChanged += new System.EventHandler(OnLantariaPhysicalValueBoxMaximumEditValueChanged);
		// 
		// m_lantariaPhysicalValueBoxMinimum
		// 
		this.m_lantariaPhysicalValueBoxMinimum.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
		this.m_lantariaPhysicalValueBoxMinimum.BindingPropertyName = null;
		this.m_lantariaPhysicalValueBoxMinimum.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lantariaPhysicalValueBoxMinimum.HideAngleConventionPart = false;
		this.m_lantariaPhysicalValueBoxMinimum.Location = new System.Drawing.Point(77, 3);
		this.m_lantariaPhysicalValueBoxMinimum.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		this.m_lantariaPhysicalValueBoxMinimum.Name = "m_lantariaPhysicalValueBoxMinimum";
		this.m_lantariaPhysicalValueBoxMinimum.PhysicalQuantity = null;
		this.m_lantariaPhysicalValueBoxMinimum.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
		this.m_lantariaPhysicalValueBoxMinimum.Properties.Appearance.Options.UseBackColor = true;
		this.m_lantariaPhysicalValueBoxMinimum.Size = new System.Drawing.Size(155, 20);
		this.m_lantariaPhysicalValueBoxMinimum.TabIndex = 62;
		this.m_lantariaPhysicalValueBoxMinimum.TabStop = false;
		this.m_lantariaPhysicalValueBoxMinimum.UseDefaultLookAndFeel = true;
		this.m_lantariaPhysicalValueBoxMinimum.EditValueChanged += new System.EventHandler(OnLantariaPhysicalValueBoxMinimumEditValueChanged);
		// 
		// m_labelControlMinimum
		// 
		this.m_labelControlMinimum.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlMinimum.Location = new System.Drawing.Point(3, 5);
		this.m_labelControlMinimum.Name = "m_labelControlMinimum";
		this.m_labelControlMinimum.Size = new System.Drawing.Size(44, 13);
		this.m_labelControlMinimum.TabIndex = 0;
		this.m_labelControlMinimum.Text = "Minimum";
		// 
		// m_labelControlMaximum
		// 
		this.m_labelControlMaximum.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlMaximum.Location = new System.Drawing.Point(3, 29);
		this.m_labelControlMaximum.Name = "m_labelControlMaximum";
		this.m_labelControlMaximum.Size = new System.Drawing.Size(48, 13);
		this.m_labelControlMaximum.TabIndex = 1;
		this.m_labelControlMaximum.Text = "Maximum";
		// 
		// m_labelControlMinimumValue
		// 
		this.m_labelControlMinimumValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlMinimumValue.Location = new System.Drawing.Point(238, 5);
		this.m_labelControlMinimumValue.Name = "m_labelControlMinimumValue";
		this.m_labelControlMinimumValue.Size = new System.Drawing.Size(90, 13);
		this.m_labelControlMinimumValue.TabIndex = 63;
		this.m_labelControlMinimumValue.Text = "?";
		// 
		// m_tableLayoutPanelVoltageOutputRangeParameters
		// 
		this.m_tableLayoutPanelVoltageOutputRangeParameters.ColumnCount = 4;
		this.m_tableLayoutPanelVoltageOutputRangeParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75f));
		this.m_tableLayoutPanelVoltageOutputRangeParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.m_tableLayoutPanelVoltageOutputRangeParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.m_tableLayoutPanelVoltageOutputRangeParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelVoltageOutputRangeParameters.Controls.Add(this.m_lantariaRadioButtonMinimumMaximum, 2, 0);
		this.m_tableLayoutPanelVoltageOutputRangeParameters.Controls.Add(this.m_lantariaRadioButtonSlopeAndOffset, 1, 0);
		this.m_tableLayoutPanelVoltageOutputRangeParameters.Controls.Add(this.m_labelControlParameters, 0, 0);
		this.m_tableLayoutPanelVoltageOutputRangeParameters.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_tableLayoutPanelVoltageOutputRangeParameters.Location = new System.Drawing.Point(0, 0);
		this.m_tableLayoutPanelVoltageOutputRangeParameters.Margin = new System.Windows.Forms.Padding(0);
		this.m_tableLayoutPanelVoltageOutputRangeParameters.Name = "m_tableLayoutPanelVoltageOutputRangeParameters";
		this.m_tableLayoutPanelVoltageOutputRangeParameters.RowCount = 1;
		this.m_tableLayoutPanelVoltageOutputRangeParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22f));
		this.m_tableLayoutPanelVoltageOutputRangeParameters.Size = new System.Drawing.Size(557, 22);
		this.m_tableLayoutPanelVoltageOutputRangeParameters.TabIndex = 0;
		// 
		// m_lantariaRadioButtonMinimumMaximum
		// 
		this.m_lantariaRadioButtonMinimumMaximum.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_lantariaRadioButtonMinimumMaximum.BindingPropertyName = null;
		this.m_lantariaRadioButtonMinimumMaximum.Location = new System.Drawing.Point(192, 3);
		this.m_lantariaRadioButtonMinimumMaximum.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
		this.m_lantariaRadioButtonMinimumMaximum.Name = "m_lantariaRadioButtonMinimumMaximum";
		this.m_lantariaRadioButtonMinimumMaximum.Properties.Caption = "Min/Max";
		this.m_lantariaRadioButtonMinimumMaximum.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
		this.m_lantariaRadioButtonMinimumMaximum.Properties.RadioGroupIndex = 2;
		this.m_lantariaRadioButtonMinimumMaximum.Size = new System.Drawing.Size(88, 20);
		this.m_lantariaRadioButtonMinimumMaximum.TabIndex = 49;
		this.m_lantariaRadioButtonMinimumMaximum.TabStop = false;
		this.m_lantariaRadioButtonMinimumMaximum.CheckedChanged += new System.EventHandler(OnOutputTypeCheckedChanged);
		// 
		// m_lantariaRadioButtonSlopeAndOffset
		// 
		this.m_lantariaRadioButtonSlopeAndOffset.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_lantariaRadioButtonSlopeAndOffset.BindingPropertyName = null;
		this.m_lantariaRadioButtonSlopeAndOffset.Location = new System.Drawing.Point(75, 3);
		this.m_lantariaRadioButtonSlopeAndOffset.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
		this.m_lantariaRadioButtonSlopeAndOffset.Name = "m_lantariaRadioButtonSlopeAndOffset";
		this.m_lantariaRadioButtonSlopeAndOffset.Properties.Caption = "Slope/Offset";
		this.m_lantariaRadioButtonSlopeAndOffset.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
		this.m_lantariaRadioButtonSlopeAndOffset.Properties.RadioGroupIndex = 2;
		this.m_lantariaRadioButtonSlopeAndOffset.Size = new System.Drawing.Size(114, 20);
		this.m_lantariaRadioButtonSlopeAndOffset.TabIndex = 45;
		this.m_lantariaRadioButtonSlopeAndOffset.TabStop = false;
		this.m_lantariaRadioButtonSlopeAndOffset.CheckedChanged += new System.EventHandler(OnOutputTypeCheckedChanged);
		// 
		// m_labelControlParameters
		// 
		this.m_labelControlParameters.Location = new System.Drawing.Point(3, 3);
		this.m_labelControlParameters.Name = "m_labelControlParameters";
		this.m_labelControlParameters.Size = new System.Drawing.Size(59, 13);
		this.m_labelControlParameters.TabIndex = 0;
		this.m_labelControlParameters.Text = "Parameters:";
		// 
		// m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset
		// 
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.AutoSize = true;
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.ColumnCount = 5;
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75f));
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333f));
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333f));
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333f));
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.Controls.Add(this.m_lantariaPhysicalValueBoxOffset, 1, 1);
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.Controls.Add(this.m_lantariaUnitComboBoxPhysicalUnit, 3, 0);
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.Controls.Add(this.m_labelControlSlash, 2, 0);
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.Controls.Add(this.m_lantariaPhysicalValueBoxSlope, 1, 0);
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.Controls.Add(this.m_labelControlSlope, 0, 0);
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.Controls.Add(this.m_labelControlOffset, 0, 1);
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.Location = new System.Drawing.Point(0, 22);
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.Margin = new System.Windows.Forms.Padding(0);
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.Name = "m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset";
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.RowCount = 2;
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.Size = new System.Drawing.Size(557, 48);
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.TabIndex = 1;
		// 
		// m_lantariaPhysicalValueBoxOffset
		// 
		this.m_lantariaPhysicalValueBoxOffset.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
		this.m_lantariaPhysicalValueBoxOffset.BindingPropertyName = null;
		this.m_lantariaPhysicalValueBoxOffset.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lantariaPhysicalValueBoxOffset.HideAngleConventionPart = false;
		this.m_lantariaPhysicalValueBoxOffset.Location = new System.Drawing.Point(77, 27);
		this.m_lantariaPhysicalValueBoxOffset.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		this.m_lantariaPhysicalValueBoxOffset.Name = "m_lantariaPhysicalValueBoxOffset";
		this.m_lantariaPhysicalValueBoxOffset.PhysicalQuantity = null;
		this.m_lantariaPhysicalValueBoxOffset.Size = new System.Drawing.Size(152, 20);
		this.m_lantariaPhysicalValueBoxOffset.TabIndex = 58;
		this.m_lantariaPhysicalValueBoxOffset.TabStop = false;
		this.m_lantariaPhysicalValueBoxOffset.UseDefaultLookAndFeel = true;
		this.m_lantariaPhysicalValueBoxOffset.EditValueChanged += new System.EventHandler(OnLantariaPhysicalValueBoxOffsetEditValueChanged);
		// 
		// m_lantariaUnitComboBoxPhysicalUnit
		// 
		this.m_lantariaUnitComboBoxPhysicalUnit.BindingPropertyName = null;
		this.m_lantariaUnitComboBoxPhysicalUnit.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lantariaUnitComboBoxPhysicalUnit.Location = new System.Drawing.Point(244, 3);
		this.m_lantariaUnitComboBoxPhysicalUnit.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		this.m_lantariaUnitComboBoxPhysicalUnit.Name = "m_lantariaUnitComboBoxPhysicalUnit";
		this.m_lantariaUnitComboBoxPhysicalUnit.PhysicalQuantity = null;
		this.m_lantariaUnitComboBoxPhysicalUnit.Properties.AutoComplete = false;
		this.m_lantariaUnitComboBoxPhysicalUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
		});
		this.m_lantariaUnitComboBoxPhysicalUnit.SelectedValue = null;
		this.m_lantariaUnitComboBoxPhysicalUnit.Size = new System.Drawing.Size(152, 20);
		this.m_lantariaUnitComboBoxPhysicalUnit.TabIndex = 51;
		this.m_lantariaUnitComboBoxPhysicalUnit.SelectedIndexChanged += new System.EventHandler(OnLantariaUnitComboBoxPhysicalUnitSelectedIndexChanged);
		// 
		// m_labelControlSlash
		// 
		this.m_labelControlSlash.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlSlash.Location = new System.Drawing.Point(235, 5);
		this.m_labelControlSlash.Name = "m_labelControlSlash";
		this.m_labelControlSlash.Size = new System.Drawing.Size(4, 13);
		this.m_labelControlSlash.TabIndex = 50;
		this.m_labelControlSlash.Text = "/";
		// 
		// m_lantariaPhysicalValueBoxSlope
		// 
		this.m_lantariaPhysicalValueBoxSlope.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
		this.m_lantariaPhysicalValueBoxSlope.BindingPropertyName = null;
		this.m_lantariaPhysicalValueBoxSlope.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lantariaPhysicalValueBoxSlope.HideAngleConventionPart = false;
		this.m_lantariaPhysicalValueBoxSlope.Location = new System.Drawing.Point(77, 3);
		this.m_lantariaPhysicalValueBoxSlope.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		this.m_lantariaPhysicalValueBoxSlope.Name = "m_lantariaPhysicalValueBoxSlope";
		this.m_lantariaPhysicalValueBoxSlope.PhysicalQuantity = null;
		this.m_lantariaPhysicalValueBoxSlope.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
		this.m_lantariaPhysicalValueBoxSlope.Properties.Appearance.Options.UseBackColor = true;
		this.m_lantariaPhysicalValueBoxSlope.Size = new System.Drawing.Size(152, 20);
		this.m_lantariaPhysicalValueBoxSlope.TabIndex = 49;
		this.m_lantariaPhysicalValueBoxSlope.TabStop = false;
		this.m_lantariaPhysicalValueBoxSlope.UseDefaultLookAndFeel = true;
		this.m_lantariaPhysicalValueBoxSlope.EditValueChanged += new System.EventHandler(OnLantariaPhysicalValueBoxSlopeEditValueChanged);
		// 
		// m_labelControlSlope
		// 
		this.m_labelControlSlope.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlSlope.Location = new System.Drawing.Point(3, 5);
		this.m_labelControlSlope.Name = "m_labelControlSlope";
		this.m_labelControlSlope.Size = new System.Drawing.Size(30, 13);
		this.m_labelControlSlope.TabIndex = 0;
		this.m_labelControlSlope.Text = "Slope:";
		// 
		// m_labelControlOffset
		// 
		this.m_labelControlOffset.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlOffset.Location = new System.Drawing.Point(3, 29);
		this.m_labelControlOffset.Name = "m_labelControlOffset";
		this.m_labelControlOffset.Size = new System.Drawing.Size(35, 13);
		this.m_labelControlOffset.TabIndex = 1;
		this.m_labelControlOffset.Text = "Offset:";
		// 
		// m_groupControlTransferFunction
		// 
		this.m_groupControlTransferFunction.Controls.Add(this.m_tableLayoutPanelTransferFunction);
		this.m_groupControlTransferFunction.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_groupControlTransferFunction.Location = new System.Drawing.Point(3, 393);
		this.m_groupControlTransferFunction.Name = "m_groupControlTransferFunction";
		this.m_groupControlTransferFunction.Size = new System.Drawing.Size(561, 231);
		this.m_groupControlTransferFunction.TabIndex = 3;
		this.m_groupControlTransferFunction.Text = "Transfer function";
		// 
		// m_tableLayoutPanelTransferFunction
		// 
		this.m_tableLayoutPanelTransferFunction.ColumnCount = 1;
		this.m_tableLayoutPanelTransferFunction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelTransferFunction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		this.m_tableLayoutPanelTransferFunction.Controls.Add(this.m_dmsXtranAnalogOutputPreview, 0, 0);
		this.m_tableLayoutPanelTransferFunction.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_tableLayoutPanelTransferFunction.Location = new System.Drawing.Point(2, 23);
		this.m_tableLayoutPanelTransferFunction.Name = "m_tableLayoutPanelTransferFunction";
		this.m_tableLayoutPanelTransferFunction.RowCount = 1;
		this.m_tableLayoutPanelTransferFunction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelTransferFunction.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 206f));
		this.m_tableLayoutPanelTransferFunction.Size = new System.Drawing.Size(557, 206);
		this.m_tableLayoutPanelTransferFunction.TabIndex = 0;
		// 
		// m_dmsXtranAnalogOutputPreview
		// 
		this.m_dmsXtranAnalogOutputPreview.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_dmsXtranAnalogOutputPreview.Location = new System.Drawing.Point(3, 3);
		this.m_dmsXtranAnalogOutputPreview.Name = "m_dmsXtranAnalogOutputPreview";
		this.m_dmsXtranAnalogOutputPreview.Size = new System.Drawing.Size(551, 200);
		this.m_dmsXtranAnalogOutputPreview.TabIndex = 2;
		// 
		// m_tableLayoutPanelDescriptions
		// 
		this.m_tableLayoutPanelDescriptions.AutoSize = true;
		this.m_tableLayoutPanelDescriptions.ColumnCount = 3;
		this.m_tableLayoutPanelDescriptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		this.m_tableLayoutPanelDescriptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		this.m_tableLayoutPanelDescriptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		this.m_tableLayoutPanelDescriptions.Controls.Add(this.m_tableLayoutPanelName, 0, 0);
		this.m_tableLayoutPanelDescriptions.Controls.Add(this.m_tableLayoutPanelState, 2, 0);
		this.m_tableLayoutPanelDescriptions.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_tableLayoutPanelDescriptions.Location = new System.Drawing.Point(0, 0);
		this.m_tableLayoutPanelDescriptions.Margin = new System.Windows.Forms.Padding(0);
		this.m_tableLayoutPanelDescriptions.Name = "m_tableLayoutPanelDescriptions";
		this.m_tableLayoutPanelDescriptions.RowCount = 1;
		this.m_tableLayoutPanelDescriptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.m_tableLayoutPanelDescriptions.Size = new System.Drawing.Size(567, 48);
		this.m_tableLayoutPanelDescriptions.TabIndex = 4;
		// 
		// m_tableLayoutPanelName
		// 
		this.m_tableLayoutPanelName.AutoSize = true;
		this.m_tableLayoutPanelName.ColumnCount = 2;
		this.m_tableLayoutPanelName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.m_tableLayoutPanelName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelName.Controls.Add(this.m_lantariaComboBoxOutputId, 1, 1);
		this.m_tableLayoutPanelName.Controls.Add(this.m_lantariaTextBoxName, 1, 0);
		this.m_tableLayoutPanelName.Controls.Add(this.m_labelControlName, 0, 0);
		this.m_tableLayoutPanelName.Controls.Add(this.m_labelControlOutputId, 0, 1);
		this.m_tableLayoutPanelName.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_tableLayoutPanelName.Location = new System.Drawing.Point(0, 0);
		this.m_tableLayoutPanelName.Margin = new System.Windows.Forms.Padding(0);
		this.m_tableLayoutPanelName.Name = "m_tableLayoutPanelName";
		this.m_tableLayoutPanelName.RowCount = 2;
		this.m_tableLayoutPanelName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		this.m_tableLayoutPanelName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		this.m_tableLayoutPanelName.Size = new System.Drawing.Size(273, 48);
		this.m_tableLayoutPanelName.TabIndex = 51;
		// 
		// m_lantariaComboBoxOutputId
		// 
		this.m_lantariaComboBoxOutputId.BindingPropertyName = null;
		this.m_lantariaComboBoxOutputId.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lantariaComboBoxOutputId.Location = new System.Drawing.Point(60, 27);
		this.m_lantariaComboBoxOutputId.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		this.m_lantariaComboBoxOutputId.Name = "m_lantariaComboBoxOutputId";
		this.m_lantariaComboBoxOutputId.Properties.AutoComplete = false;
		this.m_lantariaComboBoxOutputId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
		});
		this.m_lantariaComboBoxOutputId.SelectedValue = null;
		this.m_lantariaComboBoxOutputId.Size = new System.Drawing.Size(210, 20);
		this.m_lantariaComboBoxOutputId.TabIndex = 50;
		// 
		// m_lantariaTextBoxName
		// 
		this.m_lantariaTextBoxName.BindingPropertyName = null;
		this.m_lantariaTextBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lantariaTextBoxName.Location = new System.Drawing.Point(60, 3);
		this.m_lantariaTextBoxName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		this.m_lantariaTextBoxName.Name = "m_lantariaTextBoxName";
		this.m_lantariaTextBoxName.Size = new System.Drawing.Size(210, 20);
		this.m_lantariaTextBoxName.TabIndex = 49;
		// 
		// m_labelControlName
		// 
		this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
		this.m_labelControlName.Location = new System.Drawing.Point(3, 5);
		this.m_labelControlName.Name = "m_labelControlName";
		this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
		this.m_labelControlName.TabIndex = 43;
		this.m_labelControlName.Text = "Name:";
		// 
		// m_labelControlOutputId
		// 
		this.m_labelControlOutputId.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlOutputId.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
		this.m_labelControlOutputId.Location = new System.Drawing.Point(3, 29);
		this.m_labelControlOutputId.Name = "m_labelControlOutputId";
		this.m_labelControlOutputId.Size = new System.Drawing.Size(52, 13);
		this.m_labelControlOutputId.TabIndex = 48;
		this.m_labelControlOutputId.Text = "Output Id:";
		// 
		// m_tableLayoutPanelState
		// 
		this.m_tableLayoutPanelState.AutoSize = true;
		this.m_tableLayoutPanelState.ColumnCount = 2;
		this.m_tableLayoutPanelState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this.m_tableLayoutPanelState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this.m_tableLayoutPanelState.Controls.Add(this.m_lantariaEnabledDisabledBox, 1, 0);
		this.m_tableLayoutPanelState.Controls.Add(this.m_labelControlState, 0, 0);
		this.m_tableLayoutPanelState.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_tableLayoutPanelState.Location = new System.Drawing.Point(293, 0);
		this.m_tableLayoutPanelState.Margin = new System.Windows.Forms.Padding(0);
		this.m_tableLayoutPanelState.Name = "m_tableLayoutPanelState";
		this.m_tableLayoutPanelState.RowCount = 2;
		this.m_tableLayoutPanelState.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		this.m_tableLayoutPanelState.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		this.m_tableLayoutPanelState.Size = new System.Drawing.Size(274, 48);
		this.m_tableLayoutPanelState.TabIndex = 52;
		// 
		// m_lantariaEnabledDisabledBox
		// 
		this.m_lantariaEnabledDisabledBox.BindingPropertyName = null;
		this.m_lantariaEnabledDisabledBox.Dock = System.Windows.Forms.DockStyle.Fill;
		this.m_lantariaEnabledDisabledBox.EditValue = false;
		this.m_lantariaEnabledDisabledBox.Location = new System.Drawing.Point(38, 3);
		this.m_lantariaEnabledDisabledBox.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		this.m_lantariaEnabledDisabledBox.Name = "m_lantariaEnabledDisabledBox";
		this.m_lantariaEnabledDisabledBox.Properties.AutoComplete = false;
		this.m_lantariaEnabledDisabledBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
		});
		this.m_lantariaEnabledDisabledBox.Properties.DropDownRows = 2;
		this.m_lantariaEnabledDisabledBox.SelectedValue = false;
		this.m_lantariaEnabledDisabledBox.Size = new System.Drawing.Size(233, 20);
		this.m_lantariaEnabledDisabledBox.TabIndex = 48;
		// 
		// m_labelControlState
		// 
		this.m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
		this.m_labelControlState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
		this.m_labelControlState.Location = new System.Drawing.Point(3, 5);
		this.m_labelControlState.Name = "m_labelControlState";
		this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
		this.m_labelControlState.TabIndex = 46;
		this.m_labelControlState.Text = "State:";
		// 
		// DmsXtranAnalogOutputPane
		// 
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.Controls.Add(this.m_tableLayoutPanelMain);
		base.Controls.Add(this.m_splitterControlDescription);
		base.Controls.Add(this.m_tableLayoutPanelDescription);
		this.MinimumSize = new System.Drawing.Size(587, 450);
		base.Name = "DmsXtranAnalogOutputPane";
		base.Padding = new System.Windows.Forms.Padding(10);
		base.Size = new System.Drawing.Size(587, 777);
		this.m_tableLayoutPanelDescription.ResumeLayout(false);
		this.m_tableLayoutPanelDescription.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaMemoBoxDescription.Properties)).EndInit();
		this.m_tableLayoutPanelMain.ResumeLayout(false);
		this.m_tableLayoutPanelMain.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_groupControlOutputSignal)).EndInit();
		this.m_groupControlOutputSignal.ResumeLayout(false);
		this.m_groupControlOutputSignal.PerformLayout();
		this.m_tableLayoutPanelOutputSignal.ResumeLayout(false);
		this.m_tableLayoutPanelOutputSignal.PerformLayout();
		this.m_tableLayoutPanelOutputBehavior.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaComboBoxOutputBehaviour.Properties)).EndInit();
		this.m_tableLayoutPanelOutputSignalMode.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaRadioButtonAcOutputSignal.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaRadioButtonDcOutputSignal.Properties)).EndInit();
		this.m_tableLayoutPanelSignal.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaSelectionTreeListBoxAcOutputSignal.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaSelectionTreeListBoxDcOutputSignal.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_groupControlOutputRange)).EndInit();
		this.m_groupControlOutputRange.ResumeLayout(false);
		this.m_groupControlOutputRange.PerformLayout();
		this.m_tableLayoutPanelVoltageOutputRange.ResumeLayout(false);
		this.m_tableLayoutPanelVoltageOutputRange.PerformLayout();
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.ResumeLayout(false);
		this.m_tableLayoutPanelVoltageOutputRangeMinMax.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalValueBoxMaximum.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalValueBoxMinimum.Properties)).EndInit();
		this.m_tableLayoutPanelVoltageOutputRangeParameters.ResumeLayout(false);
		this.m_tableLayoutPanelVoltageOutputRangeParameters.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaRadioButtonMinimumMaximum.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaRadioButtonSlopeAndOffset.Properties)).EndInit();
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.ResumeLayout(false);
		this.m_tableLayoutPanelVoltageOutputRangeSlopeAndOffset.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalValueBoxOffset.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaUnitComboBoxPhysicalUnit.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalValueBoxSlope.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_groupControlTransferFunction)).EndInit();
		this.m_groupControlTransferFunction.ResumeLayout(false);
		this.m_tableLayoutPanelTransferFunction.ResumeLayout(false);
		this.m_tableLayoutPanelDescriptions.ResumeLayout(false);
		this.m_tableLayoutPanelDescriptions.PerformLayout();
		this.m_tableLayoutPanelName.ResumeLayout(false);
		this.m_tableLayoutPanelName.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaComboBoxOutputId.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).EndInit();
		this.m_tableLayoutPanelState.ResumeLayout(false);
		this.m_tableLayoutPanelState.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.m_lantariaEnabledDisabledBox.Properties)).EndInit();
		base.ResumeLayout(false);
	}

	#endregion
}

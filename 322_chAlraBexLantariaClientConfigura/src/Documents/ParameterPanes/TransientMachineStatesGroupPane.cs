/*
 * Edits a TransientMachineStatesGroup: its name, enabled state, four transient state names and
 * colors, and lower and upper limits whose physical quantity follows a chosen limit source entity.
 * RegisterControls ties most controls to parameters of the group with read-write binding through
 * ControlsManager. BindParameters reads the bound group, prepares the limit boxes and source text,
 * and gives each color picker its state before the base binding runs; UnbindParameters resets the
 * same controls after the base unbinding. The limit source has no registered control: clicking the
 * selection box fills a reused single-select dialog, writes the chosen entity to the group and
 * pulses the binder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    public partial class TransientMachineStatesGroupPane : ParameterBasePane
    {
        /// <summary>
        /// Built once in the constructor and reused on every click; the click handler overwrites
        /// its model's Items and SelectedItems before each showing.
        /// </summary>
        private readonly SelectionTreeListDialog _measurementSelectionDialog;

        public TransientMachineStatesGroupPane()
        {
            InitializeComponent();
            _measurementSelectionDialog = BuildSelectionTreeListDialog();
            _measurementSelectionDialog.Text = Properties.Resources.MeasurementSelection;
            m_measurementSelectionTreeListBox.Properties.Dialog = _measurementSelectionDialog;

            // Turns an entity into the box's display text, empty for null, with the same
            // GetStringHierarchy arguments that BindParameters and the click handler use, so the
            // text matches whichever path set it.
            m_measurementSelectionTreeListBox.Initialize<IStaticDataEntity>(p => (p == null) ? string.Empty : p.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null));
        }

        private SelectionTreeListDialog BuildSelectionTreeListDialog()
        {
            var result = new SelectionTreeListDialog();

            // MultiSelect is false, so the click handler can take the first selected item as the
            // one chosen source.
            result.Model = new ConfigurationSelectionTreeListModel<IStaticDataEntity>(result,
                    ConfigurationView.Hardware,ConfigurationView.Machinery)
                {
                    MultiSelect = false,
                    ShowCheckBoxes = false
                };

            return result;
        }

        protected override void BindParameters()
        {
            var transientStatesGroup = GetObject<TransientMachineStatesGroup>();

            // Runs before the null check, so a group without a limit source clears and disables
            // both limit boxes; it also runs before base.BindParameters, so the boxes already
            // carry the source's physical quantity when the base binding runs.
            UpdatePhysicalQuantities(transientStatesGroup.LimitSource);
            if (transientStatesGroup.LimitSource != null)
            {
                m_measurementSelectionTreeListBox.Text = transientStatesGroup.LimitSource.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null);
            }

            // Each picker receives its own state object here and null on unbind.
            this.m_colorPickEditRunUp.SetAlreadyUsedColors(transientStatesGroup.RunUpState);
            this.m_colorPickEditAbortedRunUp.SetAlreadyUsedColors(transientStatesGroup.AbortedRunUpState);
            this.m_colorPickEditAbortedRunDown.SetAlreadyUsedColors(transientStatesGroup.AbortedRunDownState);
            this.m_colorPickEditRunDown.SetAlreadyUsedColors(transientStatesGroup.RunDownState);

            base.BindParameters();
        }

        protected override void UnbindParameters()
        {
            // Base unbinding runs first; the source text and pickers, which are set outside the
            // registered bindings, are reset afterwards.
            base.UnbindParameters();
            m_measurementSelectionTreeListBox.Text = string.Empty;
            this.m_colorPickEditRunUp.SetAlreadyUsedColors(null);
            this.m_colorPickEditAbortedRunUp.SetAlreadyUsedColors(null);
            this.m_colorPickEditAbortedRunDown.SetAlreadyUsedColors(null);
            this.m_colorPickEditRunDown.SetAlreadyUsedColors(null);
        }

        protected override void RegisterControls()
        {
            var transientStatesGroupType = typeof (TransientMachineStatesGroup);

            // The name and the four color controls are registered with one role argument, the
            // other controls with two.
            ControlsManager.RegisterControl(m_lantariaTextBoxName, ParameterName.Name, transientStatesGroupType, BindingType.ReadWrite, LantariaRole.Any);
            ControlsManager.RegisterControl(m_lantariaEnabledDisabledBoxState, ParameterName.State, transientStatesGroupType, BindingType.ReadWrite, LantariaRole.Any, LantariaRole.Any);

            ControlsManager.RegisterControl(m_textBoxAbortedRunDownName, ParameterName.AbortedRunDownStateName, transientStatesGroupType, BindingType.ReadWrite, LantariaRole.Any, LantariaRole.Any);
            ControlsManager.RegisterControl(m_textBoxAbortedRunUpName, ParameterName.AbortedRunUpStateName, transientStatesGroupType, BindingType.ReadWrite, LantariaRole.Any, LantariaRole.Any);
            ControlsManager.RegisterControl(m_textBoxRunDownName, ParameterName.RunDownStateName, transientStatesGroupType, BindingType.ReadWrite, LantariaRole.Any, LantariaRole.Any);
            ControlsManager.RegisterControl(m_textBoxRunUpName, ParameterName.RunUpStateName, transientStatesGroupType, BindingType.ReadWrite, LantariaRole.Any, LantariaRole.Any);

            ControlsManager.RegisterControl(m_UpperLimit, ParameterName.UpperLimit, transientStatesGroupType, BindingType.ReadWrite, LantariaRole.Any, LantariaRole.Any);
            ControlsManager.RegisterControl(m_lowerLimit, ParameterName.LowerLimit, transientStatesGroupType, BindingType.ReadWrite, LantariaRole.Any, LantariaRole.Any);

            ControlsManager.RegisterControl(m_colorPickEditRunUp, ParameterName.RunUpStateColor, transientStatesGroupType, BindingType.ReadWrite, LantariaRole.Any);
            ControlsManager.RegisterControl(m_colorPickEditAbortedRunUp, ParameterName.AbortedRunUpStateColor, transientStatesGroupType, BindingType.ReadWrite, LantariaRole.Any );
            ControlsManager.RegisterControl(m_colorPickEditAbortedRunDown, ParameterName.AbortedRunDownStateColor, transientStatesGroupType, BindingType.ReadWrite, LantariaRole.Any);
            ControlsManager.RegisterControl(m_colorPickEditRunDown, ParameterName.RunDownStateColor, transientStatesGroupType, BindingType.ReadWrite, LantariaRole.Any);
        }

        private void PopulateMeasurementTreeListDialog(ICymeDorConfiguration configuration)
        {
            // GetEntities yields pairs whose Value is the entity; only entities with IsActive true
            // are offered, and ToArray fixes the list at the time of the click.
            IEnumerable<IStaticDataEntity> availableFrequencyMaps = from e in configuration.GetEntities<IStaticDataEntity>()
                                                                    where e.Value.IsActive
                                                                    select e.Value;

            ((ConfigurationSelectionTreeListModel<IStaticDataEntity>)_measurementSelectionDialog.Model).Items = availableFrequencyMaps.ToArray();
        }

        private void OnMeasurementSelectionTreeListBoxClick(object sender, EventArgs e)
        {
            var transientStatesGroup = GetObject<TransientMachineStatesGroup>();
            // Refilled from the group's Root on every click, so changes to which entities are
            // active since the last opening are reflected.
            PopulateMeasurementTreeListDialog(transientStatesGroup.Root);

            // Preselects the current source, or sets an empty selection so a selection left in the
            // reused model from an earlier click is not carried over.
            if (transientStatesGroup.LimitSource != null)
            {
                ((ConfigurationSelectionTreeListModel<IStaticDataEntity>)_measurementSelectionDialog.Model).SelectedItems = new[] { transientStatesGroup.LimitSource };
            }
            else
            {
                ((ConfigurationSelectionTreeListModel<IStaticDataEntity>)_measurementSelectionDialog.Model).SelectedItems = new IStaticDataEntity[0];
            }
            DialogResult result = _measurementSelectionDialog.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                // With single selection, First() gives the chosen entity.
                IStaticDataEntity spectrum = ((ConfigurationSelectionTreeListModel<IStaticDataEntity>)_measurementSelectionDialog.Model).SelectedItems.First();
                // The limit boxes get the new quantity before the group's LimitSource changes and
                // before the pulses notify bindings.
                UpdatePhysicalQuantities(spectrum);
                transientStatesGroup.LimitSource = spectrum;
                m_measurementSelectionTreeListBox.Text = spectrum.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null);
                // Both LimitSource and LimitSourcePropertyAccessor are pulsed because the source
                // was assigned on the object directly rather than through a registered control.
                Binder.Pulse(transientStatesGroup, nameof (transientStatesGroup.LimitSource));
                Binder.Pulse(transientStatesGroup, nameof (transientStatesGroup.LimitSourcePropertyAccessor));
            }
        }

        private void UpdatePhysicalQuantities(IStaticDataEntity sourceEntity)
        {
            if (sourceEntity != null)
            {
                // object.Equals copes with null on either side; the quantity is assigned only when
                // it differs, so choosing another source with the same quantity leaves the box
                // untouched.
                if (!Equals(sourceEntity.PhysicalQuantity, m_UpperLimit.PhysicalQuantity))
                {
                    m_UpperLimit.PhysicalQuantity = sourceEntity.PhysicalQuantity;
                }
                m_UpperLimit.Enabled = true;
                if (!Equals(sourceEntity.PhysicalQuantity, m_lowerLimit.PhysicalQuantity))
                {
                    m_lowerLimit.PhysicalQuantity = sourceEntity.PhysicalQuantity;
                }
                m_lowerLimit.Enabled = true;
            }
            else
            {
                // Without a source both values are cleared and both boxes disabled, so no limit
                // can be typed until a source is chosen.
                m_UpperLimit.Value = null;
                m_UpperLimit.Enabled = false;
                m_lowerLimit.Value = null;
                m_lowerLimit.Enabled = false;
            }

            // Both format strings get the quantity's Name, or an empty string when the source or
            // its quantity is null.
            m_labelLimits.Text = string.Format(Properties.Resources.TransientStatesGroupPane_LimitsLabel, sourceEntity?.PhysicalQuantity?.Name ?? string.Empty);
            m_labelSpeedProfile.Text = string.Format(Properties.Resources.TransientStatesGroupPane_ProfileLabel, sourceEntity?.PhysicalQuantity?.Name ?? string.Empty);
        }
    }
}

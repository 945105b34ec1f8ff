/*
 * Lets an admin edit a Shaft. RegisterControls ties each editor to a Shaft property.
 * BindParameters refills the external-input dialog from the shaft's configuration root, attaches
 * the attached-points list, sets the rotation-mode radio buttons and control visibility, and shows
 * the external input and opposite-direction label. UnbindParameters detaches and clears the points
 * list. The radio buttons, the external-input picker and the reversible-direction combo also act
 * through handlers: the first two write straight to the bound shaft, while the combo's handler
 * only refreshes the opposite-direction label.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    public partial class ShaftPane : ParameterBasePane
    {
        /// <summary>
        /// One dialog serves every bound shaft: PopulateSelectionTreeListDialog replaces its model
        /// items on each bind, and the click handler reads its selection.
        /// </summary>
        private readonly SelectionTreeListDialog m_inputsDialog;

        protected override void BindParameters()
        {
            base.BindParameters();

            // The dialog is refilled before the mode and input are shown, so a later click lists
            // only the inputs of this shaft's configuration.
            var shaft = GetObject<Shaft>();
            PopulateSelectionTreeListDialog(shaft.Root);

            // Initialize loads the current points, and the watcher keeps the list following the
            // Points property until UnbindParameters removes it.
            m_lstAttachedPoints.Initialize(shaft.Points);
            m_lstAttachedPoints.BindPointsWatcher(shaft, nameof(Shaft.Points));

            // Checking a radio button can raise OnRadioButtonCheckChanged, which writes the same
            // mode back to the shaft; InitializeMode also sets visibility itself, so it is right
            // even when no event fires.
            InitializeMode(shaft.RotationDirectionMode);

            // With no input assigned the text is cleared, so it does not show the input of
            // a previously bound shaft.
            if (shaft.ReversibleRotationDirectionExternalInput != null)
            {
                m_lantariaSelectionTreeListBoxExternalInput.Text = shaft.ReversibleRotationDirectionExternalInput.GetStringHierarchy(
                    ConfigurationView.Hardware);
            }
            else
            {
                m_lantariaSelectionTreeListBoxExternalInput.Text = string.Empty;
            }

            UpdateOppositeLabels(shaft);
        }

        /// <inheritdoc/>
        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            Shaft shaft = GetObject<Shaft>();

            // Detaches with the same property name used in BindParameters, then clears so the list
            // holds none of this shaft's points once unbound.
            m_lstAttachedPoints.UnbindPointsWatcher(shaft, nameof(Shaft.Points));
            m_lstAttachedPoints.Clear();
        }

        protected override void RegisterControls()
        {
            var nodeType = typeof(Shaft);

            // Every editor binds read-write for the Admin role; the external-input picker is not
            // registered and is kept in step by its click handler instead.
            ControlsManager.RegisterControl(m_txtName, nameof(Shaft.Name), nodeType, BindingType.ReadWrite,
                LantariaRole.Admin);
            ControlsManager.RegisterControl(m_txtDescription, nameof(Shaft.Description), nodeType, BindingType.ReadWrite,
                LantariaRole.Admin);

            ControlsManager.RegisterControl(m_cbxOrientation, nameof(Shaft.Orientation), nodeType, BindingType.ReadWrite,
                LantariaRole.Admin);
            ControlsManager.RegisterControl(m_txtReferenceDirection, nameof(Shaft.ReferenceDirection), nodeType, BindingType.ReadWrite,
                LantariaRole.Admin);

            ControlsManager.RegisterControl(m_cbxSenseOfRotation, nameof(Shaft.RotationDirection), nodeType, BindingType.ReadWrite,
                LantariaRole.Admin);

            ControlsManager.RegisterControl(m_cbxViewDirection, nameof(Shaft.ViewDirection), nodeType, BindingType.ReadWrite,
                LantariaRole.Admin);

            ControlsManager.RegisterControl(m_txtNominalSpeed, nameof(Shaft.NominalSpeed), nodeType, BindingType.ReadWrite,
                LantariaRole.Admin);
            ControlsManager.RegisterControl(m_length, nameof(Shaft.Length), nodeType, BindingType.ReadWrite,
                LantariaRole.Admin);

            // Both radio buttons share RotationDirectionMode; which one is checked is set in
            // InitializeMode and written back in OnRadioButtonCheckChanged.
            ControlsManager.RegisterControl(m_lantariaRadioButtonFixed, nameof(Shaft.RotationDirectionMode), nodeType,
                BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_lantariaRadioButtonReversible, nameof(Shaft.RotationDirectionMode), nodeType,
                BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_lantariaComboBoxBase, nameof(Shaft.ReversibleRotationDirectionBase), nodeType,
                BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_lantariaComboBoxReversibleRotation, nameof(Shaft.ReversibleRotationDirection), nodeType,
                BindingType.ReadWrite, LantariaRole.Admin);
        }

        #region Private Methods

        /// <summary>
        /// With no argument, the bound shaft is looked up; if that is also null, the label is left
        /// as it was.
        /// </summary>
        private void UpdateOppositeLabels(Shaft shaft = null)
        {
            if (shaft == null)
            {
                shaft = GetObject<Shaft>();
            }

            if (shaft != null)
            {
                UpdateOppositeRotationDirectionLabel(shaft.ReversibleRotationDirection);
            }
        }

        private void UpdateOppositeRotationDirectionLabel(RotationDirection currentDirection)
        {
            // Shows the direction opposite the chosen one: Clockwise gives CounterClockwise, and
            // any other value, CounterClockwise included, gives Clockwise.
            m_labelInverseReversibleRotation.Text = (currentDirection == RotationDirection.Clockwise ? RotationDirection.CounterClockwise : RotationDirection.Clockwise).GetLocalizedString();
        }

        private void InitializeMode(ShaftRotationDirectionMode rotationDirectionMode)
        {
            if (rotationDirectionMode == ShaftRotationDirectionMode.Fixed)
            {
                m_lantariaRadioButtonFixed.Checked = true;
            }
            else
            {
                m_lantariaRadioButtonReversible.Checked = true;
            }

            UpdateControlsVisibility(rotationDirectionMode);
        }

        private void UpdateControlsVisibility(ShaftRotationDirectionMode rotationDirectionMode)
        {
            // Fixed shows only the sense-of-rotation label and combo; any other mode hides them
            // and shows the six reversible-direction controls instead.
            bool isFixed = rotationDirectionMode == ShaftRotationDirectionMode.Fixed;

            m_labelSenseOfRotation.Visible = isFixed;
            m_cbxSenseOfRotation.Visible = isFixed;

            m_lantariaSelectionTreeListBoxExternalInput.Visible = !isFixed;
            m_lantariaComboBoxBase.Visible = !isFixed;
            m_lantariaComboBoxReversibleRotation.Visible = !isFixed;
            m_labelOtherwise.Visible = !isFixed;
            m_labelInverseReversibleRotation.Visible = !isFixed;
            m_labelExternalInput.Visible = !isFixed;
        }

        private void OnRadioButtonCheckChanged(object sender, EventArgs e)
        {
            // A switch between buttons raises this once for the button being unchecked and once
            // for the one being checked; the unchecked call returns early so the mode is written
            // once. The exact type test lets a sender of any other type through.
            if (sender.GetType() == typeof(LantariaRadioButton) && !((LantariaRadioButton)sender).Checked)
            {
                return;
            }

            Shaft shaft = GetObject<Shaft>();
            // The mode comes from the Fixed button alone, so Reversible is chosen whenever Fixed
            // is unchecked.
            shaft.RotationDirectionMode = m_lantariaRadioButtonFixed.Checked ? ShaftRotationDirectionMode.Fixed : ShaftRotationDirectionMode.Reversible;
            UpdateControlsVisibility(shaft.RotationDirectionMode);
        }

        private SelectionTreeListDialog BuildSelectionTreeListDialog()
        {
            var dialog = new SelectionTreeListDialog();
            // The model lists scalar data entities in the Hardware and Machinery views.
            dialog.Model = new ConfigurationSelectionTreeListModel<IScalarDataEntity>(
                dialog,
                new[] { ConfigurationView.Hardware, ConfigurationView.Machinery });

            return dialog;
        }

        private void PopulateSelectionTreeListDialog(ICymeDorConfiguration root)
        {
            // A null root yields an empty list rather than an error; each entry's Value is the
            // entity shown.
            var inputs = root?.GetEntities<IScalarDataEntity>()
                .Select(d => d.Value).ToArray()
                ?? new IScalarDataEntity[0];

            ((ConfigurationSelectionTreeListModel<IScalarDataEntity>)m_inputsDialog.Model).Items = inputs;
        }
        #endregion

        #region Event Handling

        private void OnLantariaSelectionTreeListBoxExternalInputClick(object sender, EventArgs e)
        {
            // Nothing changes on Cancel or on an empty selection.
            if (m_inputsDialog.ShowDialog(this) == DialogResult.OK)
            {
                IScalarDataEntity[] selection = ((ConfigurationSelectionTreeListModel<IScalarDataEntity>)m_inputsDialog.Model).SelectedItems;
                if (selection.Any())
                {
                    // With several items selected, only the first is assigned.
                    GetObject<Shaft>().ReversibleRotationDirectionExternalInput = selection.First();

                    // Uses the Hardware view hierarchy, matching the text set in BindParameters.
                    m_lantariaSelectionTreeListBoxExternalInput.Text = selection.First().GetStringHierarchy(ConfigurationView.Hardware);
                }
            }
        }

        private void OnReversibleRotationDirectionChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // The label follows the combo's new value directly, without reading the shaft; the
            // value is assumed to be a RotationDirection.
            RotationDirection direction = (RotationDirection)args.Value;
            UpdateOppositeRotationDirectionLabel(direction);
        }
        #endregion
    }
}

/*
 * Edits one Machine through a parameter pane. RegisterControls ties the name, description,
 * orientation, directions, speed, length, rotation mode and reversible direction controls to
 * Machine properties through ControlsManager. BindParameters, run against the object from
 * GetObject<Machine>(), loads that machine's scalar data entities into the external-input dialog,
 * fills and watches the attached-points list, and sets the rotation-mode radios, which decide
 * which rotation controls are visible. The event handlers write the mode and the chosen external
 * input back to the same machine. UnbindParameters undoes the points watch and empties the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls;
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
using Nevron.UI.WinForm.Controls;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    public class MachinePane : ParameterBasePane
    {
        /// <summary>
        /// Selection dialog for the external input; PopulateSelectionTreeListDialog and the click
        /// handler cast its Model to ConfigurationSelectionTreeListModel&lt;IScalarDataEntity&gt;,
        /// the type BuildSelectionTreeListDialog creates, so any dialog stored here needs that
        /// model type or the casts throw.
        /// </summary>
        private readonly SelectionTreeListDialog _inputsDialog;

        /// <summary>
        /// Component container that owns m_imageList, created with it in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NUIPanel nuiPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private Lantaria.Controls.LantariaTextBox m_txtName;
        private Nevron.UI.WinForm.Controls.NSplitter nSplitter1;
        private Nevron.UI.WinForm.Controls.NUIPanel nuiPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label7;
        private Lantaria.Controls.LantariaRichTextBox m_txtDescription;
        private Nevron.UI.WinForm.Controls.NTabControl m_tcPropertySets;
        private Nevron.UI.WinForm.Controls.NTabPage m_tabGlobal;
        private System.Windows.Forms.TableLayoutPanel m_tblGlobal;
        private Lantaria.Controls.LantariaPhysicalValueBox m_length;
        private System.Windows.Forms.Label m_lblOrientation;
        private System.Windows.Forms.Label m_lblRefDirection;
        private System.Windows.Forms.Label m_lblNominalSpeed;
        private System.Windows.Forms.Label m_lblViewDirection;
        private System.Windows.Forms.Label m_lblLength;
        private Lantaria.Controls.LantariaTextBox m_txtNominalSpeed;
        private System.Windows.Forms.ImageList m_imageList;
        private System.Windows.Forms.Label m_lblType;
        private Lantaria.Controls.LantariaComboBox m_cbxViewDirection;
        private Lantaria.Controls.LantariaTextBox m_txtReferenceDirection;
        private Lantaria.Controls.LantariaComboBox m_cbxOrientation;
        private AttachedPointsList m_lstAttachedPoints;
        private System.Windows.Forms.Label m_lblAttachedPoints;
        private System.Windows.Forms.GroupBox m_groupBox;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelRotation;
        private System.Windows.Forms.Label m_labelSenseOfRotation;
        private Lantaria.Controls.LantariaComboBox m_cbxSenseOfRotation;
        private System.Windows.Forms.Label m_labelExternalInput;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelReversibleDirections;
        private System.Windows.Forms.Label m_labelOtherwise;
        private System.Windows.Forms.Label m_labelInverseReversibleRotation;
        private Lantaria.Controls.LantariaComboBox m_lantariaComboBoxReversibleRotation;
        private Lantaria.Controls.LantariaComboBox m_lantariaComboBoxBase;
        /// <summary>
        /// Not registered in RegisterControls and given a null BindingPropertyName, so its text is
        /// written by hand in BindParameters and after a dialog selection.
        /// </summary>
        private Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox m_lantariaSelectionTreeListBoxExternalInput;
        private System.Windows.Forms.FlowLayoutPanel m_flowLayoutPanelRotationDirectionMode;
        private Lantaria.Controls.LantariaRadioButton m_lantariaRadioButtonFixed;
        private Lantaria.Controls.LantariaRadioButton m_lantariaRadioButtonReversible;


        #region Initialization Methods

        /// <summary>
        /// Runs after base binding so GetObject&lt;Machine&gt;() yields the machine now shown;
        /// machine is dereferenced unchecked, so a Machine must be bound. The points list is filled
        /// before its watcher is attached to Points, and the mode is set before the inverse label
        /// is refreshed.
        /// </summary>
        protected override void BindParameters()
        {
            base.BindParameters();

            var machine = GetObject<Machine>();

            PopulateSelectionTreeListDialog(machine.Root);
            m_lstAttachedPoints.Initialize(machine.Points);
            m_lstAttachedPoints.BindPointsWatcher(machine, nameof(machine.Points));

            // Setting a radio button's Checked can raise CheckedChanged, which goes through
            // OnRadioButtonCheckChanged and writes the mode back to the machine before visibility
            // is updated.
            InitializeMode(machine.RotationDirectionMode);

            // When no external input is set, the box text is cleared, so text from a
            // previously bound machine is not shown.
            if (machine.ReversibleRotationDirectionExternalInput != null)
            {
                // Same GetStringHierarchy call as in the click handler, so the text after binding
                // and after a fresh selection look alike; the out value is discarded.
                m_lantariaSelectionTreeListBoxExternalInput.Text = machine.ReversibleRotationDirectionExternalInput.GetStringHierarchy(
                    ConfigurationView.Hardware, true, false, false, out _);
            }
            else
            {
                m_lantariaSelectionTreeListBoxExternalInput.Text = string.Empty;
            }

            // The machine is passed in, so the GetObject fallback inside UpdateOppositeLabels is
            // not needed here.
            UpdateOppositeLabels(machine);
        }

        /// <summary>
        /// Base unbinding runs first; the watcher is then removed from the same machine's Points
        /// before the list is cleared, reversing the order used in BindParameters.
        /// </summary>
        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            var machine = GetObject<Machine>();
            
            m_lstAttachedPoints.UnbindPointsWatcher(machine, nameof(machine.Points));
            m_lstAttachedPoints.Clear();
        }

        /// <summary>
        /// Name and Description are registered by string literal, so a rename of those properties
        /// is not caught at compile time as the nameof entries are.
        /// </summary>
        protected override void RegisterControls()
        {
            var machineType = typeof(Machine);

            ControlsManager.RegisterControl(m_txtName, "Name", machineType, BindingType.ReadWrite, LantariaRole.Master);
            ControlsManager.RegisterControl(m_txtDescription, "Description", machineType, BindingType.ReadWrite, LantariaRole.Master);

            ControlsManager.RegisterControl(m_cbxOrientation, nameof(Machine.Orientation), machineType, BindingType.ReadWrite, LantariaRole.Master);
            ControlsManager.RegisterControl(m_txtReferenceDirection, nameof(Machine.ReferenceDirection), machineType, BindingType.ReadWrite, LantariaRole.Master);
            ControlsManager.RegisterControl(m_cbxSenseOfRotation, nameof(Machine.RotationDirection), machineType, BindingType.ReadWrite, LantariaRole.Master);
            ControlsManager.RegisterControl(m_cbxViewDirection, nameof(Machine.ViewDirection), machineType, BindingType.ReadWrite, LantariaRole.Master);

            ControlsManager.RegisterControl(m_txtNominalSpeed, nameof(Machine.NominalSpeed), machineType, BindingType.ReadWrite, LantariaRole.Master);
            ControlsManager.RegisterControl(m_length, nameof(Machine.Length), machineType, BindingType.ReadWrite, LantariaRole.Master);

            // Both radio buttons share the RotationDirectionMode property; which value each stands
            // for is decided in OnRadioButtonCheckChanged from the Fixed button alone.
            ControlsManager.RegisterControl(m_lantariaRadioButtonFixed, nameof(Machine.RotationDirectionMode), machineType, BindingType.ReadWrite, LantariaRole.Master);
            ControlsManager.RegisterControl(m_lantariaRadioButtonReversible, nameof(Machine.RotationDirectionMode), machineType, BindingType.ReadWrite, LantariaRole.Master);
            // Both combos share ReversibleRotationDirection; only the second one's ValueChanged
            // drives the inverse label.
            ControlsManager.RegisterControl(m_lantariaComboBoxBase, nameof(Machine.ReversibleRotationDirection), machineType, BindingType.ReadWrite, LantariaRole.Master);
            ControlsManager.RegisterControl(m_lantariaComboBoxReversibleRotation, nameof(Machine.ReversibleRotationDirection), machineType, BindingType.ReadWrite, LantariaRole.Master);
        }
        #endregion Initialization Methods

        #region Local Methods

        /// <summary>
        /// Callers without a machine reference get the bound object instead; if that is also null
        /// the label keeps its text.
        /// </summary>
        private void UpdateOppositeLabels(Machine machine = null)
        {
            if (machine == null)
            {
                machine = GetObject<Machine>();
            }

            if (machine != null)
            {
                UpdateOppositeRotationDirectionLabel(machine.ReversibleRotationDirection);
            }
        }

        /// <summary>
        /// For example Clockwise shows the localized CounterClockwise; any other value,
        /// CounterClockwise included, shows Clockwise.
        /// </summary>
        private void UpdateOppositeRotationDirectionLabel(RotationDirection currentDirection)
        {
            m_labelInverseReversibleRotation.Text = (currentDirection == RotationDirection.Clockwise
                                                            ? RotationDirection.CounterClockwise
                                                            : RotationDirection.Clockwise).GetLocalizedString();
        }

        /// <summary>
        /// Every mode other than Fixed checks the Reversible button.
        /// </summary>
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

        /// <summary>
        /// Fixed shows only the sense-of-rotation label and combo; any other mode hides them and
        /// shows the external input, both direction combos and their labels.
        /// </summary>
        private void UpdateControlsVisibility(ShaftRotationDirectionMode rotationDirectionMode)
        {
            var isFixed = rotationDirectionMode == ShaftRotationDirectionMode.Fixed;

            m_labelSenseOfRotation.Visible = isFixed;
            m_cbxSenseOfRotation.Visible = isFixed;

            m_lantariaSelectionTreeListBoxExternalInput.Visible = !isFixed;
            m_lantariaComboBoxBase.Visible = !isFixed;
            m_lantariaComboBoxReversibleRotation.Visible = !isFixed;
            m_labelOtherwise.Visible = !isFixed;
            m_labelInverseReversibleRotation.Visible = !isFixed;
            m_labelExternalInput.Visible = !isFixed;
        }
        #endregion Local Methods

        #region Control Event Handlers

        /// <summary>
        /// An unchecked LantariaRadioButton returns early, so a switch that raises the event for
        /// both buttons writes the mode once, from the button being checked. The exact-type test
        /// lets any other sender type through, and the mode always comes from
        /// m_lantariaRadioButtonFixed.Checked, whatever the sender.
        /// </summary>
        private void OnRadioButtonCheckChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(LantariaRadioButton) && !((LantariaRadioButton)sender).Checked)
            {
                return;
            }

            var machine = GetObject<Machine>();

            machine.RotationDirectionMode = m_lantariaRadioButtonFixed.Checked
                                                ? ShaftRotationDirectionMode.Fixed
                                                : ShaftRotationDirectionMode.Reversible;

            UpdateControlsVisibility(machine.RotationDirectionMode);
        }

        /// <summary>
        /// Static factory: the model covers the Hardware and Machinery views and gets its items
        /// only later, in PopulateSelectionTreeListDialog.
        /// </summary>
        private static SelectionTreeListDialog BuildSelectionTreeListDialog()
        {
            var dialog = new SelectionTreeListDialog
            {
                Text = Localization.Clients.Common.Common.ExternalInputSelection
            };

            dialog.Model = new ConfigurationSelectionTreeListModel<IScalarDataEntity>(dialog, ConfigurationView.Hardware, ConfigurationView.Machinery);

            return dialog;
        }

        private void PopulateSelectionTreeListDialog(ICymeDorConfiguration root)
        {
            // A null root yields an empty array, so the dialog then lists nothing rather than
            // keeping the previous machine's entities.
            var entities = root?.GetEntities<IScalarDataEntity>().Select(d => d.Value).ToArray() ?? [];
            ((ConfigurationSelectionTreeListModel<IScalarDataEntity>)_inputsDialog.Model).Items = entities;
        }

        /// <summary>
        /// Cancelling, or confirming with nothing selected, leaves the machine and the box text
        /// unchanged; with several items selected only the first is stored and shown.
        /// </summary>
        private void OnLantariaSelectionTreeListBoxExternalInputClick(object sender, EventArgs e)
        {
            if (_inputsDialog.ShowDialog(this) == DialogResult.OK)
            {
                var entities = ((ConfigurationSelectionTreeListModel<IScalarDataEntity>)_inputsDialog.Model).SelectedItems;
                if (entities.Any())
                {
                    var machine = GetObject<Machine>();
                    machine.ReversibleRotationDirectionExternalInput = entities.First();

                    m_lantariaSelectionTreeListBoxExternalInput.Text = entities.First()
                        .GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _);
                }
            }
        }

        private void OnReversibleRotationDirectionChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // args.Value is cast directly, so this handler expects the combo to report a
            // RotationDirection.
            var newDirection = (RotationDirection)args.Value;

            UpdateOppositeRotationDirectionLabel(newDirection);
        }

        #endregion Control Event Handlers

        #region Generated Code

        /// <summary>
        /// Designer-built layout: positions, text and sizes come from the resource manager, layout
        /// is suspended until all children are added, and it wires both radios' CheckedChanged, the
        /// second direction combo's ValueChanged and the external-input box's Click. The Fixed
        /// radio starts checked and the pane's minimum size is 600 by 400.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MachinePane));
            nuiPanel1 = new Nevron.UI.WinForm.Controls.NUIPanel();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            m_tcPropertySets = new Nevron.UI.WinForm.Controls.NTabControl();
            m_tabGlobal = new Nevron.UI.WinForm.Controls.NTabPage();
            m_tblGlobal = new System.Windows.Forms.TableLayoutPanel();
            m_lstAttachedPoints = new Lantaria.Client.Configurator.Common.Controls.AttachedPointsList();
            m_lblAttachedPoints = new System.Windows.Forms.Label();
            m_cbxOrientation = new Lantaria.Controls.LantariaComboBox();
            m_txtReferenceDirection = new Lantaria.Controls.LantariaTextBox();
            m_cbxViewDirection = new Lantaria.Controls.LantariaComboBox();
            m_txtNominalSpeed = new Lantaria.Controls.LantariaTextBox();
            m_length = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            m_lblOrientation = new System.Windows.Forms.Label();
            m_lblRefDirection = new System.Windows.Forms.Label();
            m_lblNominalSpeed = new System.Windows.Forms.Label();
            m_lblViewDirection = new System.Windows.Forms.Label();
            m_lblLength = new System.Windows.Forms.Label();
            m_groupBox = new System.Windows.Forms.GroupBox();
            m_tableLayoutPanelRotation = new System.Windows.Forms.TableLayoutPanel();
            m_flowLayoutPanelRotationDirectionMode = new System.Windows.Forms.FlowLayoutPanel();
            m_lantariaRadioButtonFixed = new Lantaria.Controls.LantariaRadioButton();
            m_lantariaRadioButtonReversible = new Lantaria.Controls.LantariaRadioButton();
            m_labelSenseOfRotation = new System.Windows.Forms.Label();
            m_cbxSenseOfRotation = new Lantaria.Controls.LantariaComboBox();
            m_labelExternalInput = new System.Windows.Forms.Label();
            m_tableLayoutPanelReversibleDirections = new System.Windows.Forms.TableLayoutPanel();
            m_labelOtherwise = new System.Windows.Forms.Label();
            m_labelInverseReversibleRotation = new System.Windows.Forms.Label();
            m_lantariaComboBoxReversibleRotation = new Lantaria.Controls.LantariaComboBox();
            m_lantariaComboBoxBase = new Lantaria.Controls.LantariaComboBox();
            m_lantariaSelectionTreeListBoxExternalInput = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox();
            m_lblType = new System.Windows.Forms.Label();
            m_imageList = new System.Windows.Forms.ImageList(components);
            label1 = new System.Windows.Forms.Label();
            m_txtName = new Lantaria.Controls.LantariaTextBox();
            nSplitter1 = new Nevron.UI.WinForm.Controls.NSplitter();
            nuiPanel2 = new Nevron.UI.WinForm.Controls.NUIPanel();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            label7 = new System.Windows.Forms.Label();
            m_txtDescription = new Lantaria.Controls.LantariaRichTextBox();
            nuiPanel1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            m_tcPropertySets.SuspendLayout();
            m_tabGlobal.SuspendLayout();
            m_tblGlobal.SuspendLayout();
            m_groupBox.SuspendLayout();
            m_tableLayoutPanelRotation.SuspendLayout();
            m_flowLayoutPanelRotationDirectionMode.SuspendLayout();
            m_tableLayoutPanelReversibleDirections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_lantariaSelectionTreeListBoxExternalInput.Properties)).BeginInit();
            nuiPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // nuiPanel1
            // 
            nuiPanel1.Border.Style = Nevron.UI.BorderStyle3D.OneThick;
            nuiPanel1.Controls.Add(tableLayoutPanel1);
            resources.ApplyResources(nuiPanel1, "nuiPanel1");
            nuiPanel1.Name = "nuiPanel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(m_tcPropertySets, 0, 1);
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(m_txtName, 1, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.SetColumnSpan(m_tcPropertySets, 5);
            // 
            // m_tcPropertySets
            // 
            m_tcPropertySets.Controls.Add(m_tabGlobal);
            resources.ApplyResources(m_tcPropertySets, "m_tcPropertySets");
            m_tcPropertySets.ImageList = m_imageList;
            m_tcPropertySets.Name = "m_tcPropertySets";
            m_tcPropertySets.Selectable = true;
            m_tcPropertySets.SelectedIndex = 0;
            m_tcPropertySets.TabFitMode = Nevron.UI.WinForm.Controls.TabFitMode.Shrink;
            // 
            // m_tabGlobal
            // 
            m_tabGlobal.Controls.Add(m_tblGlobal);
            resources.ApplyResources(m_tabGlobal, "m_tabGlobal");
            m_tabGlobal.Name = "m_tabGlobal";
            // 
            // m_tblGlobal
            // 
            resources.ApplyResources(m_tblGlobal, "m_tblGlobal");
            m_tblGlobal.Controls.Add(m_lstAttachedPoints, 0, 6);
            m_tblGlobal.Controls.Add(m_lblAttachedPoints, 0, 5);
            m_tblGlobal.Controls.Add(m_cbxOrientation, 1, 0);
            m_tblGlobal.Controls.Add(m_txtReferenceDirection, 1, 1);
            m_tblGlobal.Controls.Add(m_cbxViewDirection, 4, 0);
            m_tblGlobal.Controls.Add(m_txtNominalSpeed, 1, 2);
            m_tblGlobal.Controls.Add(m_length, 4, 2);
            m_tblGlobal.Controls.Add(m_lblOrientation, 0, 0);
            m_tblGlobal.Controls.Add(m_lblRefDirection, 0, 1);
            m_tblGlobal.Controls.Add(m_lblNominalSpeed, 0, 2);
            m_tblGlobal.Controls.Add(m_lblViewDirection, 3, 0);
            m_tblGlobal.Controls.Add(m_lblLength, 3, 2);
            m_tblGlobal.Controls.Add(m_groupBox, 0, 4);
            m_tblGlobal.Name = "m_tblGlobal";
            m_tblGlobal.SetColumnSpan(m_lstAttachedPoints, 5);
            resources.ApplyResources(m_lstAttachedPoints, "m_lstAttachedPoints");
            m_lstAttachedPoints.Name = "m_lstAttachedPoints";
            // 
            // m_lblAttachedPoints
            // 
            resources.ApplyResources(m_lblAttachedPoints, "m_lblAttachedPoints");
            m_lblAttachedPoints.Name = "m_lblAttachedPoints";
            // 
            // m_cbxOrientation
            // 
            resources.ApplyResources(m_cbxOrientation, "m_cbxOrientation");
            m_cbxOrientation.DropDownWidth = 0;
            m_cbxOrientation.Editable = false;
            m_cbxOrientation.FieldReadOnly = false;
            m_cbxOrientation.ImageList = null;
            m_cbxOrientation.Name = "m_cbxOrientation";
            m_cbxOrientation.SelectedIndex = -1;
            m_cbxOrientation.SelectedItem = null;
            m_cbxOrientation.SelectedValue = null;
            m_cbxOrientation.Sorted = false;
            m_cbxOrientation.UseAutoDropDownWidth = true;
            m_cbxOrientation.UseAutoFill = true;
            // 
            // m_txtReferenceDirection
            // 
            resources.ApplyResources(m_txtReferenceDirection, "m_txtReferenceDirection");
            m_txtReferenceDirection.FieldReadOnly = false;
            m_txtReferenceDirection.InformationMessage = "";
            m_txtReferenceDirection.IsForwardNavigation = false;
            m_txtReferenceDirection.Name = "m_txtReferenceDirection";
            m_txtReferenceDirection.NavigationName = null;
            m_txtReferenceDirection.ReadOnly = false;
            m_txtReferenceDirection.ShowNavigation = false;
            m_txtReferenceDirection.UseSystemPasswordChar = false;
            // 
            // m_cbxViewDirection
            // 
            resources.ApplyResources(m_cbxViewDirection, "m_cbxViewDirection");
            m_cbxViewDirection.DropDownWidth = 0;
            m_cbxViewDirection.Editable = false;
            m_cbxViewDirection.FieldReadOnly = false;
            m_cbxViewDirection.ImageList = null;
            m_cbxViewDirection.Name = "m_cbxViewDirection";
            m_cbxViewDirection.SelectedIndex = -1;
            m_cbxViewDirection.SelectedItem = null;
            m_cbxViewDirection.SelectedValue = null;
            m_cbxViewDirection.Sorted = false;
            m_cbxViewDirection.UseAutoDropDownWidth = true;
            m_cbxViewDirection.UseAutoFill = true;
            // 
            // m_txtNominalSpeed
            // 
            resources.ApplyResources(m_txtNominalSpeed, "m_txtNominalSpeed");
            m_txtNominalSpeed.FieldReadOnly = false;
            m_txtNominalSpeed.InformationMessage = "";
            m_txtNominalSpeed.IsForwardNavigation = true;
            m_txtNominalSpeed.Name = "m_txtNominalSpeed";
            m_txtNominalSpeed.NavigationName = null;
            m_txtNominalSpeed.ReadOnly = false;
            m_txtNominalSpeed.ShowNavigation = false;
            m_txtNominalSpeed.UseSystemPasswordChar = false;
            // 
            // m_length
            // 
            resources.ApplyResources(m_length, "m_length");
            m_length.Name = "m_length";
            m_length.PhysicalQuantity = null;
            m_length.ReadOnly = false;
            // 
            // m_lblOrientation
            // 
            resources.ApplyResources(m_lblOrientation, "m_lblOrientation");
            m_lblOrientation.Name = "m_lblOrientation";
            // 
            // m_lblRefDirection
            // 
            resources.ApplyResources(m_lblRefDirection, "m_lblRefDirection");
            m_lblRefDirection.Name = "m_lblRefDirection";
            // 
            // m_lblNominalSpeed
            // 
            resources.ApplyResources(m_lblNominalSpeed, "m_lblNominalSpeed");
            m_lblNominalSpeed.Name = "m_lblNominalSpeed";
            // 
            // m_lblViewDirection
            // 
            resources.ApplyResources(m_lblViewDirection, "m_lblViewDirection");
            m_lblViewDirection.Name = "m_lblViewDirection";
            // 
            // m_lblLength
            // 
            resources.ApplyResources(m_lblLength, "m_lblLength");
            m_lblLength.Name = "m_lblLength";
            // 
            // m_groupBox
            // 
            resources.ApplyResources(m_groupBox, "m_groupBox");
            m_tblGlobal.SetColumnSpan(m_groupBox, 5);
            m_groupBox.Controls.Add(m_tableLayoutPanelRotation);
            m_groupBox.Name = "m_groupBox";
            m_groupBox.TabStop = false;
            // 
            // m_tableLayoutPanelRotation
            // 
            resources.ApplyResources(m_tableLayoutPanelRotation, "m_tableLayoutPanelRotation");
            m_tableLayoutPanelRotation.Controls.Add(m_flowLayoutPanelRotationDirectionMode, 1, 0);
            m_tableLayoutPanelRotation.Controls.Add(m_labelSenseOfRotation, 0, 1);
            m_tableLayoutPanelRotation.Controls.Add(m_cbxSenseOfRotation, 1, 1);
            m_tableLayoutPanelRotation.Controls.Add(m_labelExternalInput, 0, 2);
            m_tableLayoutPanelRotation.Controls.Add(m_tableLayoutPanelReversibleDirections, 1, 3);
            m_tableLayoutPanelRotation.Controls.Add(m_lantariaSelectionTreeListBoxExternalInput, 1, 2);
            m_tableLayoutPanelRotation.Name = "m_tableLayoutPanelRotation";
            m_tableLayoutPanelRotation.SetColumnSpan(m_flowLayoutPanelRotationDirectionMode, 2);
            // 
            // m_flowLayoutPanelRotationDirectionMode
            // 
            m_flowLayoutPanelRotationDirectionMode.Controls.Add(m_lantariaRadioButtonFixed);
            m_flowLayoutPanelRotationDirectionMode.Controls.Add(m_lantariaRadioButtonReversible);
            resources.ApplyResources(m_flowLayoutPanelRotationDirectionMode, "m_flowLayoutPanelRotationDirectionMode");
            m_flowLayoutPanelRotationDirectionMode.Name = "m_flowLayoutPanelRotationDirectionMode";
            // 
            // m_lantariaRadioButtonFixed
            // 
            resources.ApplyResources(m_lantariaRadioButtonFixed, "m_lantariaRadioButtonFixed");
            m_lantariaRadioButtonFixed.ButtonProperties.BorderOffset = 2;
            m_lantariaRadioButtonFixed.Checked = true;
            m_lantariaRadioButtonFixed.Name = "m_lantariaRadioButtonFixed";
            m_lantariaRadioButtonFixed.TabStop = true;
            m_lantariaRadioButtonFixed.CheckedChanged += OnRadioButtonCheckChanged;
            // 
            // m_lantariaRadioButtonReversible
            // 
            resources.ApplyResources(m_lantariaRadioButtonReversible, "m_lantariaRadioButtonReversible");
            m_lantariaRadioButtonReversible.ButtonProperties.BorderOffset = 2;
            m_lantariaRadioButtonReversible.Name = "m_lantariaRadioButtonReversible";
            m_lantariaRadioButtonReversible.TransparentBackground = true;
            m_lantariaRadioButtonReversible.UseVisualStyleBackColor = false;
            m_lantariaRadioButtonReversible.CheckedChanged += OnRadioButtonCheckChanged;
            // 
            // m_labelSenseOfRotation
            // 
            resources.ApplyResources(m_labelSenseOfRotation, "m_labelSenseOfRotation");
            m_labelSenseOfRotation.Name = "m_labelSenseOfRotation";
            // 
            // m_cbxSenseOfRotation
            // 
            resources.ApplyResources(m_cbxSenseOfRotation, "m_cbxSenseOfRotation");
            m_cbxSenseOfRotation.DropDownWidth = 0;
            m_cbxSenseOfRotation.Editable = false;
            m_cbxSenseOfRotation.FieldReadOnly = false;
            m_cbxSenseOfRotation.ImageList = null;
            m_cbxSenseOfRotation.Name = "m_cbxSenseOfRotation";
            m_cbxSenseOfRotation.SelectedIndex = -1;
            m_cbxSenseOfRotation.SelectedItem = null;
            m_cbxSenseOfRotation.SelectedValue = null;
            m_cbxSenseOfRotation.Sorted = false;
            m_cbxSenseOfRotation.UseAutoDropDownWidth = true;
            m_cbxSenseOfRotation.UseAutoFill = false;
            // 
            // m_labelExternalInput
            // 
            resources.ApplyResources(m_labelExternalInput, "m_labelExternalInput");
            m_labelExternalInput.Name = "m_labelExternalInput";
            // 
            // m_tableLayoutPanelReversibleDirections
            // 
            resources.ApplyResources(m_tableLayoutPanelReversibleDirections, "m_tableLayoutPanelReversibleDirections");
            m_tableLayoutPanelRotation.SetColumnSpan(m_tableLayoutPanelReversibleDirections, 2);
            m_tableLayoutPanelReversibleDirections.Controls.Add(m_labelOtherwise, 0, 1);
            m_tableLayoutPanelReversibleDirections.Controls.Add(m_labelInverseReversibleRotation, 0, 1);
            m_tableLayoutPanelReversibleDirections.Controls.Add(m_lantariaComboBoxReversibleRotation, 1, 0);
            m_tableLayoutPanelReversibleDirections.Controls.Add(m_lantariaComboBoxBase, 0, 0);
            m_tableLayoutPanelReversibleDirections.Name = "m_tableLayoutPanelReversibleDirections";
            // 
            // m_labelOtherwise
            // 
            resources.ApplyResources(m_labelOtherwise, "m_labelOtherwise");
            m_labelOtherwise.Name = "m_labelOtherwise";
            // 
            // m_labelInverseReversibleRotation
            // 
            resources.ApplyResources(m_labelInverseReversibleRotation, "m_labelInverseReversibleRotation");
            m_labelInverseReversibleRotation.Name = "m_labelInverseReversibleRotation";
            // 
            // m_lantariaComboBoxReversibleRotation
            // 
            resources.ApplyResources(m_lantariaComboBoxReversibleRotation, "m_lantariaComboBoxReversibleRotation");
            m_lantariaComboBoxReversibleRotation.DropDownWidth = 0;
            m_lantariaComboBoxReversibleRotation.Editable = false;
            m_lantariaComboBoxReversibleRotation.FieldReadOnly = false;
            m_lantariaComboBoxReversibleRotation.ImageList = null;
            m_lantariaComboBoxReversibleRotation.Name = "m_lantariaComboBoxReversibleRotation";
            m_lantariaComboBoxReversibleRotation.SelectedIndex = -1;
            m_lantariaComboBoxReversibleRotation.SelectedItem = null;
            m_lantariaComboBoxReversibleRotation.SelectedValue = null;
            m_lantariaComboBoxReversibleRotation.Sorted = false;
            m_lantariaComboBoxReversibleRotation.UseAutoDropDownWidth = true;
            m_lantariaComboBoxReversibleRotation.UseAutoFill = false;
            m_lantariaComboBoxReversibleRotation.ValueChanged += OnReversibleRotationDirectionChanged;
            // 
            // m_lantariaComboBoxBase
            // 
            resources.ApplyResources(m_lantariaComboBoxBase, "m_lantariaComboBoxBase");
            m_lantariaComboBoxBase.DropDownWidth = 0;
            m_lantariaComboBoxBase.Editable = false;
            m_lantariaComboBoxBase.FieldReadOnly = false;
            m_lantariaComboBoxBase.ImageList = null;
            m_lantariaComboBoxBase.Name = "m_lantariaComboBoxBase";
            m_lantariaComboBoxBase.SelectedIndex = -1;
            m_lantariaComboBoxBase.SelectedItem = null;
            m_lantariaComboBoxBase.SelectedValue = null;
            m_lantariaComboBoxBase.Sorted = false;
            m_lantariaComboBoxBase.UseAutoDropDownWidth = true;
            m_lantariaComboBoxBase.UseAutoFill = false;
            // 
            // m_lantariaSelectionTreeListBoxExternalInput
            // 
            m_lantariaSelectionTreeListBoxExternalInput.BindingPropertyName = null;
            m_tableLayoutPanelRotation.SetColumnSpan(m_lantariaSelectionTreeListBoxExternalInput, 2);
            resources.ApplyResources(m_lantariaSelectionTreeListBoxExternalInput, "m_lantariaSelectionTreeListBoxExternalInput");
            m_lantariaSelectionTreeListBoxExternalInput.Name = "m_lantariaSelectionTreeListBoxExternalInput";
            m_lantariaSelectionTreeListBoxExternalInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            m_lantariaSelectionTreeListBoxExternalInput.Click += OnLantariaSelectionTreeListBoxExternalInputClick;
            // 
            // m_lblType
            // 
            resources.ApplyResources(m_lblType, "m_lblType");
            m_lblType.Name = "m_lblType";
            // 
            // m_imageList
            // 
            m_imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("m_imageList.ImageStream");
            m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            m_imageList.Images.SetKeyName(0, "ShaftFile1.bmp");
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // m_txtName
            // 
            resources.ApplyResources(m_txtName, "m_txtName");
            m_txtName.FieldReadOnly = false;
            m_txtName.InformationMessage = "";
            m_txtName.IsForwardNavigation = false;
            m_txtName.Name = "m_txtName";
            m_txtName.NavigationName = null;
            m_txtName.ReadOnly = false;
            m_txtName.ShowNavigation = false;
            m_txtName.UseSystemPasswordChar = false;
            // 
            // nSplitter1
            // 
            resources.ApplyResources(nSplitter1, "nSplitter1");
            nSplitter1.Name = "nSplitter1";
            nSplitter1.TabStop = false;
            // 
            // nuiPanel2
            // 
            nuiPanel2.Border.Style = Nevron.UI.BorderStyle3D.OneThick;
            nuiPanel2.Controls.Add(tableLayoutPanel3);
            resources.ApplyResources(nuiPanel2, "nuiPanel2");
            nuiPanel2.Name = "nuiPanel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.Controls.Add(label7, 0, 0);
            tableLayoutPanel3.Controls.Add(m_txtDescription, 0, 1);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(m_txtDescription, "m_txtDescription");
            m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.Yellow;
            m_txtDescription.IsCut = false;
            m_txtDescription.Name = "m_txtDescription";
            m_txtDescription.SelectionNumbered = false;
            m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            m_txtDescription.Value = "";
            // 
            // MachinePane
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(nuiPanel1);
            Controls.Add(nSplitter1);
            Controls.Add(nuiPanel2);
            MinimumSize = new System.Drawing.Size(600, 400);
            Name = "MachinePane";
            nuiPanel1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            m_tcPropertySets.ResumeLayout(false);
            m_tabGlobal.ResumeLayout(false);
            m_tblGlobal.ResumeLayout(false);
            m_tblGlobal.PerformLayout();
            m_groupBox.ResumeLayout(false);
            m_groupBox.PerformLayout();
            m_tableLayoutPanelRotation.ResumeLayout(false);
            m_tableLayoutPanelRotation.PerformLayout();
            m_flowLayoutPanelRotationDirectionMode.ResumeLayout(false);
            m_flowLayoutPanelRotationDirectionMode.PerformLayout();
            m_tableLayoutPanelReversibleDirections.ResumeLayout(false);
            m_tableLayoutPanelReversibleDirections.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(m_lantariaSelectionTreeListBoxExternalInput.Properties)).EndInit();
            nuiPanel2.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ResumeLayout(false);
        }

        #endregion Generated Code
    }
}

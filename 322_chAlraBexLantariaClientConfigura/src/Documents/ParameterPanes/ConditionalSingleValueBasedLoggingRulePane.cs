/*
 * Edits a conditional single-value logging rule: its name, description, source data entity, mode,
 * delta value, an optional condition with a time delay and timeout, and an enabled/disabled state.
 * RegisterControls ties each editor to a rule property through the ControlsManager. BindParameters
 * fills the entity lists from the root configuration and attaches three binding watchers to the
 * rule's State, Entity and Mode properties. UnbindParameters detaches the watchers and empties
 * those lists. The watchers and the checkbox events re-run UpdateEnabledStates or retune the delta
 * value box, and the entity combo's value changes refresh its tooltip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Winform.Controls;
using DevExpress.XtraEditors.Repository;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    /// <summary>Parameter pane belonging to the <see cref="ConditionalSingleValueBasedLoggingRule" /> class type.</summary>
    public class ConditionalSingleValueBasedLoggingRulePane : ParameterBasePane
    {
        /// <summary>Initializes a new instance of the <see cref="ConditionalSingleValueBasedLoggingRulePane" /> class.</summary>
        public ConditionalSingleValueBasedLoggingRulePane()
        {
            // Builds the controls and wires the designer event handlers, including the watcher
            // ValueChanged handlers that later drive enabling and the delta value's quantity.
            this.InitializeComponent();
        }

        /// <summary>Binds all parameters of this parameter pane from the current <b>Parameter</b>.</summary>
        protected override void BindParameters()
        {
            // When the current object is not this rule type, no lists or watchers are set up, but
            // the base binding and enabling still run below.
            ConditionalSingleValueBasedLoggingRule typedObject = this.GetObject<ConditionalSingleValueBasedLoggingRule>();
            if (typedObject != null)
            {
                // Entity lists can only be filled when the root is a LantariaConfiguration;
                // otherwise the combo and the condition box keep whatever they held before.
                var rootConfiguration = typedObject.Root as LantariaConfiguration;
                if (rootConfiguration != null)
                {
                    // Only Machine-domain static data entities are kept. The Where is deferred, so
                    // the filter is evaluated once for the condition box and again for the combo.
                    var dataEntities = rootConfiguration.GetEntities<IStaticDataEntity>().Values.ToArray().Where(e => e.DataDomain == ch.AlraBex.Lantaria.Common.Configuration.DataDomain.Machine);
                    this.m_bxCondition.DataEntities = dataEntities.ToArray();
                    this.PopulateEntityComboBox(dataEntities);
                    // The condition box gets state entities under the same Machine-domain filter
                    // as its data entities.
                    this.m_bxCondition.StateEntities = rootConfiguration.GetStateEntities().Where(e => e.DataDomain == ch.AlraBex.Lantaria.Common.Configuration.DataDomain.Machine).ToArray();
                }

                // Each watcher follows one rule property. State changes re-run
                // UpdateEnabledStates, and Entity or Mode changes re-run
                // OnPhysicalValueDependencyChanged, as wired in InitializeComponent.
                Binder.Bind(typedObject, "State", this.m_stateWatcher);
                Binder.Bind(typedObject, "Entity", this.m_entityWatcher);
                Binder.Bind(typedObject, "Mode", this.m_modeWatcher);
            }

            // The entity lists and combo items are already filled when the base binding runs.
            base.BindParameters();
            // Runs last, so the checkbox states it reads are the ones present after base binding.
            this.UpdateEnabledStates();
        }

        /// <summary>Unbinds all parameters of this parameter pane from the current <b>Parameter</b>.</summary>
        protected override void UnbindParameters()
        {
            // Teardown is the reverse of binding: base first, then the watchers, then the lists.
            base.UnbindParameters();
            ConditionalSingleValueBasedLoggingRule typedObject = this.GetObject<ConditionalSingleValueBasedLoggingRule>();
            if (typedObject != null)
            {
                // Each property is unbound from the same watcher it was bound to in
                // BindParameters.
                Binder.Unbind(typedObject, "Entity", this.m_entityWatcher);
                Binder.Unbind(typedObject, "Mode", this.m_modeWatcher);
                Binder.Unbind(typedObject, "State", this.m_stateWatcher);
            }

            // Empty arrays, not null, are handed to the condition box. Passing null to
            // PopulateEntityComboBox only clears the combo.
            this.m_bxCondition.DataEntities = new IStaticDataEntity[0];
            this.PopulateEntityComboBox(null);
            this.m_bxCondition.StateEntities = new ILantariaStateEntity[0];
        }

        /// <summary>Registers all controls of this parameter pane using the <see cref="ControlsManager" />.</summary>
        protected override void RegisterControls()
        {
            // Every registration below binds read-write against this rule type.
            Type objectType = typeof(ConditionalSingleValueBasedLoggingRule);

            // Each control is paired with the rule property named by nameof, so a renamed property
            // breaks the build here rather than the binding at run time.
            this.ControlsManager.RegisterControl(this.m_txtName, nameof(ConditionalSingleValueBasedLoggingRule.Name), objectType, BindingType.ReadWrite, LantariaRole.Master);
            this.ControlsManager.RegisterControl(this.m_txtDescription, nameof(ConditionalSingleValueBasedLoggingRule.Description), objectType, BindingType.ReadWrite, LantariaRole.Master);
            this.ControlsManager.RegisterControl(this.m_cbxDataEntity, nameof(ConditionalSingleValueBasedLoggingRule.Entity), objectType, BindingType.ReadWrite, LantariaRole.Master);
            this.ControlsManager.RegisterControl(this.m_cbxMode, nameof(ConditionalSingleValueBasedLoggingRule.Mode), objectType, BindingType.ReadWrite, LantariaRole.Master);
            this.ControlsManager.RegisterControl(this.m_pvbDeltaValue, nameof(ConditionalSingleValueBasedLoggingRule.DeltaValue), objectType, BindingType.ReadWrite, LantariaRole.Master);
            this.ControlsManager.RegisterControl(this.m_ckbCondition, nameof(ConditionalSingleValueBasedLoggingRule.ConditionEnabled), objectType, BindingType.ReadWrite, LantariaRole.Master);
            this.ControlsManager.RegisterControl(this.m_bxCondition, nameof(ConditionalSingleValueBasedLoggingRule.Condition), objectType, BindingType.ReadWrite, LantariaRole.Master);
            this.ControlsManager.RegisterControl(this.m_ckbTimeDelay, nameof(ConditionalSingleValueBasedLoggingRule.TimeDelayEnabled), objectType, BindingType.ReadWrite, LantariaRole.Master);
            this.ControlsManager.RegisterControl(this.m_tsbTimeDelay, nameof(ConditionalSingleValueBasedLoggingRule.TimeDelay), objectType, BindingType.ReadWrite, LantariaRole.Master);
            this.ControlsManager.RegisterControl(this.m_ckbTimeout, nameof(ConditionalSingleValueBasedLoggingRule.TimeoutEnabled), objectType, BindingType.ReadWrite, LantariaRole.Master);
            this.ControlsManager.RegisterControl(this.m_tsbTimeout, nameof(ConditionalSingleValueBasedLoggingRule.Timeout), objectType, BindingType.ReadWrite, LantariaRole.Master);
            // The state box is the only control that also lists the Service role; every other
            // control lists Master alone.
            this.ControlsManager.RegisterControl(this.m_bxState, nameof(ConditionalSingleValueBasedLoggingRule.IsDisabled), objectType, BindingType.ReadWrite, LantariaRole.Master, LantariaRole.Service);
        }

        /// <summary>Updates the enabled state of the controls.</summary>
        private void UpdateEnabledStates()
        {
            // Reads the object as the broader DataStorageRule type; when that yields null, no
            // control's enabled state is changed.
            DataStorageRule typedObject = this.GetObject<DataStorageRule>();
            if (typedObject != null)
            {
                // The flag is false only when both NotActive and Disabled are set. For example,
                // with NotActive alone it is true, and with NotActive | Disabled it is false.
                bool stateReadOnly = (typedObject.ActivationState & (ActivationState.NotActive | ActivationState.Disabled)) != (ActivationState.NotActive | ActivationState.Disabled);
                ParameterBasePane.UpdateEnabledState(this.m_lblState, stateReadOnly);
                ParameterBasePane.UpdateEnabledState(this.m_bxState, stateReadOnly);

                // True only when the Active flag is set, whatever other flags are present.
                bool customerCanEdit = (typedObject.ActivationState & ActivationState.Active) == ActivationState.Active;
                ParameterBasePane.UpdateEnabledState(this.m_txtName, customerCanEdit);
                ParameterBasePane.UpdateEnabledState(this.m_lblName, customerCanEdit);

                ParameterBasePane.UpdateEnabledState(this.m_cbxDataEntity, customerCanEdit);
                ParameterBasePane.UpdateEnabledState(this.m_lblDataEntity, customerCanEdit);
                ParameterBasePane.UpdateEnabledState(this.m_cbxMode, customerCanEdit);
                ParameterBasePane.UpdateEnabledState(this.m_lblMode, customerCanEdit);
                ParameterBasePane.UpdateEnabledState(this.m_pvbDeltaValue, customerCanEdit);
                ParameterBasePane.UpdateEnabledState(this.m_lblDeltaValue, customerCanEdit);
                ParameterBasePane.UpdateEnabledState(this.m_txtDescription, customerCanEdit);
                ParameterBasePane.UpdateEnabledState(this.m_lblDescription, customerCanEdit);
                ParameterBasePane.UpdateEnabledState(this.m_ckbCondition, customerCanEdit);

                // The condition editor needs both general edit rights and a ticked condition
                // checkbox.
                bool conditionCanBeEdited = customerCanEdit && this.m_ckbCondition.Checked;
                ParameterBasePane.UpdateEnabledState(this.m_bxCondition, conditionCanBeEdited);

                // The two timing checkboxes follow the condition, and each time span box also
                // needs its own checkbox. For example, with editing allowed, the condition ticked
                // and the time delay unticked, m_tsbTimeDelay is disabled while m_tsbTimeout
                // follows m_ckbTimeout.
                ParameterBasePane.UpdateEnabledState(this.m_ckbTimeDelay, conditionCanBeEdited);
                ParameterBasePane.UpdateEnabledState(this.m_ckbTimeout, conditionCanBeEdited);
                ParameterBasePane.UpdateEnabledState(this.m_tsbTimeDelay, conditionCanBeEdited && this.m_ckbTimeDelay.Checked);
                ParameterBasePane.UpdateEnabledState(this.m_tsbTimeout, conditionCanBeEdited && this.m_ckbTimeout.Checked);
            }
        }

        /// <summary>Populates the entity LANTARIA combobox.</summary>
        /// <param name="entities">The entities.</param>
        private void PopulateEntityComboBox(IEnumerable<IStaticDataEntity> entities)
        {
            // Clears the combo before refilling. The combo has Sorted set in the designer, so
            // items display in text order, not in the order they are added.
            this.m_cbxDataEntity.ListBoxItems.Clear();

            if (entities != null)
            {
                foreach (IStaticDataEntity staticDataEntity in entities)
                {
                    NListBoxItem item = new NListBoxItem();

                    // An entity without a processing block shows only its name. Otherwise the
                    // hierarchy string is appended in parentheses, giving "Name (hierarchy)".
                    if (staticDataEntity.ProcessingBlock == null)
                    {
                        item.Text = staticDataEntity.Name;
                    }
                    else
                    {
                        string hierarchyString = staticDataEntity.GetStringHierarchy(ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView.Hardware, Properties.Resources.ALRABEX, true, true, false, false);
                        item.Text = staticDataEntity.Name + " (" + hierarchyString + ")";
                    }

                    // The Tag keeps the entity itself, so a selected item maps back to its object
                    // and not to its display text.
                    item.Tag = staticDataEntity;
                    this.m_cbxDataEntity.ListBoxItems.Add(item);
                }
            }
        }

        #region Event handlers

        /// <summary>
        /// Event handler for when the enabled check box state was changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void OnEnabledCheckedChanged(object sender, EventArgs e)
        {
            // Shared by the condition, time delay and timeout checkboxes, since any of them can
            // change which dependent controls are enabled.
            this.UpdateEnabledStates();
        }

        /// <summary>
        /// Event handler for when the enabled value was changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The instance containing the event data.</param>
        private void OnEnabledValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // Raised by the State watcher, because the activation state drives every enabled flag.
            this.UpdateEnabledStates();
        }

        /// <summary>
        /// Event handler for when the delta alarm value is required to be updated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The instance containing the event data.</param>
        private void OnPhysicalValueDependencyChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // Raised by both the Entity and Mode watchers, so the delta value box is retuned
            // whenever either property changes.
            ConditionalSingleValueBasedLoggingRule typedObject = this.GetObject<ConditionalSingleValueBasedLoggingRule>();

            if (typedObject != null)
            {
                switch (typedObject.Mode)
                {
                    case ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.LoggingRuleMode.PhysicalValue:
                        // In PhysicalValue mode the delta takes the entity's quantity. With no
                        // entity selected, the ?. yields null and the box gets no physical
                        // quantity.
                        this.m_pvbDeltaValue.PhysicalQuantity = typedObject.Entity?.PhysicalQuantity;
                        break;

                    case ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.LoggingRuleMode.PercentFSD:
                        // In PercentFSD mode the delta is a ratio, whatever entity is chosen.
                        this.m_pvbDeltaValue.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Ratio;
                        break;

                    default:
                        // Any other mode throws.
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// On when the data entity value was changed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The instance containing the event data.</param>
        private void OnDataEntityValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // The tooltip shows the selected entity's hardware hierarchy. A null value or one that
            // is not an IDataEntity yields an empty caption.
            if (args.Value is IDataEntity dataEntity)
            {
                string hierarchyString = dataEntity.GetStringHierarchy(ch.AlraBex.Lantaria.Common.Configuration.ConfigurationView.Hardware, Properties.Resources.MEASURING_POINT, true, false, false, false);
                SetToolTip(m_tooltip, m_cbxDataEntity, hierarchyString);
            }
            else
            {
                SetToolTip(m_tooltip, m_cbxDataEntity, string.Empty);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Sets the tool tip recursively on the element and its children.
        /// </summary>
        /// <param name="tooltip">The tooltip.</param>
        /// <param name="control">The control.</param>
        /// <param name="caption">The caption.</param>
        private static void SetToolTip(ToolTip tooltip, Control control, string caption)
        {
            // The lambda captures control and caption, so hovering sets the caption on the control
            // the handler was attached to. Each call attaches one more MouseEnter handler.
            control.MouseEnter += (sender, e) =>
            {
                if (sender is Control)
                {
                    tooltip.SetToolTip(control, caption);
                }
            };

            // Recurses into child controls so that hovering over an inner part of the combo shows
            // the same caption.
            foreach (Control c in control.Controls)
            {
                SetToolTip(tooltip, c, caption);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Container that owns designer components such as the tooltip, which is constructed with
        /// it, so it is disposed together with the pane.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlMain;
        private System.Windows.Forms.TableLayoutPanel m_tableMain;
        private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_bxState;
        private System.Windows.Forms.Label m_lblState;
        private System.Windows.Forms.Label m_lblName;
        private ch.AlraBex.Lantaria.Controls.LantariaCheckBox m_ckbTimeDelay;
        private ch.AlraBex.Lantaria.Controls.LantariaCheckBox m_ckbTimeout;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtName;
        private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tsbTimeDelay;
        private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tsbTimeout;
        private ch.AlraBex.Lantaria.Controls.LantariaCheckBox m_ckbCondition;
        private ch.AlraBex.Lantaria.Controls.LantariaConditionBox m_bxCondition;
        private System.Windows.Forms.Label m_lblDescription;
        private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox m_txtDescription;
        private Nevron.UI.WinForm.Controls.NSplitter m_splitter;
        private System.Windows.Forms.TableLayoutPanel m_tableDescription;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlDescription;
        private System.Windows.Forms.Label m_lblDataEntity;
        private System.Windows.Forms.Label m_lblDeltaValue;
        private System.Windows.Forms.Label m_lblMode;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxDataEntity;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxMode;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvbDeltaValue;
        /// <summary>
        /// The three watchers carry no controls of their own; they only relay rule property changes
        /// to the handlers above.
        /// </summary>
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_entityWatcher;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_modeWatcher;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_stateWatcher;
        private System.Windows.Forms.ToolTip m_tooltip;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal, not when called from
            // a finalizer, and only if the designer created it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base dispose runs in both cases.
            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConditionalSingleValueBasedLoggingRulePane));
            this.m_pnlMain = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_bxState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this.m_lblState = new System.Windows.Forms.Label();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_ckbTimeDelay = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_ckbTimeout = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_tsbTimeDelay = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
            this.m_tsbTimeout = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
            this.m_ckbCondition = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_bxCondition = new ch.AlraBex.Lantaria.Controls.LantariaConditionBox();
            this.m_lblDataEntity = new System.Windows.Forms.Label();
            this.m_lblDeltaValue = new System.Windows.Forms.Label();
            this.m_lblMode = new System.Windows.Forms.Label();
            this.m_cbxDataEntity = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_cbxMode = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_pvbDeltaValue = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_lblDescription = new System.Windows.Forms.Label();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            this.m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
            this.m_tableDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_pnlDescription = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_entityWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_modeWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_stateWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.m_pnlMain.SuspendLayout();
            this.m_tableMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbDeltaValue.Properties)).BeginInit();
            this.m_tableDescription.SuspendLayout();
            this.m_pnlDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pnlMain
            // 
            this.m_pnlMain.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.m_pnlMain.Controls.Add(this.m_tableMain);
            resources.ApplyResources(this.m_pnlMain, "m_pnlMain");
            this.m_pnlMain.Name = "m_pnlMain";
            this.m_pnlMain.UseCustomScrollBars = true;
            // 
            // m_tableMain
            // 
            resources.ApplyResources(this.m_tableMain, "m_tableMain");
            this.m_tableMain.Controls.Add(this.m_bxState, 4, 0);
            this.m_tableMain.Controls.Add(this.m_lblState, 3, 0);
            this.m_tableMain.Controls.Add(this.m_lblName, 0, 0);
            this.m_tableMain.Controls.Add(this.m_ckbTimeDelay, 0, 5);
            this.m_tableMain.Controls.Add(this.m_ckbTimeout, 3, 5);
            this.m_tableMain.Controls.Add(this.m_txtName, 1, 0);
            this.m_tableMain.Controls.Add(this.m_tsbTimeDelay, 1, 5);
            this.m_tableMain.Controls.Add(this.m_tsbTimeout, 4, 5);
            this.m_tableMain.Controls.Add(this.m_ckbCondition, 0, 3);
            this.m_tableMain.Controls.Add(this.m_bxCondition, 0, 4);
            this.m_tableMain.Controls.Add(this.m_lblDataEntity, 0, 1);
            this.m_tableMain.Controls.Add(this.m_lblDeltaValue, 0, 2);
            this.m_tableMain.Controls.Add(this.m_lblMode, 3, 1);
            this.m_tableMain.Controls.Add(this.m_cbxDataEntity, 1, 1);
            this.m_tableMain.Controls.Add(this.m_cbxMode, 4, 1);
            this.m_tableMain.Controls.Add(this.m_pvbDeltaValue, 1, 2);
            this.m_tableMain.Name = "m_tableMain";
            // 
            // m_bxState
            // 
            resources.ApplyResources(this.m_bxState, "m_bxState");
            this.m_bxState.Name = "m_bxState";
            this.m_bxState.Value = false;
            // 
            // m_lblState
            // 
            resources.ApplyResources(this.m_lblState, "m_lblState");
            this.m_lblState.Name = "m_lblState";
            // 
            // m_lblName
            // 
            resources.ApplyResources(this.m_lblName, "m_lblName");
            this.m_lblName.Name = "m_lblName";
            // 
            // m_ckbTimeDelay
            // 
            this.m_ckbTimeDelay.ButtonProperties.BorderOffset = 2;
            this.m_ckbTimeDelay.Checked = true;
            this.m_ckbTimeDelay.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.m_ckbTimeDelay, "m_ckbTimeDelay");
            this.m_ckbTimeDelay.Name = "m_ckbTimeDelay";
            this.m_ckbTimeDelay.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // m_ckbTimeout
            // 
            this.m_ckbTimeout.ButtonProperties.BorderOffset = 2;
            resources.ApplyResources(this.m_ckbTimeout, "m_ckbTimeout");
            this.m_ckbTimeout.Name = "m_ckbTimeout";
            this.m_ckbTimeout.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // m_txtName
            // 
            resources.ApplyResources(this.m_txtName, "m_txtName");
            this.m_txtName.FieldReadOnly = false;
            this.m_txtName.InformationMessage = "";
            this.m_txtName.IsForwardNavigation = false;
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.NavigationName = null;
            this.m_txtName.ReadOnly = false;
            this.m_txtName.ShowNavigation = false;
            this.m_txtName.UseDefaultLookAndFeel = true;
            this.m_txtName.UseSystemPasswordChar = false;
            // 
            // m_tsbTimeDelay
            // 
            resources.ApplyResources(this.m_tsbTimeDelay, "m_tsbTimeDelay");
            this.m_tsbTimeDelay.Name = "m_tsbTimeDelay";
            this.m_tsbTimeDelay.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // m_tsbTimeout
            // 
            resources.ApplyResources(this.m_tsbTimeout, "m_tsbTimeout");
            this.m_tsbTimeout.Name = "m_tsbTimeout";
            this.m_tsbTimeout.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // m_ckbCondition
            // 
            resources.ApplyResources(this.m_ckbCondition, "m_ckbCondition");
            this.m_ckbCondition.ButtonProperties.BorderOffset = 2;
            this.m_ckbCondition.Checked = true;
            this.m_ckbCondition.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_tableMain.SetColumnSpan(this.m_ckbCondition, 5);
            this.m_ckbCondition.Name = "m_ckbCondition";
            this.m_ckbCondition.CheckedChanged += new System.EventHandler(this.OnEnabledCheckedChanged);
            // 
            // m_bxCondition
            // 
            this.m_tableMain.SetColumnSpan(this.m_bxCondition, 5);
            this.m_bxCondition.DataEntities = null;
            resources.ApplyResources(this.m_bxCondition, "m_bxCondition");
            this.m_bxCondition.Name = "m_bxCondition";
            this.m_bxCondition.StateEntities = null;
            this.m_bxCondition.Value = null;
            // 
            // m_lblDataEntity
            // 
            resources.ApplyResources(this.m_lblDataEntity, "m_lblDataEntity");
            this.m_lblDataEntity.Name = "m_lblDataEntity";
            // 
            // m_lblDeltaValue
            // 
            resources.ApplyResources(this.m_lblDeltaValue, "m_lblDeltaValue");
            this.m_lblDeltaValue.Name = "m_lblDeltaValue";
            // 
            // m_lblMode
            // 
            resources.ApplyResources(this.m_lblMode, "m_lblMode");
            this.m_lblMode.Name = "m_lblMode";
            // 
            // m_cbxDataEntity
            // 
            resources.ApplyResources(this.m_cbxDataEntity, "m_cbxDataEntity");
            this.m_cbxDataEntity.DropDownWidth = 0;
            this.m_cbxDataEntity.Editable = false;
            this.m_cbxDataEntity.FieldReadOnly = false;
            this.m_cbxDataEntity.ImageList = null;
            this.m_cbxDataEntity.Name = "m_cbxDataEntity";
            this.m_cbxDataEntity.SelectedIndex = -1;
            this.m_cbxDataEntity.SelectedItem = null;
            this.m_cbxDataEntity.SelectedValue = null;
            this.m_cbxDataEntity.Sorted = true;
            this.m_cbxDataEntity.UseAutoDropDownWidth = true;
            this.m_cbxDataEntity.UseAutoFill = true;
            this.m_cbxDataEntity.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnDataEntityValueChanged);
            // 
            // m_cbxMode
            // 
            resources.ApplyResources(this.m_cbxMode, "m_cbxMode");
            this.m_cbxMode.DropDownWidth = 0;
            this.m_cbxMode.Editable = false;
            this.m_cbxMode.FieldReadOnly = false;
            this.m_cbxMode.ImageList = null;
            this.m_cbxMode.Name = "m_cbxMode";
            this.m_cbxMode.SelectedIndex = -1;
            this.m_cbxMode.SelectedItem = null;
            this.m_cbxMode.SelectedValue = null;
            this.m_cbxMode.Sorted = false;
            this.m_cbxMode.UseAutoDropDownWidth = true;
            this.m_cbxMode.UseAutoFill = true;
            // 
            // m_pvbDeltaValue
            // 
            this.m_pvbDeltaValue.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            resources.ApplyResources(this.m_pvbDeltaValue, "m_pvbDeltaValue");
            this.m_pvbDeltaValue.HideAngleConventionPart = false;
            this.m_pvbDeltaValue.Name = "m_pvbDeltaValue";
            this.m_pvbDeltaValue.PhysicalQuantity = null;
            this.m_pvbDeltaValue.TabStop = false;
            this.m_pvbDeltaValue.UseDefaultLookAndFeel = false;
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
            this.m_lblDescription.Name = "m_lblDescription";
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            this.m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
            this.m_txtDescription.IsCut = false;
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.SelectionNumbered = false;
            this.m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            this.m_txtDescription.Value = "";
            // 
            // m_splitter
            // 
            resources.ApplyResources(this.m_splitter, "m_splitter");
            this.m_splitter.Name = "m_splitter";
            this.m_splitter.TabStop = false;
            // 
            // m_tableDescription
            // 
            resources.ApplyResources(this.m_tableDescription, "m_tableDescription");
            this.m_tableDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tableDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tableDescription.Name = "m_tableDescription";
            // 
            // m_pnlDescription
            // 
            this.m_pnlDescription.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.m_pnlDescription.Controls.Add(this.m_tableDescription);
            resources.ApplyResources(this.m_pnlDescription, "m_pnlDescription");
            this.m_pnlDescription.Name = "m_pnlDescription";
            this.m_pnlDescription.UseCustomScrollBars = true;
            // 
            // m_entityWatcher
            // 
            this.m_entityWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnPhysicalValueDependencyChanged);
            // 
            // m_modeWatcher
            // 
            this.m_modeWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnPhysicalValueDependencyChanged);
            // 
            // m_stateWatcher
            // 
            this.m_stateWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnEnabledValueChanged);
            // 
            // m_tooltip
            // 
            this.m_tooltip.AutoPopDelay = 10000;
            this.m_tooltip.InitialDelay = 500;
            this.m_tooltip.ReshowDelay = 100;
            // 
            // ConditionalSingleValueBasedLoggingRulePane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlMain);
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_pnlDescription);
            this.Name = "ConditionalSingleValueBasedLoggingRulePane";
            this.m_pnlMain.ResumeLayout(false);
            this.m_tableMain.ResumeLayout(false);
            this.m_tableMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbDeltaValue.Properties)).EndInit();
            this.m_tableDescription.ResumeLayout(false);
            this.m_tableDescription.PerformLayout();
            this.m_pnlDescription.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

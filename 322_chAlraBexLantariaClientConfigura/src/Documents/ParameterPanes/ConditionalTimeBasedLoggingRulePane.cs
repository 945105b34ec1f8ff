/*
 * Edits a conditional, time-based logging rule in a WinForms pane. RegisterControls maps each
 * editor control to a rule property. BindParameters gives the condition editor its entity lists
 * and watches the rule's ActivationState. UnbindParameters reverses that and empties the lists.
 * UpdateEnabledStates enables controls from the activation state and the checkboxes, and it reruns
 * whenever a checkbox toggles or the watched state changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Controls.Binding;
using Nevron.UI.WinForm.Controls;

using CheckState = System.Windows.Forms.CheckState;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    public class ConditionalTimeBasedLoggingRulePane : Common.Documents.ParameterPanes.ParameterBasePane
    {
        public ConditionalTimeBasedLoggingRulePane()
        {
            // Creates the controls and wires the checkbox and watcher events to
            // UpdateEnabledStates, so this must run before any binding.
            this.InitializeComponent();
        }

        #region Overrides

        protected override void BindParameters()
        {
            base.BindParameters();

            // If no rule of this type is bound, the entity lists and the state binding are
            // skipped.
            var ctblr = this.GetObject<ConditionalTimeBasedLoggingRule>();

            if (ctblr != null)
            {
                // Entity lists for the condition editor come from the configuration root; if the
                // root is not an LantariaConfiguration the lists keep whatever they held before.
                var config = ctblr.Root as LantariaConfiguration;

                if (config != null)
                {
                    this.m_bxCondition.DataEntities = config.GetEntities<IStaticDataEntity>().Values.ToArray();
                    // Only state entities whose DataDomain is 0 are offered to the condition
                    // editor.
                    this.m_bxCondition.StateEntities = config.GetStateEntities().Where(e => e.DataDomain == 0).ToArray();
                }

                // The watcher's ValueChanged handler was hooked up in InitializeComponent, so a
                // change of ActivationState on the rule refreshes the enabled states.
                Binder.Bind(ctblr, nameof(ConfigurationNode.ActivationState), this.m_stateWatcher);
            }

            // Runs after binding so the controls match the newly bound rule's state and the
            // checkbox values.
            this.UpdateEnabledStates();
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            var ctblr = this.GetObject<ConditionalTimeBasedLoggingRule>();

            if (ctblr != null)
            {
                // Must use the same watcher as in BindParameters, otherwise it keeps reporting
                // changes from a rule that is no longer shown.
                Binder.Unbind(ctblr, nameof(ConfigurationNode.ActivationState), this.m_stateWatcher);
            }

            // The lists are reset to empty arrays rather than null, so the condition editor holds
            // no entities from the previous rule.
            this.m_bxCondition.DataEntities = new IStaticDataEntity[0];
            this.m_bxCondition.StateEntities = new ILantariaStateEntity[0];
        }

        protected override void RegisterControls()
        {
            var type = typeof(ConditionalTimeBasedLoggingRule);
            this.ControlsManager.RegisterControl(this.m_txtName, "Name", type, Common.ControlsManagement.BindingType.ReadWrite, this.ReadWriteLantariaRoles);
            this.ControlsManager.RegisterControl(this.m_txtDescription, "Description", type, Common.ControlsManagement.BindingType.ReadWrite, this.ReadWriteLantariaRoles);
            // The State box accepts one more role than the other controls: the default value of
            // the role enum is appended to the read-write roles.
            this.ControlsManager.RegisterControl(this.m_bxState, "State", type, Common.ControlsManagement.BindingType.ReadWrite, this.ReadWriteLantariaRoles.Concat(new[] { default(AccessRights.LantariaAccessRightsDefinitions.LantariaRole) }).ToArray());
            this.ControlsManager.RegisterControl(this.m_tsbLoggingRate, "LoggingRate", type, Common.ControlsManagement.BindingType.ReadWrite, this.ReadWriteLantariaRoles);
            this.ControlsManager.RegisterControl(this.m_bxCondition, "Condition", type, Common.ControlsManagement.BindingType.ReadWrite, this.ReadWriteLantariaRoles);
            this.ControlsManager.RegisterControl(this.m_ckbCondition, "UseCondition", type, Common.ControlsManagement.BindingType.ReadWrite, this.ReadWriteLantariaRoles);
            this.ControlsManager.RegisterControl(this.m_tsbTimeDelay, "TimeDelay", type, Common.ControlsManagement.BindingType.ReadWrite, this.ReadWriteLantariaRoles);
            this.ControlsManager.RegisterControl(this.m_ckbTimeDelay, "UseTimeDelay", type, Common.ControlsManagement.BindingType.ReadWrite, this.ReadWriteLantariaRoles);
            this.ControlsManager.RegisterControl(this.m_tsbTimeout, "Timeout", type, Common.ControlsManagement.BindingType.ReadWrite, this.ReadWriteLantariaRoles);
            this.ControlsManager.RegisterControl(this.m_ckbTimeout, "UseTimeout", type, Common.ControlsManagement.BindingType.ReadWrite, this.ReadWriteLantariaRoles);
            this.ControlsManager.RegisterControl(this.m_tsbPostLogging, "PostLoggingTime", type, Common.ControlsManagement.BindingType.ReadWrite, this.ReadWriteLantariaRoles);
            this.ControlsManager.RegisterControl(this.m_ckbPostLogging, "UsePostLoggingTime", type, Common.ControlsManagement.BindingType.ReadWrite, this.ReadWriteLantariaRoles);
            this.ControlsManager.RegisterControl(this.m_tsbPreLogging, "PreLoggingTime", type, Common.ControlsManagement.BindingType.ReadWrite, this.ReadWriteLantariaRoles);
            this.ControlsManager.RegisterControl(this.m_ckbPreLogging, "UsePreLoggingTime", type, Common.ControlsManagement.BindingType.ReadWrite, this.ReadWriteLantariaRoles);
        }
        #endregion

        #region State Handling

        private void UpdateEnabledStates()
        {
            // If no DataStorageRule is bound, every control keeps its current enabled state.
            var ctblr = this.GetObject<DataStorageRule>();
            if (ctblr != null)
            {
                // The state box is locked only when both NotActive and Disabled are set. With
                // NotActive alone, readOnly is false and the box stays enabled.
                var readOnly = (ctblr.ActivationState & (ActivationState.NotActive | ActivationState.Disabled)) == (ActivationState.NotActive | ActivationState.Disabled);
                UpdateEnabledState(this.m_lblState, !readOnly);
                UpdateEnabledState(this.m_bxState, !readOnly);

                // All other editing requires the Active flag; with only NotActive or Disabled set,
                // every control below is disabled.
                var userCanEdit = ((ctblr.ActivationState & ActivationState.Active) == ActivationState.Active);
                UpdateEnabledState(this.m_txtName, userCanEdit);
                UpdateEnabledState(this.m_lblName, userCanEdit);
                UpdateEnabledState(this.m_tsbLoggingRate, userCanEdit);
                UpdateEnabledState(this.m_lblLoggingRate, userCanEdit);
                UpdateEnabledState(this.m_txtDescription, userCanEdit);
                UpdateEnabledState(this.m_lblDescription, userCanEdit);
                UpdateEnabledState(this.m_ckbCondition, userCanEdit);
                // Enabling cascades in three levels: Active, then the condition checkbox, then
                // each option's own checkbox. For example, if the rule is Active, Condition is
                // checked and Timeout is unchecked, the Timeout checkbox is enabled but its time
                // span box is disabled.
                var condition = userCanEdit && this.m_ckbCondition.Checked;
                UpdateEnabledState(this.m_bxCondition, condition);
                UpdateEnabledState(this.m_ckbTimeDelay, condition);
                UpdateEnabledState(this.m_ckbTimeout, condition);
                UpdateEnabledState(this.m_ckbPreLogging, condition);
                UpdateEnabledState(this.m_ckbPostLogging, condition);
                UpdateEnabledState(this.m_tsbTimeDelay, condition && this.m_ckbTimeDelay.Checked);
                UpdateEnabledState(this.m_tsbTimeout, condition && this.m_ckbTimeout.Checked);
                UpdateEnabledState(this.m_tsbPreLogging, condition && this.m_ckbPreLogging.Checked);
                UpdateEnabledState(this.m_tsbPostLogging, condition && this.m_ckbPostLogging.Checked);
            }
        }

        /// <summary>
        /// Shared by all five checkboxes, since any one of them can change which time span boxes or
        /// condition controls are usable.
        /// </summary>
        private void OnEnabledCheckedChanged(object sender, EventArgs e)
        {
            this.UpdateEnabledStates();
        }

        /// <summary>
        /// Called by the state watcher when the bound rule's ActivationState changes.
        /// </summary>
        private void OnEnabledValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            this.UpdateEnabledStates();
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Disposes the designer container before the base pane's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The Condition and TimeDelay checkboxes start checked and the others start unchecked;
        /// binding later replaces these values. The condition checkbox and the condition box each
        /// span 5 table columns, rows 2 and 3.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ConditionalTimeBasedLoggingRulePane));
            this.m_pnlMain = new NUIPanel();
            this.m_tableMain = new TableLayoutPanel();
            this.m_tsbPostLogging = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
            this.m_tsbPreLogging = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
            this.m_bxState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this.m_lblState = new Label();
            this.m_ckbPostLogging = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_ckbPreLogging = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_lblLoggingRate = new Label();
            this.m_tsbLoggingRate = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
            this.m_lblName = new Label();
            this.m_ckbTimeDelay = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_ckbTimeout = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_tsbTimeDelay = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
            this.m_tsbTimeout = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
            this.m_ckbCondition = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_bxCondition = new ch.AlraBex.Lantaria.Controls.LantariaConditionBox();
            this.m_tableDescription = new TableLayoutPanel();
            this.m_lblDescription = new Label();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            this.m_splitter = new NSplitter();
            this.m_pnlDescription = new NUIPanel();
            this.m_stateWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_pnlMain.SuspendLayout();
            this.m_tableMain.SuspendLayout();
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
            this.m_tableMain.Controls.Add(this.m_tsbPostLogging, 4, 6);
            this.m_tableMain.Controls.Add(this.m_tsbPreLogging, 1, 6);
            this.m_tableMain.Controls.Add(this.m_bxState, 4, 0);
            this.m_tableMain.Controls.Add(this.m_lblState, 3, 0);
            this.m_tableMain.Controls.Add(this.m_ckbPostLogging, 3, 6);
            this.m_tableMain.Controls.Add(this.m_ckbPreLogging, 0, 6);
            this.m_tableMain.Controls.Add(this.m_lblLoggingRate, 0, 1);
            this.m_tableMain.Controls.Add(this.m_tsbLoggingRate, 1, 1);
            this.m_tableMain.Controls.Add(this.m_lblName, 0, 0);
            this.m_tableMain.Controls.Add(this.m_ckbTimeDelay, 0, 4);
            this.m_tableMain.Controls.Add(this.m_ckbTimeout, 3, 4);
            this.m_tableMain.Controls.Add(this.m_txtName, 1, 0);
            this.m_tableMain.Controls.Add(this.m_tsbTimeDelay, 1, 4);
            this.m_tableMain.Controls.Add(this.m_tsbTimeout, 4, 4);
            this.m_tableMain.Controls.Add(this.m_ckbCondition, 0, 2);
            this.m_tableMain.Controls.Add(this.m_bxCondition, 0, 3);
            this.m_tableMain.Name = "m_tableMain";
            // 
            // m_tsbPostLogging
            // 
            resources.ApplyResources(this.m_tsbPostLogging, "m_tsbPostLogging");
            this.m_tsbPostLogging.Name = "m_tsbPostLogging";
            this.m_tsbPostLogging.Value = TimeSpan.Parse("00:00:00");
            // 
            // m_tsbPreLogging
            // 
            resources.ApplyResources(this.m_tsbPreLogging, "m_tsbPreLogging");
            this.m_tsbPreLogging.Name = "m_tsbPreLogging";
            this.m_tsbPreLogging.Value = TimeSpan.Parse("00:00:00");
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
            // m_ckbPostLogging
            // 
            this.m_ckbPostLogging.ButtonProperties.BorderOffset = 2;
            resources.ApplyResources(this.m_ckbPostLogging, "m_ckbPostLogging");
            this.m_ckbPostLogging.Name = "m_ckbPostLogging";
            this.m_ckbPostLogging.CheckedChanged += new EventHandler(this.OnEnabledCheckedChanged);
            // 
            // m_ckbPreLogging
            // 
            this.m_ckbPreLogging.ButtonProperties.BorderOffset = 2;
            resources.ApplyResources(this.m_ckbPreLogging, "m_ckbPreLogging");
            this.m_ckbPreLogging.Name = "m_ckbPreLogging";
            this.m_ckbPreLogging.CheckedChanged += new EventHandler(this.OnEnabledCheckedChanged);
            // 
            // m_lblLoggingRate
            // 
            resources.ApplyResources(this.m_lblLoggingRate, "m_lblLoggingRate");
            this.m_lblLoggingRate.Name = "m_lblLoggingRate";
            // 
            // m_tsbLoggingRate
            // 
            resources.ApplyResources(this.m_tsbLoggingRate, "m_tsbLoggingRate");
            this.m_tsbLoggingRate.Name = "m_tsbLoggingRate";
            this.m_tsbLoggingRate.Value = TimeSpan.Parse("00:00:00");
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
            this.m_ckbTimeDelay.CheckState = CheckState.Checked;
            resources.ApplyResources(this.m_ckbTimeDelay, "m_ckbTimeDelay");
            this.m_ckbTimeDelay.Name = "m_ckbTimeDelay";
            this.m_ckbTimeDelay.CheckedChanged += new EventHandler(this.OnEnabledCheckedChanged);
            // 
            // m_ckbTimeout
            // 
            this.m_ckbTimeout.ButtonProperties.BorderOffset = 2;
            resources.ApplyResources(this.m_ckbTimeout, "m_ckbTimeout");
            this.m_ckbTimeout.Name = "m_ckbTimeout";
            this.m_ckbTimeout.CheckedChanged += new EventHandler(this.OnEnabledCheckedChanged);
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
            this.m_tsbTimeDelay.Value = TimeSpan.Parse("00:00:00");
            // 
            // m_tsbTimeout
            // 
            resources.ApplyResources(this.m_tsbTimeout, "m_tsbTimeout");
            this.m_tsbTimeout.Name = "m_tsbTimeout";
            this.m_tsbTimeout.Value = TimeSpan.Parse("00:00:00");
            // 
            // m_ckbCondition
            // 
            resources.ApplyResources(this.m_ckbCondition, "m_ckbCondition");
            this.m_ckbCondition.ButtonProperties.BorderOffset = 2;
            this.m_ckbCondition.Checked = true;
            this.m_ckbCondition.CheckState = CheckState.Checked;
            this.m_tableMain.SetColumnSpan(this.m_ckbCondition, 5);
            this.m_ckbCondition.Name = "m_ckbCondition";
            this.m_ckbCondition.CheckedChanged += new EventHandler(this.OnEnabledCheckedChanged);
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
            // m_tableDescription
            // 
            resources.ApplyResources(this.m_tableDescription, "m_tableDescription");
            this.m_tableDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tableDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tableDescription.Name = "m_tableDescription";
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
            // m_pnlDescription
            // 
            this.m_pnlDescription.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.m_pnlDescription.Controls.Add(this.m_tableDescription);
            resources.ApplyResources(this.m_pnlDescription, "m_pnlDescription");
            this.m_pnlDescription.Name = "m_pnlDescription";
            this.m_pnlDescription.UseCustomScrollBars = true;
            // 
            // m_stateWatcher
            // 
            this.m_stateWatcher.ValueChanged += this.OnEnabledValueChanged;
            // 
            // ConditionalTimeBasedLoggingRulePane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlMain);
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_pnlDescription);
            this.Name = "ConditionalTimeBasedLoggingRulePane";
            this.m_pnlMain.ResumeLayout(false);
            this.m_tableMain.ResumeLayout(false);
            this.m_tableMain.PerformLayout();
            this.m_tableDescription.ResumeLayout(false);
            this.m_tableDescription.PerformLayout();
            this.m_pnlDescription.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private NUIPanel m_pnlMain;
        private TableLayoutPanel m_tableMain;
        private TableLayoutPanel m_tableDescription;
        private Label m_lblDescription;
        private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox m_txtDescription;
        private NSplitter m_splitter;
        private NUIPanel m_pnlDescription;
        private Label m_lblName;
        private ch.AlraBex.Lantaria.Controls.LantariaCheckBox m_ckbTimeDelay;
        private ch.AlraBex.Lantaria.Controls.LantariaCheckBox m_ckbTimeout;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtName;
        private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tsbTimeDelay;
        private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tsbTimeout;
        private ch.AlraBex.Lantaria.Controls.LantariaCheckBox m_ckbCondition;
        private ch.AlraBex.Lantaria.Controls.LantariaConditionBox m_bxCondition;
        private Label m_lblLoggingRate;
        private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tsbLoggingRate;
        private ch.AlraBex.Lantaria.Controls.LantariaCheckBox m_ckbPreLogging;
        private ch.AlraBex.Lantaria.Controls.LantariaCheckBox m_ckbPostLogging;
        private Label m_lblState;
        private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_bxState;
        /// <summary>
        /// Bridges the rule's ActivationState binding to UpdateEnabledStates through its
        /// ValueChanged event.
        /// </summary>
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_stateWatcher;
        private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tsbPostLogging;
        private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tsbPreLogging;
    }
}

/*
 * Shows and edits a DMS relay's settings in a WinForms pane: name, description, enabled state,
 * relay number, input entity, the two normally energized choices and latching. The constructor
 * sets up the controls and builds one selection dialog that is reused for every relay bound later.
 * RegisterControls ties each control to a resource key, and BindParameters fills the relay-number
 * list and the dialog's candidate inputs from the bound relay before the base binding runs.
 * UnbindParameters calls the base first and then empties the dialog's items. Input candidates are
 * the active entities of the relay's module or measurement block, and alarm limit entities are
 * kept only when their limit is enabled.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Forms;
using AccessRightsDefinitions = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes
{
    [ToolboxItem(false)]
    public class DmsRelayPane : ParameterBasePane
    {
        #region  Construction and Destruction

        public DmsRelayPane()
        {
            InitializeComponent();

            // Relay ids are stored from zero but shown from one with invariant digits, so a stored
            // id of 0 is listed as "1" and 7 as "8".
            m_cbxRelayId.Initialize<int>(x => (x + 1).ToString(System.Globalization.CultureInfo.InvariantCulture));

            // The dialog is built once and stored in a readonly field. Each bind or unbind
            // replaces only its model's Items.
            m_inputsDialog = BuildSelectionTreeListDialog();
            m_inputsDialog.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Relay_InputSelectionBoxTitle;
            // The box formats a chosen entity as hierarchy, separator and name through
            // ToHierarchicalString.
            m_inputselInput.Initialize<IBooleanEntity>(ToHierarchicalString);
            m_inputselInput.Properties.Dialog = m_inputsDialog;

            // The two radio buttons get opposite values: false here and true for m_rdoNE.
            m_rdoNDE.Initialize(false);
            m_rdoNE.Initialize(true);
        }

        #endregion

        #region  Base Overrides

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, nameof(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigurationNodeBase_Name_DisplayedName));
            ControlsManager.RegisterControl(m_txtDescription, nameof(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigurationNodeBase_Description_DisplayedName));
            // This is the only registration that passes role arguments: Admin and the enum's
            // default value.
            ControlsManager.RegisterControl(m_edbState, nameof(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ConfigurationNodeBase_Disabled_DisplayedName), AccessRightsDefinitions.LantariaRole.Admin, default(AccessRightsDefinitions.LantariaRole));
            ControlsManager.RegisterControl(m_cbxRelayId, nameof(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Relay_RelayId_DisplayedName));
            ControlsManager.RegisterControl(m_inputselInput, nameof(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Relay_InputAlarm_DisplayedName));
            ControlsManager.RegisterControl(m_rdoNDE, nameof(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Relay_NormallyDeEnergized_DisplayedName));
            // This uses the same resource key as m_rdoNDE. The two buttons differ only in the
            // value each was given in the constructor.
            ControlsManager.RegisterControl(m_rdoNE, nameof(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Relay_NormallyDeEnergized_DisplayedName));
            ControlsManager.RegisterControl(m_cbLatched, nameof(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Relay_Latch_DisplayedName));
        }

        /// <summary>
        /// The relay-number items and the dialog's candidates are filled before
        /// base.BindParameters. The input text and the state index are set by hand here.
        /// </summary>
        protected override void BindParameters()
        {
            var dmsRelay = GetObject<DmsRelay>();

            PopulateSelectionTreeListDialog(dmsRelay);
            PopulateCbxRelayId(dmsRelay);

            // A relay with no input shows empty text. Otherwise only the plain Name is shown, not
            // the hierarchical form.
            m_inputselInput.Text = dmsRelay.Input != null ? dmsRelay.Input.Name : string.Empty;
            // Index 1 means disabled and index 0 means enabled.
            m_edbState.SelectedIndex = dmsRelay.IsDisabled ? 1 : 0;

            base.BindParameters();
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();
            // Passing null goes through the no-module branch, which leaves the dialog with an
            // empty item array.
            PopulateSelectionTreeListDialog(null);
        }

        #endregion

        #region Private Methods

        private static SelectionTreeListDialog BuildSelectionTreeListDialog()
        {
            var selectionTreeListDialog = new SelectionTreeListDialog();
            // The model is created with the dialog itself as its argument.
            selectionTreeListDialog.Model = new BooleanEntitySelectionTreeListModel<IBooleanEntity>(selectionTreeListDialog);
            return selectionTreeListDialog;
        }

        /// <summary>
        /// The id list is filled only while the combo is empty, so later binds keep the ids from
        /// the first relay bound to this pane. The selected value is set on every call.
        /// </summary>
        private void PopulateCbxRelayId(DmsRelay relay)
        {
            var relaysIds = new int[0];

            if (m_cbxRelayId.Properties.Items.Count == 0)
            {
                // Only DmsXtranRelay and DmsXmsiRelay supply their static RelayIds. Any other
                // relay type leaves the combo with no items.
                if (relay is DmsXtranRelay)
                {
                    relaysIds = DmsXtranRelay.RelayIds;
                }
                else if (relay is DmsXmsiRelay)
                {
                    relaysIds = DmsXmsiRelay.RelayIds;
                }

                m_cbxRelayId.SetItems(relaysIds);
            }
            m_cbxRelayId.SelectedValue = relay.RelayId;
        }

        private void PopulateSelectionTreeListDialog(DmsRelay relay)
        {
            List<IBooleanEntity> inputs;
            // With no relay, or a relay with no module, the candidate list is empty.
            if (relay != null && relay.Module != null)
            {
                inputs = new List<IBooleanEntity>();
                // Entities come from the measurement block only when the relay supports that scope
                // and a block exists. Otherwise they come from the whole module. Both paths filter
                // with relay.IsSupportedForInput and append to inputs.
                if (relay.IsMeasurementBlockScopeSupported && relay.Module.MeasurementBlock != null)
                {
                    relay.Module.MeasurementBlock.GetBooleanEntities<IBooleanEntity>(inputs, relay.IsSupportedForInput);
                }
                else
                {
                    relay.Module.GetBooleanEntities<IBooleanEntity>(inputs, relay.IsSupportedForInput);
                }
            }
            else
            {
                inputs = new List<IBooleanEntity>(0);
            }

            var items = new List<IBooleanEntity>();

            // Active entities that are not alarm entities go in first, in source order. Alarm
            // entities follow after them.
            items.AddRange(inputs.Where(input => input.IsActive && (!(input is DmsAlarmBooleanEntity))));

            //Check each alarm input to see wether it is defined or not
            foreach (DmsAlarmBooleanEntity alarmEntity in inputs.Where(input => input.IsActive && (input is DmsAlarmBooleanEntity)))
            {
                // Each limit kind is checked against the matching limit on the alarm, which is
                // cast to DmsXtranFixedLimitsAlarmBase. For example, AlertMinusLimit checks
                // AlarmMinusLimit. Any other Limit value drops the entity.
                switch (alarmEntity.Limit)
                {
                    case AlarmBooleanEntityLimit.DangerMinusLimit:
                        if (!((DmsXtranFixedLimitsAlarmBase)alarmEntity.Alarm).DangerMinusLimit.IsDisabled)
                        {
                            items.Add(alarmEntity);
                        }
                        break;
                    case AlarmBooleanEntityLimit.AlertMinusLimit:
                        if (!((DmsXtranFixedLimitsAlarmBase)alarmEntity.Alarm).AlarmMinusLimit.IsDisabled)
                        {
                            items.Add(alarmEntity);
                        }
                        break;
                    case AlarmBooleanEntityLimit.AlertPlusLimit:
                        if (!((DmsXtranFixedLimitsAlarmBase)alarmEntity.Alarm).AlarmPlusLimit.IsDisabled)
                        {
                            items.Add(alarmEntity);
                        }
                        break;
                    case AlarmBooleanEntityLimit.DangerPlusLimit:
                        if (!((DmsXtranFixedLimitsAlarmBase)alarmEntity.Alarm).DangerPlusLimit.IsDisabled)
                        {
                            items.Add(alarmEntity);
                        }
                        break;
                    default:
                        break;
                }
            }

            ((BooleanEntitySelectionTreeListModel<IBooleanEntity>)m_inputsDialog.Model).Items = items.ToArray();
        }

        /// <summary>
        /// A null entity gives an empty string. Otherwise the node's hardware-view hierarchy, the
        /// separator resource and the entity name fill the display format. The hierarchy out value
        /// is not used.
        /// </summary>
        private static string ToHierarchicalString(IBooleanEntity booleanEntity)
        {
            if (booleanEntity == null)
            {
                return string.Empty;
            }

            IEnumerable<IConfigurationNode> hierarchy;
            return string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Channel_NameDisplayFormat, booleanEntity.ConfigurationNode.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out hierarchy), global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NameSeparator, booleanEntity.Name);
        }

        #endregion
        #region  Component Designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here before the base call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            this.m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxRelayId = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_lblRelayId = new System.Windows.Forms.Label();
            this.m_lblRelayInput = new System.Windows.Forms.Label();
            this.m_inputselInput = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox();
            this.m_rdoNDE = new ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton();
            this.m_rdoNE = new ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton();
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblState = new System.Windows.Forms.Label();
            this.m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_cbLatched = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox();
            this.m_lblActivated = new System.Windows.Forms.Label();
            this.m_tlpDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).BeginInit();
            this.m_tlpMain.SuspendLayout();
            this.m_tlpLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxRelayId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_inputselInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rdoNDE.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rdoNE.Properties)).BeginInit();
            this.m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbLatched.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tlpDescription
            // 
            this.m_tlpDescription.ColumnCount = 1;
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tlpDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tlpDescription.Location = new System.Drawing.Point(10, 340);
            this.m_tlpDescription.Name = "m_tlpDescription";
            this.m_tlpDescription.RowCount = 2;
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.Size = new System.Drawing.Size(420, 100);
            this.m_tlpDescription.TabIndex = 13;
            // 
            // m_lblDescription
            // 
            this.m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDescription.Location = new System.Drawing.Point(3, 3);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(414, 18);
            this.m_lblDescription.TabIndex = 0;
            this.m_lblDescription.Text = "Description:";
            // 
            // m_txtDescription
            // 
            this.m_txtDescription.BindingPropertyName = null;
            this.m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtDescription.EditValue = "";
            this.m_txtDescription.Location = new System.Drawing.Point(2, 27);
            this.m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.Size = new System.Drawing.Size(415, 72);
            this.m_txtDescription.TabIndex = 1;
            this.m_txtDescription.UseOptimizedRendering = true;
            // 
            // m_splitterDescription
            // 
            this.m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_splitterDescription.Location = new System.Drawing.Point(10, 335);
            this.m_splitterDescription.MinExtra = 305;
            this.m_splitterDescription.MinSize = 40;
            this.m_splitterDescription.Name = "m_splitterDescription";
            this.m_splitterDescription.Size = new System.Drawing.Size(420, 5);
            this.m_splitterDescription.TabIndex = 14;
            this.m_splitterDescription.TabStop = false;
            // 
            // m_tlpMain
            // 
            this.m_tlpMain.ColumnCount = 3;
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpMain.Controls.Add(this.m_tlpLeft, 0, 0);
            this.m_tlpMain.Controls.Add(this.m_tlpRight, 2, 0);
            this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMain.Location = new System.Drawing.Point(10, 10);
            this.m_tlpMain.Name = "m_tlpMain";
            this.m_tlpMain.RowCount = 4;
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Size = new System.Drawing.Size(420, 325);
            this.m_tlpMain.TabIndex = 15;
            // 
            // m_tlpLeft
            // 
            this.m_tlpLeft.ColumnCount = 2;
            this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpLeft.Controls.Add(this.m_cbxRelayId, 1, 1);
            this.m_tlpLeft.Controls.Add(this.m_lblName, 0, 0);
            this.m_tlpLeft.Controls.Add(this.m_txtName, 1, 0);
            this.m_tlpLeft.Controls.Add(this.m_lblRelayId, 0, 1);
            this.m_tlpLeft.Controls.Add(this.m_lblRelayInput, 0, 3);
            this.m_tlpLeft.Controls.Add(this.m_inputselInput, 1, 3);
            this.m_tlpLeft.Controls.Add(this.m_rdoNDE, 0, 5);
            this.m_tlpLeft.Controls.Add(this.m_rdoNE, 0, 6);
            this.m_tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tlpLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpLeft.Name = "m_tlpLeft";
            this.m_tlpLeft.RowCount = 7;
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpLeft.Size = new System.Drawing.Size(200, 160);
            this.m_tlpLeft.TabIndex = 25;
            // 
            // m_cbxRelayId
            // 
            this.m_cbxRelayId.BindingPropertyName = null;
            this.m_cbxRelayId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxRelayId.Location = new System.Drawing.Point(72, 27);
            this.m_cbxRelayId.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxRelayId.Name = "m_cbxRelayId";
            this.m_cbxRelayId.Properties.AutoComplete = false;
            this.m_cbxRelayId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxRelayId.SelectedValue = null;
            this.m_cbxRelayId.Size = new System.Drawing.Size(125, 20);
            this.m_cbxRelayId.TabIndex = 39;
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblName.Location = new System.Drawing.Point(3, 0);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(64, 24);
            this.m_lblName.TabIndex = 0;
            this.m_lblName.Text = "Name:";
            this.m_lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtName
            // 
            this.m_txtName.BindingPropertyName = null;
            this.m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtName.Location = new System.Drawing.Point(72, 3);
            this.m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(125, 20);
            this.m_txtName.TabIndex = 4;
            // 
            // m_lblRelayId
            // 
            this.m_lblRelayId.AutoSize = true;
            this.m_lblRelayId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblRelayId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblRelayId.Location = new System.Drawing.Point(3, 24);
            this.m_lblRelayId.Name = "m_lblRelayId";
            this.m_lblRelayId.Size = new System.Drawing.Size(64, 24);
            this.m_lblRelayId.TabIndex = 2;
            this.m_lblRelayId.Text = "Relay ID:";
            this.m_lblRelayId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblRelayInput
            // 
            this.m_lblRelayInput.AutoSize = true;
            this.m_lblRelayInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblRelayInput.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblRelayInput.Location = new System.Drawing.Point(3, 68);
            this.m_lblRelayInput.Name = "m_lblRelayInput";
            this.m_lblRelayInput.Size = new System.Drawing.Size(64, 24);
            this.m_lblRelayInput.TabIndex = 27;
            this.m_lblRelayInput.Text = "Relay Input:";
            this.m_lblRelayInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_inputselInput
            // 
            this.m_inputselInput.BindingPropertyName = null;
            this.m_inputselInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_inputselInput.EditValue = "";
            this.m_inputselInput.Location = new System.Drawing.Point(73, 71);
            this.m_inputselInput.Name = "m_inputselInput";
            this.m_inputselInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_inputselInput.Size = new System.Drawing.Size(124, 20);
            this.m_inputselInput.TabIndex = 29;
            // 
            // m_rdoNDE
            // 
            this.m_rdoNDE.BindingPropertyName = null;
            this.m_tlpLeft.SetColumnSpan(this.m_rdoNDE, 2);
            this.m_rdoNDE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rdoNDE.Location = new System.Drawing.Point(0, 115);
            this.m_rdoNDE.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_rdoNDE.Name = "m_rdoNDE";
            this.m_rdoNDE.Properties.Caption = "Latching Relays are Normally De-energized";
            this.m_rdoNDE.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_rdoNDE.Size = new System.Drawing.Size(197, 19);
            this.m_rdoNDE.TabIndex = 40;
            // 
            // m_rdoNE
            // 
            this.m_rdoNE.BindingPropertyName = null;
            this.m_tlpLeft.SetColumnSpan(this.m_rdoNE, 2);
            this.m_rdoNE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rdoNE.Location = new System.Drawing.Point(0, 139);
            this.m_rdoNE.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_rdoNE.Name = "m_rdoNE";
            this.m_rdoNE.Properties.Caption = "Latching Relay are Normally Energized";
            this.m_rdoNE.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_rdoNE.Size = new System.Drawing.Size(197, 19);
            this.m_rdoNE.TabIndex = 41;
            // 
            // m_tlpRight
            // 
            this.m_tlpRight.ColumnCount = 2;
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpRight.Controls.Add(this.m_lblState, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_edbState, 1, 0);
            this.m_tlpRight.Controls.Add(this.m_cbLatched, 1, 5);
            this.m_tlpRight.Controls.Add(this.m_lblActivated, 0, 5);
            this.m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpRight.Location = new System.Drawing.Point(220, 0);
            this.m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpRight.Name = "m_tlpRight";
            this.m_tlpRight.RowCount = 7;
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.Size = new System.Drawing.Size(200, 160);
            this.m_tlpRight.TabIndex = 26;
            // 
            // m_lblState
            // 
            this.m_lblState.AutoSize = true;
            this.m_lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblState.Location = new System.Drawing.Point(3, 0);
            this.m_lblState.Name = "m_lblState";
            this.m_lblState.Size = new System.Drawing.Size(49, 24);
            this.m_lblState.TabIndex = 21;
            this.m_lblState.Text = "Status:";
            this.m_lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_edbState
            // 
            this.m_edbState.BindingPropertyName = null;
            this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbState.EditValue = false;
            this.m_edbState.Location = new System.Drawing.Point(57, 3);
            this.m_edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Properties.AutoComplete = false;
            this.m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbState.Properties.DropDownRows = 2;
            this.m_edbState.SelectedValue = false;
            this.m_edbState.Size = new System.Drawing.Size(140, 20);
            this.m_edbState.TabIndex = 22;
            // 
            // m_cbLatched
            // 
            this.m_cbLatched.BindingPropertyName = null;
            this.m_cbLatched.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbLatched.Location = new System.Drawing.Point(55, 115);
            this.m_cbLatched.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_cbLatched.Name = "m_cbLatched";
            this.m_cbLatched.Properties.Caption = "";
            this.m_cbLatched.Size = new System.Drawing.Size(142, 19);
            this.m_cbLatched.TabIndex = 23;
            // 
            // m_lblActivated
            // 
            this.m_lblActivated.AutoSize = true;
            this.m_lblActivated.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblActivated.Location = new System.Drawing.Point(3, 112);
            this.m_lblActivated.Name = "m_lblActivated";
            this.m_lblActivated.Size = new System.Drawing.Size(49, 24);
            this.m_lblActivated.TabIndex = 24;
            this.m_lblActivated.Text = "Latched:";
            this.m_lblActivated.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DmsRelayPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMain);
            this.Controls.Add(this.m_splitterDescription);
            this.Controls.Add(this.m_tlpDescription);
            this.MinimumSize = new System.Drawing.Size(440, 450);
            this.Name = "DmsRelayPane";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(440, 450);
            this.m_tlpDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).EndInit();
            this.m_tlpMain.ResumeLayout(false);
            this.m_tlpLeft.ResumeLayout(false);
            this.m_tlpLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxRelayId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_inputselInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rdoNDE.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rdoNE.Properties)).EndInit();
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbLatched.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Private Non-Serialized Fields

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel m_tlpDescription;

        private DevExpress.XtraEditors.LabelControl m_lblDescription;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_txtDescription;
        private DevExpress.XtraEditors.SplitterControl m_splitterDescription;
        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private System.Windows.Forms.TableLayoutPanel m_tlpLeft;

        private Label m_lblName;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtName;

        private Label m_lblRelayId;

        private Label m_lblRelayInput;
        private System.Windows.Forms.TableLayoutPanel m_tlpRight;

        private Label m_lblState;

        /// <summary>
        /// Its SelectedIndex is set directly in BindParameters: 0 for enabled and 1 for disabled.
        /// </summary>
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbState;

        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox m_cbLatched;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox m_inputselInput;
        /// <summary>
        /// Items are zero-based relay ids, filled once by PopulateCbxRelayId.
        /// </summary>
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxRelayId;
        /// <summary>
        /// The same instance is assigned to m_inputselInput.Properties.Dialog. Its model is cast
        /// back to BooleanEntitySelectionTreeListModel whenever the items are replaced.
        /// </summary>
        private readonly ch.AlraBex.Lantaria.Forms.SelectionTreeListDialog m_inputsDialog;
        private System.Windows.Forms.Label m_lblActivated;
        
        #endregion

        /// <summary>
        /// It is set up with false in the constructor and sits in row 5 of the left table.
        /// </summary>
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton m_rdoNDE;
        /// <summary>
        /// It is set up with true in the constructor and sits in row 6 of the left table.
        /// </summary>
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton.LantariaRadioButton m_rdoNE;
    }
}

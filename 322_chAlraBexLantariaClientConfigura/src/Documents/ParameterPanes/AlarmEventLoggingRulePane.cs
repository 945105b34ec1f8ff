/*
 * Edits an AlarmEventLoggingRule in a WinForms pane built on ParameterBasePane. The constructor
 * pairs radio buttons with enum values and tags each severity check box with its SeverityLevel.
 * BindParameters sets the severity captions and icons, binds scope, pre and post modes and
 * retention count through Binder, and then ticks the check boxes from rule.Severities. The check
 * boxes are not bound through Binder: OnSeverityCheckedChanged adds or removes the severity on the
 * rule itself, and the shared _isBinding flag keeps it from writing while binding or unbinding is
 * in progress.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;

using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    public class AlarmEventLoggingRulePane : ParameterBasePane
    {
        /// <summary>
        /// Each group maps its buttons to enum values by position, so the button array and the
        /// value array passed in the constructor must keep the same order and length.
        /// </summary>
        private readonly LantariaRadioButtonBindableGroup<NRadioButton, LoggingRuleScope> _loggingScopeBindableGroup;
        private readonly LantariaRadioButtonBindableGroup<NRadioButton, AlarmEventLoggingRuleDurationMode> _preLoggingModeBindableGroup;
        /// <summary>
        /// The post group offers only None and Specified; the Maximum mode has no button here,
        /// unlike the pre group.
        /// </summary>
        private readonly LantariaRadioButtonBindableGroup<NRadioButton, AlarmEventLoggingRuleDurationMode> _postLoggingModeBindableGroup;

        /// <summary>
        /// Ordered Severity4 down to Severity0, which matches the top-to-bottom rows the designer
        /// gives the boxes.
        /// </summary>
        private readonly NCheckBox[] _checkBoxes;

        /// <summary>
        /// True while BindParameters or UnbindParameters runs, so CheckedChanged events raised by
        /// filling the boxes are not taken as user edits.
        /// </summary>
        private bool _isBinding;

        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlMain;
        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private System.Windows.Forms.Label m_lblName;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtName;
        private System.Windows.Forms.Label m_lblState;
        private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_bxState;
        private Nevron.UI.WinForm.Controls.NSplitter m_splitter;
        private System.Windows.Forms.TableLayoutPanel m_tlpDescription;
        private System.Windows.Forms.Label m_lblDescription;
        private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox m_txtDescription;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlDescription;
        private System.Windows.Forms.TableLayoutPanel m_tlpState;
        private System.Windows.Forms.TableLayoutPanel m_tlpName;
        private Nevron.UI.WinForm.Controls.NGroupBox m_grpSeverities;
        private Nevron.UI.WinForm.Controls.NGroupBox m_grpPreLoggingDuration;
        private Nevron.UI.WinForm.Controls.NGroupBox m_grpLoggingScope;
        private System.Windows.Forms.TableLayoutPanel m_tlpSeverities;
        private Nevron.UI.WinForm.Controls.NCheckBox m_ckbSeverity0;
        private Nevron.UI.WinForm.Controls.NCheckBox m_ckbSeverity1;
        private Nevron.UI.WinForm.Controls.NCheckBox m_ckbSeverity2;
        private Nevron.UI.WinForm.Controls.NCheckBox m_ckbSeverity3;
        private Nevron.UI.WinForm.Controls.NCheckBox m_ckbSeverity4;
        private System.Windows.Forms.TableLayoutPanel m_tlpPreDuration;
        private Nevron.UI.WinForm.Controls.NRadioButton m_rdoPreLoggingDurationMaximum;
        private Nevron.UI.WinForm.Controls.NRadioButton m_rdoPreLoggingDurationSpecified;
        private System.Windows.Forms.TableLayoutPanel m_tlpPrePostScope;
        private Nevron.UI.WinForm.Controls.NRadioButton m_rdoPreLoggingScopeDataEntity;
        private Nevron.UI.WinForm.Controls.NRadioButton m_rdoPreLoggingScopeProcessingBlock;
        private Nevron.UI.WinForm.Controls.NRadioButton m_rdoPreLoggingScopeLoggingGroup;
        private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tsbPreLoggingDuration;
        private Nevron.UI.WinForm.Controls.NGroupBox m_grpPostLoggingDuration;
        private System.Windows.Forms.TableLayoutPanel m_tlpPostDuration;
        private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tsbPostLoggingDuration;
        private Nevron.UI.WinForm.Controls.NRadioButton m_rdoPostLoggingDurationNone;
        private Nevron.UI.WinForm.Controls.NRadioButton m_rdoPostLoggingDurationSpecified;
        private Nevron.UI.WinForm.Controls.NRadioButton m_rdoPreLoggingDurationNone;
        private Nevron.UI.WinForm.Controls.NGroupBox m_grpDataRetention;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDataRetention;
        private System.Windows.Forms.Label m_labelDataRetention;
        private ch.AlraBex.Lantaria.Controls.LantariaSpinBox m_spinEditDataRetentionCount;
        private System.Windows.Forms.Label m_labelDataRecordingUnit;
        private Nevron.UI.WinForm.Controls.NGroupBox m_grpPreLoggingRate;
        private System.Windows.Forms.TableLayoutPanel m_tlpLoggingRate;
        private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tsbLoggingRate;

        public AlarmEventLoggingRulePane()
        {
            InitializeComponent();

            // Position i of the buttons pairs with position i of the values, e.g. the second
            // button stands for LoggingRuleScope.ProcessingBlock.
            _loggingScopeBindableGroup = new LantariaRadioButtonBindableGroup<NRadioButton, LoggingRuleScope>(
            [
                m_rdoPreLoggingScopeDataEntity,
                m_rdoPreLoggingScopeProcessingBlock,
                m_rdoPreLoggingScopeLoggingGroup
            ],
            [
                LoggingRuleScope.DataEntity,
                LoggingRuleScope.ProcessingBlock,
                LoggingRuleScope.LoggingGroup
            ]);

            _preLoggingModeBindableGroup = new LantariaRadioButtonBindableGroup<NRadioButton, AlarmEventLoggingRuleDurationMode>(
            [
                m_rdoPreLoggingDurationNone,
                m_rdoPreLoggingDurationMaximum,
                m_rdoPreLoggingDurationSpecified
            ],
            [
                AlarmEventLoggingRuleDurationMode.None,
                AlarmEventLoggingRuleDurationMode.Maximum,
                AlarmEventLoggingRuleDurationMode.Specified
            ]);

            _postLoggingModeBindableGroup = new LantariaRadioButtonBindableGroup<NRadioButton, AlarmEventLoggingRuleDurationMode>(
            [
                m_rdoPostLoggingDurationNone,
                m_rdoPostLoggingDurationSpecified
            ],
            [
                AlarmEventLoggingRuleDurationMode.None,
                AlarmEventLoggingRuleDurationMode.Specified
            ]);

            // The Tag is the only link from a box to its severity; UpdateSeverityLabel,
            // UpdateSeverityCheckBoxes and OnSeverityCheckedChanged all unbox it, so every box in
            // _checkBoxes needs a SeverityLevel tag before binding.
            m_ckbSeverity4.Tag = SeverityLevel.Severity4;
            m_ckbSeverity3.Tag = SeverityLevel.Severity3;
            m_ckbSeverity2.Tag = SeverityLevel.Severity2;
            m_ckbSeverity1.Tag = SeverityLevel.Severity1;
            m_ckbSeverity0.Tag = SeverityLevel.Severity0;

            _checkBoxes =
            [
                m_ckbSeverity4,
                m_ckbSeverity3,
                m_ckbSeverity2,
                m_ckbSeverity1,
                m_ckbSeverity0
            ];
        }

        protected override void BindParameters()
        {
            // Raised before any control changes, so the handler ignores the CheckedChanged events
            // that UpdateSeverityCheckBoxes triggers further down.
            _isBinding = true;

            var rule = GetObject<AlarmEventLoggingRule>();

            // Captions and icons come from rule.Root, so they are refreshed on every bind in case
            // the root's severity names or colours differ.
            UpdateSeverityLabel(rule);

            base.BindParameters();

            Binder.Bind(rule, "LoggingScope", _loggingScopeBindableGroup);
            Binder.Bind(rule, "PreLoggingMode", _preLoggingModeBindableGroup);
            Binder.Bind(rule, "PostLoggingMode", _postLoggingModeBindableGroup);
            Binder.Bind(rule, "DataRetentionCount", m_spinEditDataRetentionCount);

            // Runs after the Binder calls and while _isBinding is still true; setting Checked here
            // only mirrors rule.Severities and does not mark the pane as changed.
            UpdateSeverityCheckBoxes(rule);

            _isBinding = false;
        }

        protected override void UnbindParameters()
        {
            // Same guard as in BindParameters, covering any control events raised while the links
            // are removed.
            _isBinding = true;

            var rule = GetObject<AlarmEventLoggingRule>();

            // Removes the same four links that BindParameters added; the severity boxes have no
            // Binder link, so there is nothing to undo for them.
            Binder.Unbind(rule, "LoggingScope", _loggingScopeBindableGroup);
            Binder.Unbind(rule, "PreLoggingMode", _preLoggingModeBindableGroup);
            Binder.Unbind(rule, "PostLoggingMode", _postLoggingModeBindableGroup);
            Binder.Unbind(rule, "DataRetentionCount", m_spinEditDataRetentionCount);

            base.UnbindParameters();

            _isBinding = false;
        }

        protected override void RegisterControls()
        {
            var type = typeof(AlarmEventLoggingRule);
            // Name and Description are editable by the Admin role only.
            ControlsManager.RegisterControl(m_txtName, "Name", type, BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_txtDescription, "Description", type, BindingType.ReadWrite, LantariaRole.Admin);

            // State is the only control here that also lists the Installer role.
            ControlsManager.RegisterControl(m_bxState, "Disabled", type, BindingType.ReadWrite, LantariaRole.Admin,
                LantariaRole.Installer);

            ControlsManager.RegisterControl(m_grpLoggingScope, "LoggingScope", type, BindingType.ReadOnly,
                LantariaRole.Admin);
            ControlsManager.RegisterControl(m_tsbLoggingRate, "LoggingRate", type, BindingType.ReadWrite,
                LantariaRole.Admin);
            // Each pre-mode button is registered on its own under the same PreLoggingMode
            // property, with a read-only binding type; the values themselves go through
            // _preLoggingModeBindableGroup.
            ControlsManager.RegisterControl(m_rdoPreLoggingDurationNone, "PreLoggingMode", type, BindingType.ReadOnly,
                LantariaRole.Admin);
            ControlsManager.RegisterControl(m_rdoPreLoggingDurationMaximum, "PreLoggingMode", type, BindingType.ReadOnly,
                LantariaRole.Admin);
            ControlsManager.RegisterControl(m_rdoPreLoggingDurationSpecified, "PreLoggingMode", type, BindingType.ReadOnly,
                LantariaRole.Admin);
            ControlsManager.RegisterControl(m_tsbPreLoggingDuration, "PreLoggingDuration", type, BindingType.ReadWrite,
                LantariaRole.Admin);
            ControlsManager.RegisterControl(m_rdoPostLoggingDurationNone, "PostLoggingMode", type, BindingType.ReadOnly,
                LantariaRole.Admin);
            ControlsManager.RegisterControl(m_rdoPostLoggingDurationSpecified, "PostLoggingMode", type, BindingType.ReadOnly,
                LantariaRole.Admin);
            ControlsManager.RegisterControl(m_tsbPostLoggingDuration, "PostLoggingDuration", type, BindingType.ReadWrite,
                LantariaRole.Admin);
            // The severities group is registered read-only; the selection itself is written by
            // OnSeverityCheckedChanged rather than by the controls manager.
            ControlsManager.RegisterControl(m_grpSeverities, "Severities", type, BindingType.ReadOnly,
                LantariaRole.Admin);
            // Registered without a property, type or role, unlike every other registration in this
            // method; its value is bound in BindParameters instead.
            ControlsManager.RegisterControl(m_spinEditDataRetentionCount);
        }
        /// <summary>
        /// Builds each caption as three spaces followed by the root's name for that severity, so a
        /// name such as "High" shows as "   High" next to an icon tinted with the root's colour for
        /// that level.
        /// </summary>
        private void UpdateSeverityLabel(AlarmEventLoggingRule rule)
        {
            _checkBoxes.ForEach(b =>
            {
                var severity = (SeverityLevel)b.Tag;
                b.Text = string.Format("   {0}", rule.Root.GetSeverityName(severity, true));
                b.Image = severity.GetIcon(rule.Root.GetSeverityColor(severity));

            });
        }

        /// <summary>
        /// Ticks a box exactly when rule.Severities contains its tagged level and clears it
        /// otherwise, so leftover state from an earlier rule is overwritten.
        /// </summary>
        private void UpdateSeverityCheckBoxes(AlarmEventLoggingRule rule)
        {
            foreach (var box in _checkBoxes)
            {
                box.Checked = rule.Severities.Contains((SeverityLevel)box.Tag);
            }
        }

        /// <summary>
        /// Translates a user toggle into an Add or Remove on rule.Severities; it does nothing when
        /// no rule is attached or a bind or unbind is in progress.
        /// </summary>
        private void OnSeverityCheckedChanged(object? sender, EventArgs e)
        {
            var rule = GetObject<AlarmEventLoggingRule>();

            if (rule != null && !_isBinding)
            {
                // Only the five severity boxes are wired to this handler, so the sender is always
                // an NCheckBox.
                var checkBox = (NCheckBox)sender!;
                var severity = (SeverityLevel)checkBox.Tag;

                if (checkBox.Checked)
                {
                    rule.Severities.Add(severity);
                }
                else
                {
                    rule.Severities.Remove(severity);
                }

                // Marks the document as having unsaved edits, since this change bypasses the
                // Binder.
                Helper.HasChanges = true;
            }
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, while the scope group is
        /// disposed on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            _loggingScopeBindableGroup.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The main grid uses two 50% columns split by a 20-pixel gap column and six rows. Data
        /// Retention and Severities each span two rows. The retention spin box takes whole numbers
        /// from 1 to 15, and the three time-span boxes start at five minutes. Docked controls are
        /// laid out from the last one added, so the description panel takes the bottom first, the
        /// splitter sits above it, and m_pnlMain fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_pnlMain = new Nevron.UI.WinForm.Controls.NUIPanel();
            m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            m_grpDataRetention = new Nevron.UI.WinForm.Controls.NGroupBox();
            m_tableLayoutPanelDataRetention = new System.Windows.Forms.TableLayoutPanel();
            m_labelDataRetention = new System.Windows.Forms.Label();
            m_spinEditDataRetentionCount = new ch.AlraBex.Lantaria.Controls.LantariaSpinBox(components);
            m_labelDataRecordingUnit = new System.Windows.Forms.Label();
            m_grpPostLoggingDuration = new Nevron.UI.WinForm.Controls.NGroupBox();
            m_tlpPostDuration = new System.Windows.Forms.TableLayoutPanel();
            m_tsbPostLoggingDuration = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
            m_rdoPostLoggingDurationNone = new Nevron.UI.WinForm.Controls.NRadioButton();
            m_rdoPostLoggingDurationSpecified = new Nevron.UI.WinForm.Controls.NRadioButton();
            m_tlpState = new System.Windows.Forms.TableLayoutPanel();
            m_lblState = new System.Windows.Forms.Label();
            m_bxState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            m_tlpName = new System.Windows.Forms.TableLayoutPanel();
            m_lblName = new System.Windows.Forms.Label();
            m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            m_grpSeverities = new Nevron.UI.WinForm.Controls.NGroupBox();
            m_tlpSeverities = new System.Windows.Forms.TableLayoutPanel();
            m_ckbSeverity0 = new Nevron.UI.WinForm.Controls.NCheckBox();
            m_ckbSeverity1 = new Nevron.UI.WinForm.Controls.NCheckBox();
            m_ckbSeverity2 = new Nevron.UI.WinForm.Controls.NCheckBox();
            m_ckbSeverity3 = new Nevron.UI.WinForm.Controls.NCheckBox();
            m_ckbSeverity4 = new Nevron.UI.WinForm.Controls.NCheckBox();
            m_grpPreLoggingDuration = new Nevron.UI.WinForm.Controls.NGroupBox();
            m_tlpPreDuration = new System.Windows.Forms.TableLayoutPanel();
            m_rdoPreLoggingDurationNone = new Nevron.UI.WinForm.Controls.NRadioButton();
            m_tsbPreLoggingDuration = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
            m_rdoPreLoggingDurationMaximum = new Nevron.UI.WinForm.Controls.NRadioButton();
            m_rdoPreLoggingDurationSpecified = new Nevron.UI.WinForm.Controls.NRadioButton();
            m_grpLoggingScope = new Nevron.UI.WinForm.Controls.NGroupBox();
            m_tlpPrePostScope = new System.Windows.Forms.TableLayoutPanel();
            m_rdoPreLoggingScopeDataEntity = new Nevron.UI.WinForm.Controls.NRadioButton();
            m_rdoPreLoggingScopeProcessingBlock = new Nevron.UI.WinForm.Controls.NRadioButton();
            m_rdoPreLoggingScopeLoggingGroup = new Nevron.UI.WinForm.Controls.NRadioButton();
            m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
            m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            m_lblDescription = new System.Windows.Forms.Label();
            m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            m_pnlDescription = new Nevron.UI.WinForm.Controls.NUIPanel();
            m_grpPreLoggingRate = new Nevron.UI.WinForm.Controls.NGroupBox();
            m_tlpLoggingRate = new System.Windows.Forms.TableLayoutPanel();
            m_tsbLoggingRate = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
            m_pnlMain.SuspendLayout();
            m_tlpMain.SuspendLayout();
            m_grpDataRetention.SuspendLayout();
            m_tableLayoutPanelDataRetention.SuspendLayout();
            m_grpPostLoggingDuration.SuspendLayout();
            m_tlpPostDuration.SuspendLayout();
            m_tlpState.SuspendLayout();
            m_tlpName.SuspendLayout();
            m_grpSeverities.SuspendLayout();
            m_tlpSeverities.SuspendLayout();
            m_grpPreLoggingDuration.SuspendLayout();
            m_tlpPreDuration.SuspendLayout();
            m_grpLoggingScope.SuspendLayout();
            m_tlpPrePostScope.SuspendLayout();
            m_tlpDescription.SuspendLayout();
            m_pnlDescription.SuspendLayout();
            m_grpPreLoggingRate.SuspendLayout();
            m_tlpLoggingRate.SuspendLayout();
            SuspendLayout();
            // 
            // m_pnlMain
            // 
            m_pnlMain.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            m_pnlMain.Controls.Add(m_tlpMain);
            m_pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            m_pnlMain.Location = new System.Drawing.Point(0, 0);
            m_pnlMain.Name = "m_pnlMain";
            m_pnlMain.Padding = new System.Windows.Forms.Padding(10);
            m_pnlMain.Size = new System.Drawing.Size(719, 459);
            m_pnlMain.TabIndex = 8;
            m_pnlMain.Text = "nUIPanel1";
            m_pnlMain.UseCustomScrollBars = true;
            // 
            // m_tlpMain
            // 
            m_tlpMain.ColumnCount = 3;
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMain.Controls.Add(m_grpDataRetention, 0, 4);
            m_tlpMain.Controls.Add(m_grpPostLoggingDuration, 2, 5);
            m_tlpMain.Controls.Add(m_tlpState, 2, 0);
            m_tlpMain.Controls.Add(m_tlpName, 0, 0);
            m_tlpMain.Controls.Add(m_grpSeverities, 0, 2);
            m_tlpMain.Controls.Add(m_grpPreLoggingDuration, 2, 4);
            m_tlpMain.Controls.Add(m_grpLoggingScope, 2, 2);
            m_tlpMain.Controls.Add(m_grpPreLoggingRate, 2, 3);
            m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpMain.Location = new System.Drawing.Point(0, 0);
            m_tlpMain.Name = "m_tlpMain";
            m_tlpMain.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            m_tlpMain.RowCount = 6;
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMain.Size = new System.Drawing.Size(719, 459);
            m_tlpMain.TabIndex = 0;
            // 
            // m_grpDataRetention
            // 
            m_grpDataRetention.AutoSize = true;
            m_grpDataRetention.Controls.Add(m_tableLayoutPanelDataRetention);
            m_grpDataRetention.Dock = System.Windows.Forms.DockStyle.Fill;
            m_grpDataRetention.Location = new System.Drawing.Point(13, 212);
            m_grpDataRetention.Name = "m_grpDataRetention";
            m_tlpMain.SetRowSpan(m_grpDataRetention, 2);
            m_grpDataRetention.Size = new System.Drawing.Size(333, 244);
            m_grpDataRetention.TabIndex = 31;
            m_grpDataRetention.TabStop = false;
            m_grpDataRetention.Text = "Data Retention";
            // 
            // m_tableLayoutPanelDataRetention
            // 
            m_tableLayoutPanelDataRetention.AutoSize = true;
            m_tableLayoutPanelDataRetention.ColumnCount = 3;
            m_tableLayoutPanelDataRetention.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelDataRetention.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutPanelDataRetention.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutPanelDataRetention.Controls.Add(m_labelDataRetention, 0, 0);
            m_tableLayoutPanelDataRetention.Controls.Add(m_spinEditDataRetentionCount, 1, 0);
            m_tableLayoutPanelDataRetention.Controls.Add(m_labelDataRecordingUnit, 2, 0);
            m_tableLayoutPanelDataRetention.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanelDataRetention.Location = new System.Drawing.Point(3, 16);
            m_tableLayoutPanelDataRetention.Name = "m_tableLayoutPanelDataRetention";
            m_tableLayoutPanelDataRetention.RowCount = 2;
            m_tableLayoutPanelDataRetention.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanelDataRetention.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanelDataRetention.Size = new System.Drawing.Size(327, 225);
            m_tableLayoutPanelDataRetention.TabIndex = 0;
            // 
            // m_labelDataRetention
            // 
            m_labelDataRetention.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            m_labelDataRetention.AutoSize = true;
            m_labelDataRetention.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_labelDataRetention.Location = new System.Drawing.Point(3, 0);
            m_labelDataRetention.Name = "m_labelDataRetention";
            m_labelDataRetention.Size = new System.Drawing.Size(107, 26);
            m_labelDataRetention.TabIndex = 16;
            m_labelDataRetention.Text = "Data Retention:";
            m_labelDataRetention.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_spinEditDataRetentionCount
            // 
            m_spinEditDataRetentionCount.AllowDecimal = false;
            m_spinEditDataRetentionCount.AutoSize = true;
            m_spinEditDataRetentionCount.Dock = System.Windows.Forms.DockStyle.Fill;
            m_spinEditDataRetentionCount.Location = new System.Drawing.Point(116, 3);
            m_spinEditDataRetentionCount.Max = new decimal(new int[] { 15, 0, 0, 0 });
            m_spinEditDataRetentionCount.Min = new decimal(new int[] { 1, 0, 0, 0 });
            m_spinEditDataRetentionCount.MinimumSize = new System.Drawing.Size(100, 20);
            m_spinEditDataRetentionCount.Name = "m_spinEditDataRetentionCount";
            m_spinEditDataRetentionCount.Size = new System.Drawing.Size(100, 20);
            m_spinEditDataRetentionCount.TabIndex = 17;
            m_spinEditDataRetentionCount.ValueDecimal = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // m_labelDataRecordingUnit
            // 
            m_labelDataRecordingUnit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            m_labelDataRecordingUnit.AutoSize = true;
            m_labelDataRecordingUnit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_labelDataRecordingUnit.Location = new System.Drawing.Point(219, 0);
            m_labelDataRecordingUnit.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            m_labelDataRecordingUnit.Name = "m_labelDataRecordingUnit";
            m_labelDataRecordingUnit.Size = new System.Drawing.Size(40, 26);
            m_labelDataRecordingUnit.TabIndex = 18;
            m_labelDataRecordingUnit.Text = "counts";
            m_labelDataRecordingUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_grpPostLoggingDuration
            // 
            m_grpPostLoggingDuration.Controls.Add(m_tlpPostDuration);
            m_grpPostLoggingDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            m_grpPostLoggingDuration.Location = new System.Drawing.Point(372, 311);
            m_grpPostLoggingDuration.Name = "m_grpPostLoggingDuration";
            m_grpPostLoggingDuration.Size = new System.Drawing.Size(334, 145);
            m_grpPostLoggingDuration.TabIndex = 30;
            m_grpPostLoggingDuration.TabStop = false;
            m_grpPostLoggingDuration.Text = "Post Logging Duration";
            // 
            // m_tlpPostDuration
            // 
            m_tlpPostDuration.ColumnCount = 2;
            m_tlpPostDuration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpPostDuration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpPostDuration.Controls.Add(m_tsbPostLoggingDuration, 1, 1);
            m_tlpPostDuration.Controls.Add(m_rdoPostLoggingDurationNone, 0, 0);
            m_tlpPostDuration.Controls.Add(m_rdoPostLoggingDurationSpecified, 0, 1);
            m_tlpPostDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpPostDuration.Location = new System.Drawing.Point(3, 16);
            m_tlpPostDuration.Name = "m_tlpPostDuration";
            m_tlpPostDuration.RowCount = 3;
            m_tlpPostDuration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpPostDuration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpPostDuration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpPostDuration.Size = new System.Drawing.Size(328, 126);
            m_tlpPostDuration.TabIndex = 0;
            // 
            // m_tsbPostLoggingDuration
            // 
            m_tsbPostLoggingDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tsbPostLoggingDuration.Location = new System.Drawing.Point(80, 27);
            m_tsbPostLoggingDuration.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_tsbPostLoggingDuration.Name = "m_tsbPostLoggingDuration";
            m_tsbPostLoggingDuration.Size = new System.Drawing.Size(245, 20);
            m_tsbPostLoggingDuration.TabIndex = 5;
            m_tsbPostLoggingDuration.Value = System.TimeSpan.Parse("00:05:00");
            // 
            // m_rdoPostLoggingDurationNone
            // 
            m_rdoPostLoggingDurationNone.AutoSize = true;
            m_rdoPostLoggingDurationNone.ButtonProperties.BorderOffset = 2;
            m_tlpPostDuration.SetColumnSpan(m_rdoPostLoggingDurationNone, 2);
            m_rdoPostLoggingDurationNone.Dock = System.Windows.Forms.DockStyle.Fill;
            m_rdoPostLoggingDurationNone.Location = new System.Drawing.Point(3, 3);
            m_rdoPostLoggingDurationNone.Name = "m_rdoPostLoggingDurationNone";
            m_rdoPostLoggingDurationNone.Size = new System.Drawing.Size(322, 18);
            m_rdoPostLoggingDurationNone.TabIndex = 0;
            m_rdoPostLoggingDurationNone.Text = "None";
            // 
            // m_rdoPostLoggingDurationSpecified
            // 
            m_rdoPostLoggingDurationSpecified.AutoSize = true;
            m_rdoPostLoggingDurationSpecified.ButtonProperties.BorderOffset = 2;
            m_rdoPostLoggingDurationSpecified.Dock = System.Windows.Forms.DockStyle.Fill;
            m_rdoPostLoggingDurationSpecified.Location = new System.Drawing.Point(3, 27);
            m_rdoPostLoggingDurationSpecified.Name = "m_rdoPostLoggingDurationSpecified";
            m_rdoPostLoggingDurationSpecified.Size = new System.Drawing.Size(72, 18);
            m_rdoPostLoggingDurationSpecified.TabIndex = 1;
            m_rdoPostLoggingDurationSpecified.Text = "Specified:";
            // 
            // m_tlpState
            // 
            m_tlpState.ColumnCount = 2;
            m_tlpState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpState.Controls.Add(m_lblState, 0, 0);
            m_tlpState.Controls.Add(m_bxState, 1, 0);
            m_tlpState.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpState.Location = new System.Drawing.Point(369, 10);
            m_tlpState.Margin = new System.Windows.Forms.Padding(0);
            m_tlpState.Name = "m_tlpState";
            m_tlpState.RowCount = 1;
            m_tlpState.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpState.Size = new System.Drawing.Size(340, 24);
            m_tlpState.TabIndex = 25;
            // 
            // m_lblState
            // 
            m_lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_lblState.Location = new System.Drawing.Point(3, 0);
            m_lblState.Name = "m_lblState";
            m_lblState.Size = new System.Drawing.Size(94, 24);
            m_lblState.TabIndex = 14;
            m_lblState.Text = "State:";
            m_lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_bxState
            // 
            m_bxState.Dock = System.Windows.Forms.DockStyle.Fill;
            m_bxState.Location = new System.Drawing.Point(102, 3);
            m_bxState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_bxState.Name = "m_bxState";
            m_bxState.Size = new System.Drawing.Size(235, 20);
            m_bxState.TabIndex = 15;
            m_bxState.Value = false;
            // 
            // m_tlpName
            // 
            m_tlpName.ColumnCount = 2;
            m_tlpName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpName.Controls.Add(m_lblName, 0, 0);
            m_tlpName.Controls.Add(m_txtName, 1, 0);
            m_tlpName.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpName.Location = new System.Drawing.Point(10, 10);
            m_tlpName.Margin = new System.Windows.Forms.Padding(0);
            m_tlpName.Name = "m_tlpName";
            m_tlpName.RowCount = 1;
            m_tlpName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpName.Size = new System.Drawing.Size(339, 24);
            m_tlpName.TabIndex = 26;
            // 
            // m_lblName
            // 
            m_lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_lblName.Location = new System.Drawing.Point(3, 0);
            m_lblName.Name = "m_lblName";
            m_lblName.Size = new System.Drawing.Size(94, 24);
            m_lblName.TabIndex = 0;
            m_lblName.Text = "Name:";
            m_lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtName
            // 
            m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtName.Enabled = true;
            m_txtName.FieldReadOnly = false;
            m_txtName.InformationMessage = "";
            m_txtName.IsForwardNavigation = false;
            m_txtName.Location = new System.Drawing.Point(102, 3);
            m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_txtName.Name = "m_txtName";
            m_txtName.NavigationName = null;
            m_txtName.ReadOnly = false;
            m_txtName.ShowNavigation = false;
            m_txtName.Size = new System.Drawing.Size(234, 20);
            m_txtName.TabIndex = 1;
            m_txtName.UseDefaultLookAndFeel = true;
            m_txtName.UseSystemPasswordChar = false;
            // 
            // m_grpSeverities
            // 
            m_grpSeverities.Controls.Add(m_tlpSeverities);
            m_grpSeverities.Dock = System.Windows.Forms.DockStyle.Fill;
            m_grpSeverities.Location = new System.Drawing.Point(13, 61);
            m_grpSeverities.Name = "m_grpSeverities";
            m_tlpMain.SetRowSpan(m_grpSeverities, 2);
            m_grpSeverities.Size = new System.Drawing.Size(333, 145);
            m_grpSeverities.TabIndex = 27;
            m_grpSeverities.TabStop = false;
            m_grpSeverities.Text = "Severities";
            // 
            // m_tlpSeverities
            // 
            m_tlpSeverities.ColumnCount = 1;
            m_tlpSeverities.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpSeverities.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tlpSeverities.Controls.Add(m_ckbSeverity0, 0, 4);
            m_tlpSeverities.Controls.Add(m_ckbSeverity1, 0, 3);
            m_tlpSeverities.Controls.Add(m_ckbSeverity2, 0, 2);
            m_tlpSeverities.Controls.Add(m_ckbSeverity3, 0, 1);
            m_tlpSeverities.Controls.Add(m_ckbSeverity4, 0, 0);
            m_tlpSeverities.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpSeverities.Location = new System.Drawing.Point(3, 16);
            m_tlpSeverities.Name = "m_tlpSeverities";
            m_tlpSeverities.RowCount = 6;
            m_tlpSeverities.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpSeverities.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpSeverities.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpSeverities.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpSeverities.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpSeverities.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpSeverities.Size = new System.Drawing.Size(327, 126);
            m_tlpSeverities.TabIndex = 0;
            // 
            // m_ckbSeverity0
            // 
            m_ckbSeverity0.AutoSize = true;
            m_ckbSeverity0.ButtonProperties.BorderOffset = 2;
            m_ckbSeverity0.Dock = System.Windows.Forms.DockStyle.Fill;
            m_ckbSeverity0.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            m_ckbSeverity0.Location = new System.Drawing.Point(3, 99);
            m_ckbSeverity0.Name = "m_ckbSeverity0";
            m_ckbSeverity0.Size = new System.Drawing.Size(321, 18);
            m_ckbSeverity0.TabIndex = 4;
            m_ckbSeverity0.Text = "Severity 0";
            m_ckbSeverity0.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            m_ckbSeverity0.CheckedChanged += OnSeverityCheckedChanged;
            // 
            // m_ckbSeverity1
            // 
            m_ckbSeverity1.AutoSize = true;
            m_ckbSeverity1.ButtonProperties.BorderOffset = 2;
            m_ckbSeverity1.Dock = System.Windows.Forms.DockStyle.Fill;
            m_ckbSeverity1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            m_ckbSeverity1.Location = new System.Drawing.Point(3, 75);
            m_ckbSeverity1.Name = "m_ckbSeverity1";
            m_ckbSeverity1.Size = new System.Drawing.Size(321, 18);
            m_ckbSeverity1.TabIndex = 3;
            m_ckbSeverity1.Text = "Severity 1";
            m_ckbSeverity1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            m_ckbSeverity1.CheckedChanged += OnSeverityCheckedChanged;
            // 
            // m_ckbSeverity2
            // 
            m_ckbSeverity2.AutoSize = true;
            m_ckbSeverity2.ButtonProperties.BorderOffset = 2;
            m_ckbSeverity2.Dock = System.Windows.Forms.DockStyle.Fill;
            m_ckbSeverity2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            m_ckbSeverity2.Location = new System.Drawing.Point(3, 51);
            m_ckbSeverity2.Name = "m_ckbSeverity2";
            m_ckbSeverity2.Size = new System.Drawing.Size(321, 18);
            m_ckbSeverity2.TabIndex = 2;
            m_ckbSeverity2.Text = "Severity 2";
            m_ckbSeverity2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            m_ckbSeverity2.CheckedChanged += OnSeverityCheckedChanged;
            // 
            // m_ckbSeverity3
            // 
            m_ckbSeverity3.AutoSize = true;
            m_ckbSeverity3.ButtonProperties.BorderOffset = 2;
            m_ckbSeverity3.Dock = System.Windows.Forms.DockStyle.Fill;
            m_ckbSeverity3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            m_ckbSeverity3.Location = new System.Drawing.Point(3, 27);
            m_ckbSeverity3.Name = "m_ckbSeverity3";
            m_ckbSeverity3.Size = new System.Drawing.Size(321, 18);
            m_ckbSeverity3.TabIndex = 1;
            m_ckbSeverity3.Text = "Severity 3";
            m_ckbSeverity3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            m_ckbSeverity3.CheckedChanged += OnSeverityCheckedChanged;
            // 
            // m_ckbSeverity4
            // 
            m_ckbSeverity4.AutoSize = true;
            m_ckbSeverity4.ButtonProperties.BorderOffset = 2;
            m_ckbSeverity4.Dock = System.Windows.Forms.DockStyle.Fill;
            m_ckbSeverity4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            m_ckbSeverity4.Location = new System.Drawing.Point(3, 3);
            m_ckbSeverity4.Name = "m_ckbSeverity4";
            m_ckbSeverity4.Size = new System.Drawing.Size(321, 18);
            m_ckbSeverity4.TabIndex = 0;
            m_ckbSeverity4.Text = "Severity 4";
            m_ckbSeverity4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            m_ckbSeverity4.CheckedChanged += OnSeverityCheckedChanged;
            // 
            // m_grpPreLoggingDuration
            // 
            m_grpPreLoggingDuration.Controls.Add(m_tlpPreDuration);
            m_grpPreLoggingDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            m_grpPreLoggingDuration.Location = new System.Drawing.Point(372, 212);
            m_grpPreLoggingDuration.Name = "m_grpPreLoggingDuration";
            m_grpPreLoggingDuration.Size = new System.Drawing.Size(334, 93);
            m_grpPreLoggingDuration.TabIndex = 28;
            m_grpPreLoggingDuration.TabStop = false;
            m_grpPreLoggingDuration.Text = "Pre Logging Duration";
            // 
            // m_tlpPreDuration
            // 
            m_tlpPreDuration.ColumnCount = 2;
            m_tlpPreDuration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpPreDuration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpPreDuration.Controls.Add(m_rdoPreLoggingDurationNone, 0, 0);
            m_tlpPreDuration.Controls.Add(m_tsbPreLoggingDuration, 1, 2);
            m_tlpPreDuration.Controls.Add(m_rdoPreLoggingDurationMaximum, 0, 1);
            m_tlpPreDuration.Controls.Add(m_rdoPreLoggingDurationSpecified, 0, 2);
            m_tlpPreDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpPreDuration.Location = new System.Drawing.Point(3, 16);
            m_tlpPreDuration.Name = "m_tlpPreDuration";
            m_tlpPreDuration.RowCount = 3;
            m_tlpPreDuration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpPreDuration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpPreDuration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpPreDuration.Size = new System.Drawing.Size(328, 74);
            m_tlpPreDuration.TabIndex = 0;
            // 
            // m_rdoPreLoggingDurationNone
            // 
            m_rdoPreLoggingDurationNone.AutoSize = true;
            m_rdoPreLoggingDurationNone.ButtonProperties.BorderOffset = 2;
            m_rdoPreLoggingDurationNone.Dock = System.Windows.Forms.DockStyle.Fill;
            m_rdoPreLoggingDurationNone.Location = new System.Drawing.Point(3, 3);
            m_rdoPreLoggingDurationNone.Name = "m_rdoPreLoggingDurationNone";
            m_rdoPreLoggingDurationNone.Size = new System.Drawing.Size(72, 18);
            m_rdoPreLoggingDurationNone.TabIndex = 6;
            m_rdoPreLoggingDurationNone.Text = "None";
            // 
            // m_tsbPreLoggingDuration
            // 
            m_tsbPreLoggingDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tsbPreLoggingDuration.Location = new System.Drawing.Point(80, 51);
            m_tsbPreLoggingDuration.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_tsbPreLoggingDuration.Name = "m_tsbPreLoggingDuration";
            m_tsbPreLoggingDuration.Size = new System.Drawing.Size(245, 22);
            m_tsbPreLoggingDuration.TabIndex = 5;
            m_tsbPreLoggingDuration.Value = System.TimeSpan.Parse("00:05:00");
            // 
            // m_rdoPreLoggingDurationMaximum
            // 
            m_rdoPreLoggingDurationMaximum.AutoSize = true;
            m_rdoPreLoggingDurationMaximum.ButtonProperties.BorderOffset = 2;
            m_tlpPreDuration.SetColumnSpan(m_rdoPreLoggingDurationMaximum, 2);
            m_rdoPreLoggingDurationMaximum.Dock = System.Windows.Forms.DockStyle.Fill;
            m_rdoPreLoggingDurationMaximum.Location = new System.Drawing.Point(3, 27);
            m_rdoPreLoggingDurationMaximum.Name = "m_rdoPreLoggingDurationMaximum";
            m_rdoPreLoggingDurationMaximum.Size = new System.Drawing.Size(322, 18);
            m_rdoPreLoggingDurationMaximum.TabIndex = 0;
            m_rdoPreLoggingDurationMaximum.Text = "Maximum (memory related to Logging Rate)";
            // 
            // m_rdoPreLoggingDurationSpecified
            // 
            m_rdoPreLoggingDurationSpecified.AutoSize = true;
            m_rdoPreLoggingDurationSpecified.ButtonProperties.BorderOffset = 2;
            m_rdoPreLoggingDurationSpecified.Dock = System.Windows.Forms.DockStyle.Fill;
            m_rdoPreLoggingDurationSpecified.Location = new System.Drawing.Point(3, 51);
            m_rdoPreLoggingDurationSpecified.Name = "m_rdoPreLoggingDurationSpecified";
            m_rdoPreLoggingDurationSpecified.Size = new System.Drawing.Size(72, 20);
            m_rdoPreLoggingDurationSpecified.TabIndex = 1;
            m_rdoPreLoggingDurationSpecified.Text = "Specified:";
            // 
            // m_grpLoggingScope
            // 
            m_grpLoggingScope.Controls.Add(m_tlpPrePostScope);
            m_grpLoggingScope.Dock = System.Windows.Forms.DockStyle.Fill;
            m_grpLoggingScope.Location = new System.Drawing.Point(372, 61);
            m_grpLoggingScope.Name = "m_grpLoggingScope";
            m_grpLoggingScope.Size = new System.Drawing.Size(334, 95);
            m_grpLoggingScope.TabIndex = 29;
            m_grpLoggingScope.TabStop = false;
            m_grpLoggingScope.Text = "Logging Scope";
            // 
            // m_tlpPrePostScope
            // 
            m_tlpPrePostScope.ColumnCount = 1;
            m_tlpPrePostScope.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpPrePostScope.Controls.Add(m_rdoPreLoggingScopeDataEntity, 0, 0);
            m_tlpPrePostScope.Controls.Add(m_rdoPreLoggingScopeProcessingBlock, 0, 1);
            m_tlpPrePostScope.Controls.Add(m_rdoPreLoggingScopeLoggingGroup, 0, 2);
            m_tlpPrePostScope.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpPrePostScope.Location = new System.Drawing.Point(3, 16);
            m_tlpPrePostScope.Name = "m_tlpPrePostScope";
            m_tlpPrePostScope.RowCount = 4;
            m_tlpPrePostScope.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpPrePostScope.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpPrePostScope.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpPrePostScope.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpPrePostScope.Size = new System.Drawing.Size(328, 76);
            m_tlpPrePostScope.TabIndex = 0;
            // 
            // m_rdoPreLoggingScopeDataEntity
            // 
            m_rdoPreLoggingScopeDataEntity.AutoSize = true;
            m_rdoPreLoggingScopeDataEntity.ButtonProperties.BorderOffset = 2;
            m_rdoPreLoggingScopeDataEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            m_rdoPreLoggingScopeDataEntity.Location = new System.Drawing.Point(3, 3);
            m_rdoPreLoggingScopeDataEntity.Name = "m_rdoPreLoggingScopeDataEntity";
            m_rdoPreLoggingScopeDataEntity.Size = new System.Drawing.Size(322, 18);
            m_rdoPreLoggingScopeDataEntity.TabIndex = 0;
            m_rdoPreLoggingScopeDataEntity.Text = "Data Entity (Only limits source for alarm)";
            // 
            // m_rdoPreLoggingScopeProcessingBlock
            // 
            m_rdoPreLoggingScopeProcessingBlock.AutoSize = true;
            m_rdoPreLoggingScopeProcessingBlock.ButtonProperties.BorderOffset = 2;
            m_rdoPreLoggingScopeProcessingBlock.Dock = System.Windows.Forms.DockStyle.Fill;
            m_rdoPreLoggingScopeProcessingBlock.Location = new System.Drawing.Point(3, 27);
            m_rdoPreLoggingScopeProcessingBlock.Name = "m_rdoPreLoggingScopeProcessingBlock";
            m_rdoPreLoggingScopeProcessingBlock.Size = new System.Drawing.Size(322, 18);
            m_rdoPreLoggingScopeProcessingBlock.TabIndex = 1;
            m_rdoPreLoggingScopeProcessingBlock.Text = "Processing Block (Limits source for logging)";
            // 
            // m_rdoPreLoggingScopeLoggingGroup
            // 
            m_rdoPreLoggingScopeLoggingGroup.AutoSize = true;
            m_rdoPreLoggingScopeLoggingGroup.ButtonProperties.BorderOffset = 2;
            m_rdoPreLoggingScopeLoggingGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            m_rdoPreLoggingScopeLoggingGroup.Location = new System.Drawing.Point(3, 51);
            m_rdoPreLoggingScopeLoggingGroup.Name = "m_rdoPreLoggingScopeLoggingGroup";
            m_rdoPreLoggingScopeLoggingGroup.Size = new System.Drawing.Size(322, 18);
            m_rdoPreLoggingScopeLoggingGroup.TabIndex = 2;
            m_rdoPreLoggingScopeLoggingGroup.Text = "Logging Group (Limits source for alarm and logging)";
            // 
            // m_splitter
            // 
            m_splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_splitter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_splitter.Location = new System.Drawing.Point(0, 459);
            m_splitter.MinimumSize = new System.Drawing.Size(34, 5);
            m_splitter.Name = "m_splitter";
            m_splitter.Size = new System.Drawing.Size(719, 5);
            m_splitter.TabIndex = 10;
            m_splitter.TabStop = false;
            // 
            // m_tlpDescription
            // 
            m_tlpDescription.ColumnCount = 1;
            m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpDescription.Controls.Add(m_lblDescription, 0, 0);
            m_tlpDescription.Controls.Add(m_txtDescription, 0, 1);
            m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpDescription.Location = new System.Drawing.Point(0, 0);
            m_tlpDescription.MinimumSize = new System.Drawing.Size(0, 30);
            m_tlpDescription.Name = "m_tlpDescription";
            m_tlpDescription.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            m_tlpDescription.RowCount = 2;
            m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpDescription.Size = new System.Drawing.Size(719, 130);
            m_tlpDescription.TabIndex = 0;
            // 
            // m_lblDescription
            // 
            m_lblDescription.AutoSize = true;
            m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_lblDescription.Location = new System.Drawing.Point(13, 0);
            m_lblDescription.Name = "m_lblDescription";
            m_lblDescription.Size = new System.Drawing.Size(693, 24);
            m_lblDescription.TabIndex = 0;
            m_lblDescription.Text = "&Description:";
            m_lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtDescription
            // 
            m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
            m_txtDescription.IsCut = false;
            m_txtDescription.Location = new System.Drawing.Point(13, 27);
            m_txtDescription.Name = "m_txtDescription";
            m_txtDescription.SelectionNumbered = false;
            m_txtDescription.Size = new System.Drawing.Size(693, 90);
            m_txtDescription.TabIndex = 1;
            m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            m_txtDescription.Value = "";
            // 
            // m_pnlDescription
            // 
            m_pnlDescription.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            m_pnlDescription.Controls.Add(m_tlpDescription);
            m_pnlDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_pnlDescription.Location = new System.Drawing.Point(0, 464);
            m_pnlDescription.MinimumSize = new System.Drawing.Size(0, 50);
            m_pnlDescription.Name = "m_pnlDescription";
            m_pnlDescription.Size = new System.Drawing.Size(719, 130);
            m_pnlDescription.TabIndex = 9;
            m_pnlDescription.Text = "nUIPanel2";
            m_pnlDescription.UseCustomScrollBars = true;
            // 
            // m_grpPreLoggingRate
            // 
            m_grpPreLoggingRate.Controls.Add(m_tlpLoggingRate);
            m_grpPreLoggingRate.Dock = System.Windows.Forms.DockStyle.Fill;
            m_grpPreLoggingRate.Location = new System.Drawing.Point(372, 162);
            m_grpPreLoggingRate.Name = "m_grpPreLoggingRate";
            m_grpPreLoggingRate.Size = new System.Drawing.Size(334, 44);
            m_grpPreLoggingRate.TabIndex = 32;
            m_grpPreLoggingRate.TabStop = false;
            m_grpPreLoggingRate.Text = "Logging Rate";
            // 
            // m_tlpLoggingRate
            // 
            m_tlpLoggingRate.ColumnCount = 1;
            m_tlpLoggingRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpLoggingRate.Controls.Add(m_tsbLoggingRate, 0, 0);
            m_tlpLoggingRate.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpLoggingRate.Location = new System.Drawing.Point(3, 16);
            m_tlpLoggingRate.Name = "m_tlpLoggingRate";
            m_tlpLoggingRate.RowCount = 2;
            m_tlpLoggingRate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            m_tlpLoggingRate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpLoggingRate.Size = new System.Drawing.Size(328, 25);
            m_tlpLoggingRate.TabIndex = 0;
            // 
            // m_tsbLoggingRate
            // 
            m_tsbLoggingRate.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tsbLoggingRate.Location = new System.Drawing.Point(2, 3);
            m_tsbLoggingRate.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            m_tsbLoggingRate.Name = "m_tsbLoggingRate";
            m_tsbLoggingRate.Size = new System.Drawing.Size(323, 20);
            m_tsbLoggingRate.TabIndex = 3;
            m_tsbLoggingRate.Value = System.TimeSpan.Parse("00:05:00");
            // 
            // AlarmEventLoggingRulePane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_pnlMain);
            Controls.Add(m_splitter);
            Controls.Add(m_pnlDescription);
            Name = "AlarmEventLoggingRulePane";
            Size = new System.Drawing.Size(719, 594);
            m_pnlMain.ResumeLayout(false);
            m_tlpMain.ResumeLayout(false);
            m_tlpMain.PerformLayout();
            m_grpDataRetention.ResumeLayout(false);
            m_grpDataRetention.PerformLayout();
            m_tableLayoutPanelDataRetention.ResumeLayout(false);
            m_tableLayoutPanelDataRetention.PerformLayout();
            m_grpPostLoggingDuration.ResumeLayout(false);
            m_tlpPostDuration.ResumeLayout(false);
            m_tlpPostDuration.PerformLayout();
            m_tlpState.ResumeLayout(false);
            m_tlpName.ResumeLayout(false);
            m_grpSeverities.ResumeLayout(false);
            m_tlpSeverities.ResumeLayout(false);
            m_tlpSeverities.PerformLayout();
            m_grpPreLoggingDuration.ResumeLayout(false);
            m_tlpPreDuration.ResumeLayout(false);
            m_tlpPreDuration.PerformLayout();
            m_grpLoggingScope.ResumeLayout(false);
            m_tlpPrePostScope.ResumeLayout(false);
            m_tlpPrePostScope.PerformLayout();
            m_tlpDescription.ResumeLayout(false);
            m_tlpDescription.PerformLayout();
            m_pnlDescription.ResumeLayout(false);
            m_grpPreLoggingRate.ResumeLayout(false);
            m_tlpLoggingRate.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}

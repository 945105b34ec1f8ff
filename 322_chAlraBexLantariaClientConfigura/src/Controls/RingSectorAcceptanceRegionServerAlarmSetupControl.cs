/*
 * Provides the setup panel for a ring-sector acceptance-region server alarm: state switches,
 * amplitude and phase limits, inside and outside severities, and an optional condition. Bind
 * attaches an alarm: it hands the alarm's data entity and physical quantities to the editors,
 * starts watching the region's rectifier, fills the condition box's pick lists from the
 * configuration root, and then lets the base class bind. RegisterControls maps each editor to a
 * property path of the alarm type. Unbind reverses Bind, and NotifyPhysicalValueChanged runs
 * Unbind then Bind to pick up new quantities.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Conditions;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Resources;
using CheckState = System.Windows.Forms.CheckState;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls
{
  public class RingSectorAcceptanceRegionServerAlarmSetupControl : AlarmSetupControl
  {
    /// <summary>
    /// The alarm being edited; set by Bind and cleared by Unbind, and NotifyPhysicalValueChanged
    /// reads it to rebind.
    /// </summary>
    private RingSectorAcceptanceRegionServerAlarm m_alarm;
    private IContainer components;
    private TableLayoutPanel m_table;
    private Label m_lblAlarmState;
    private Label m_lblMinAmplitude;
    private Label m_lblMaxAmplitude;
    private Label m_lblMinPhase;
    private Label m_lblMaxPhase;
    private LantariaEnabledDisabledBox m_edbState;
    private LantariaPhysicalValueBox m_pvbMinAmplitude;
    private LantariaPhysicalValueBox m_pvbMaxPhase;
    private LantariaPhysicalValueBox m_pvbMinPhase;
    private LantariaPhysicalValueBox m_pvbMaxAmplitude;
    private Label m_lblInsideSeverity;
    private Label m_lblOutsideSeverity;
    private LantariaSeverityLevelComboBox m_cbxOutsideSeverity;
    private LantariaSeverityLevelComboBox m_cbxInsideSeverity;
    private TableLayoutPanel m_tableMaxAmp;
    private Label m_lblMaxAmpRectifier;
    private TableLayoutPanel m_tableMinAmp;
    private Label m_lblMinAmpRectifier;
    /// <summary>
    /// Raises OnRectifierChanged whenever the bound alarm's region rectifier changes; the handler
    /// is attached in InitializeComponent, so it is ready before Bind runs.
    /// </summary>
    private BindingWatcher m_rectifierWatcher;
    private LantariaEnabledDisabledBox m_edbEventGenerationState;
    private Label m_lblEventGenerationState;
    private LantariaCheckBox m_ckbCondition;
    private LantariaConditionBox m_bxCondition;

    public RingSectorAcceptanceRegionServerAlarmSetupControl()
    {
      this.InitializeComponent();
      // Both combo boxes share one array, listed from Severity4 down to Severity0.
      SeverityLevel[] severityLevelArray = new SeverityLevel[5]{ SeverityLevel.Severity4, SeverityLevel.Severity3, SeverityLevel.Severity2, SeverityLevel.Severity1, SeverityLevel.Severity0 };
      this.m_cbxInsideSeverity.SeverityLevels = severityLevelArray;
      this.m_cbxOutsideSeverity.SeverityLevels = severityLevelArray;
    }

    /// <summary>
    /// Throws NotSupportedException for any alarm that is not a
    /// RingSectorAcceptanceRegionServerAlarm, null included. Without a data entity, the value boxes
    /// keep whatever physical quantity they last held.
    /// </summary>
    public override void Bind(IAlarm alarm)
    {
      this.m_alarm = alarm as RingSectorAcceptanceRegionServerAlarm;
      if (this.m_alarm == null)
        throw new NotSupportedException();
      this.m_cbxInsideSeverity.DataEntity = m_alarm.DataEntity;
      this.m_cbxOutsideSeverity.DataEntity = m_alarm.DataEntity;
      if (this.m_alarm.DataEntity != null)
      {
        this.m_pvbMinAmplitude.PhysicalQuantity = this.m_alarm.DataEntity.PhysicalQuantity;
        this.m_pvbMaxAmplitude.PhysicalQuantity = this.m_alarm.DataEntity.PhysicalQuantity;
        this.m_pvbMinPhase.PhysicalQuantity = this.m_alarm.DataEntity.PhasePhysicalQuantity;
        this.m_pvbMaxPhase.PhysicalQuantity = this.m_alarm.DataEntity.PhasePhysicalQuantity;
      }
      Binder.Bind(m_alarm, "Acceptance.Region.Rectifier", m_rectifierWatcher, true);
      if (this.m_alarm.Root is LantariaConfiguration root)
      {
        // Only a LantariaConfiguration root supplies the entity lists; with any other root the
        // condition box keeps its current lists.
        this.m_bxCondition.DataEntities = root.GetEntities<IStaticDataEntity>().Values.ToArray<IStaticDataEntity>();
        // Only state entities of the DalneTor data domain can be picked in a condition.
        this.m_bxCondition.StateEntities = root.GetStateEntities().Where<ILantariaStateEntity>(e => e.DataDomain == DataDomain.Machine).ToArray<ILantariaStateEntity>();
      }
      // The base binding runs only after the entity, quantities and pick lists are in place.
      base.Bind(alarm);
    }

    /// <summary>
    /// Unbinds the watcher from the stored alarm, not from the argument, and resets the pick lists
    /// to empty arrays rather than null.
    /// </summary>
    public override void Unbind(IAlarm alarm)
    {
      Binder.Unbind(m_alarm, "Acceptance.Region.Rectifier", m_rectifierWatcher);
      base.Unbind(alarm);
      this.m_cbxInsideSeverity.DataEntity = null;
      this.m_cbxOutsideSeverity.DataEntity = null;
      this.m_bxCondition.DataEntities = new IStaticDataEntity[0];
      this.m_bxCondition.StateEntities = new ILantariaStateEntity[0];
      this.m_alarm = null;
    }

    /// <summary>
    /// Rebinding the same alarm re-reads both physical quantities into the value boxes. When no
    /// alarm is bound, Bind would get null and throw NotSupportedException.
    /// </summary>
    public override void NotifyPhysicalValueChanged()
    {
      RingSectorAcceptanceRegionServerAlarm alarm = this.m_alarm;
      this.Unbind(alarm);
      this.Bind(alarm);
    }

    protected override void RegisterControls(IControlsManager controlsManager)
    {
      Type configurationType = typeof (RingSectorAcceptanceRegionServerAlarm);
      // State and EventGenerationState get a one-element role array that holds the enum's default
      // value, while every other editor gets Any.
      controlsManager.RegisterControl(m_edbState, "State", configurationType, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]);
      controlsManager.RegisterControl(m_edbEventGenerationState, "EventGenerationState", configurationType, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]);
      controlsManager.RegisterControl(m_pvbMinAmplitude, "Acceptance.Region.MinAmplitude.Amplitude", configurationType, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]
      {
        LantariaAccessRightsDefinitions.LantariaRole.Any
      });
      controlsManager.RegisterControl(m_pvbMaxAmplitude, "Acceptance.Region.MaxAmplitude.Amplitude", configurationType, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]
      {
        LantariaAccessRightsDefinitions.LantariaRole.Any
      });
      // Both phase limits bind to the Phase member of the MinAmplitude and MaxAmplitude points, so
      // each point carries one amplitude and one phase.
      controlsManager.RegisterControl(m_pvbMinPhase, "Acceptance.Region.MinAmplitude.Phase", configurationType, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]
      {
        LantariaAccessRightsDefinitions.LantariaRole.Any
      });
      controlsManager.RegisterControl(m_pvbMaxPhase, "Acceptance.Region.MaxAmplitude.Phase", configurationType, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]
      {
        LantariaAccessRightsDefinitions.LantariaRole.Any
      });
      controlsManager.RegisterControl(m_cbxInsideSeverity, "SeverityLevel.Inside", configurationType, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]
      {
        LantariaAccessRightsDefinitions.LantariaRole.Any
      });
      controlsManager.RegisterControl(m_cbxOutsideSeverity, "SeverityLevel.Outside", configurationType, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]
      {
        LantariaAccessRightsDefinitions.LantariaRole.Any
      });
      controlsManager.RegisterControl(m_bxCondition, "Condition", configurationType, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]
      {
        LantariaAccessRightsDefinitions.LantariaRole.Any
      });
      controlsManager.RegisterControl(m_ckbCondition, "ConditionActive", configurationType, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]
      {
        LantariaAccessRightsDefinitions.LantariaRole.Any
      });
    }

    /// <summary>
    /// Writes the same text into both rectifier labels. A rectifier with abbreviation X gives
    /// "[X]", while null or any other value gives an empty string.
    /// </summary>
    private void OnRectifierChanged(
      IBindable sender,
      BindableValueChangedArgs args)
    {
      string str = string.Empty;
      if (args.Value is Rectifier rectifier)
        str = string.Format("[{0}]", rectifier.Abbreviation);
      this.m_lblMaxAmpRectifier.Text = str;
      this.m_lblMinAmpRectifier.Text = str;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a five-column grid: label, 50% editor, a 20-pixel gap, label, 50% editor. Rows are
    /// 24 pixels high, and a percent row lets the condition box fill the rest. The amplitude boxes
    /// sit in two-column sub-tables with a rectifier label beside them. That label shows "x" until
    /// the watcher first fires. The condition checkbox and box span all five columns.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_table = new TableLayoutPanel();
      this.m_edbEventGenerationState = new LantariaEnabledDisabledBox();
      this.m_lblEventGenerationState = new Label();
      this.m_cbxOutsideSeverity = new LantariaSeverityLevelComboBox();
      this.m_cbxInsideSeverity = new LantariaSeverityLevelComboBox();
      this.m_lblInsideSeverity = new Label();
      this.m_lblOutsideSeverity = new Label();
      this.m_pvbMaxPhase = new LantariaPhysicalValueBox();
      this.m_pvbMinPhase = new LantariaPhysicalValueBox();
      this.m_edbState = new LantariaEnabledDisabledBox();
      this.m_lblAlarmState = new Label();
      this.m_lblMinAmplitude = new Label();
      this.m_lblMaxAmplitude = new Label();
      this.m_lblMinPhase = new Label();
      this.m_lblMaxPhase = new Label();
      this.m_tableMaxAmp = new TableLayoutPanel();
      this.m_lblMaxAmpRectifier = new Label();
      this.m_pvbMaxAmplitude = new LantariaPhysicalValueBox();
      this.m_tableMinAmp = new TableLayoutPanel();
      this.m_lblMinAmpRectifier = new Label();
      this.m_pvbMinAmplitude = new LantariaPhysicalValueBox();
      this.m_rectifierWatcher = new BindingWatcher();
      this.m_ckbCondition = new LantariaCheckBox();
      this.m_bxCondition = new LantariaConditionBox();
      this.m_table.SuspendLayout();
      this.m_tableMaxAmp.SuspendLayout();
      this.m_tableMinAmp.SuspendLayout();
      this.SuspendLayout();
      this.m_table.ColumnCount = 5;
      this.m_table.ColumnStyles.Add(new ColumnStyle());
      this.m_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      this.m_table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
      this.m_table.ColumnStyles.Add(new ColumnStyle());
      this.m_table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      this.m_table.Controls.Add(m_ckbCondition, 0, 7);
      this.m_table.Controls.Add(m_bxCondition, 0, 8);
      this.m_table.Controls.Add(m_edbEventGenerationState, 4, 0);
      this.m_table.Controls.Add(m_lblEventGenerationState, 3, 0);
      this.m_table.Controls.Add(m_cbxOutsideSeverity, 4, 5);
      this.m_table.Controls.Add(m_cbxInsideSeverity, 1, 5);
      this.m_table.Controls.Add(m_lblInsideSeverity, 0, 5);
      this.m_table.Controls.Add(m_lblOutsideSeverity, 3, 5);
      this.m_table.Controls.Add(m_pvbMaxPhase, 4, 3);
      this.m_table.Controls.Add(m_pvbMinPhase, 4, 2);
      this.m_table.Controls.Add(m_edbState, 1, 0);
      this.m_table.Controls.Add(m_lblAlarmState, 0, 0);
      this.m_table.Controls.Add(m_lblMinAmplitude, 0, 2);
      this.m_table.Controls.Add(m_lblMaxAmplitude, 0, 3);
      this.m_table.Controls.Add(m_lblMinPhase, 3, 2);
      this.m_table.Controls.Add(m_lblMaxPhase, 3, 3);
      this.m_table.Controls.Add(m_tableMaxAmp, 1, 3);
      this.m_table.Controls.Add(m_tableMinAmp, 1, 2);
      this.m_table.Dock = DockStyle.Fill;
      this.m_table.Location = new System.Drawing.Point(0, 0);
      this.m_table.Name = "m_table";
      this.m_table.RowCount = 9;
      this.m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
      this.m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
      this.m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
      this.m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
      this.m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
      this.m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
      this.m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
      this.m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
      this.m_table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.m_table.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
      this.m_table.Size = new System.Drawing.Size(637, 279);
      this.m_table.TabIndex = 0;
      this.m_edbEventGenerationState.Dock = DockStyle.Fill;
      this.m_edbEventGenerationState.Location = new System.Drawing.Point(451, 3);
      this.m_edbEventGenerationState.Margin = new Padding(2, 3, 3, 1);
      this.m_edbEventGenerationState.Name = "m_edbEventGenerationState";
      this.m_edbEventGenerationState.Size = new System.Drawing.Size(183, 20);
      this.m_edbEventGenerationState.TabIndex = 30;
      this.m_edbEventGenerationState.Value = false;
      this.m_lblEventGenerationState.AutoSize = true;
      this.m_lblEventGenerationState.Dock = DockStyle.Fill;
      this.m_lblEventGenerationState.Location = new System.Drawing.Point(325, 0);
      this.m_lblEventGenerationState.Name = "m_lblEventGenerationState";
      this.m_lblEventGenerationState.Size = new System.Drawing.Size(121, 24);
      this.m_lblEventGenerationState.TabIndex = 29;
      this.m_lblEventGenerationState.Text = "Event generation state";
      this.m_lblEventGenerationState.TextAlign = ContentAlignment.MiddleLeft;
      this.m_cbxOutsideSeverity.Configuration = null;
      this.m_cbxOutsideSeverity.DataEntity = null;
      this.m_cbxOutsideSeverity.Dock = DockStyle.Fill;
      this.m_cbxOutsideSeverity.DropDownWidth = 0;
      this.m_cbxOutsideSeverity.Editable = false;
      this.m_cbxOutsideSeverity.FieldReadOnly = false;
      this.m_cbxOutsideSeverity.ImageList = null;
      this.m_cbxOutsideSeverity.Location = new System.Drawing.Point(451, 123);
      this.m_cbxOutsideSeverity.Margin = new Padding(2, 3, 3, 1);
      this.m_cbxOutsideSeverity.Name = "m_cbxOutsideSeverity";
      this.m_cbxOutsideSeverity.SelectedIndex = -1;
      this.m_cbxOutsideSeverity.SelectedItem = null;
      this.m_cbxOutsideSeverity.SelectedValue = null;
      this.m_cbxOutsideSeverity.SeverityLevels = null;
      this.m_cbxOutsideSeverity.Size = new System.Drawing.Size(183, 20);
      this.m_cbxOutsideSeverity.Sorted = false;
      this.m_cbxOutsideSeverity.TabIndex = 26;
      this.m_cbxOutsideSeverity.UseAutoDropDownWidth = true;
      this.m_cbxOutsideSeverity.UseAutoFill = true;
      this.m_cbxInsideSeverity.Configuration = null;
      this.m_cbxInsideSeverity.DataEntity = null;
      this.m_cbxInsideSeverity.Dock = DockStyle.Fill;
      this.m_cbxInsideSeverity.DropDownWidth = 0;
      this.m_cbxInsideSeverity.Editable = false;
      this.m_cbxInsideSeverity.FieldReadOnly = false;
      this.m_cbxInsideSeverity.ImageList = null;
      this.m_cbxInsideSeverity.Location = new System.Drawing.Point(116, 123);
      this.m_cbxInsideSeverity.Margin = new Padding(2, 3, 3, 1);
      this.m_cbxInsideSeverity.Name = "m_cbxInsideSeverity";
      this.m_cbxInsideSeverity.SelectedIndex = -1;
      this.m_cbxInsideSeverity.SelectedItem = null;
      this.m_cbxInsideSeverity.SelectedValue = null;
      this.m_cbxInsideSeverity.SeverityLevels = null;
      this.m_cbxInsideSeverity.Size = new System.Drawing.Size(183, 20);
      this.m_cbxInsideSeverity.Sorted = false;
      this.m_cbxInsideSeverity.TabIndex = 25;
      this.m_cbxInsideSeverity.UseAutoDropDownWidth = true;
      this.m_cbxInsideSeverity.UseAutoFill = true;
      this.m_lblInsideSeverity.AutoSize = true;
      this.m_lblInsideSeverity.Dock = DockStyle.Fill;
      this.m_lblInsideSeverity.Location = new System.Drawing.Point(3, 120);
      this.m_lblInsideSeverity.Name = "m_lblInsideSeverity";
      this.m_lblInsideSeverity.Size = new System.Drawing.Size(108, 24);
      this.m_lblInsideSeverity.TabIndex = 14;
      this.m_lblInsideSeverity.Text = "Inside severity";
      this.m_lblInsideSeverity.TextAlign = ContentAlignment.MiddleLeft;
      this.m_lblOutsideSeverity.AutoSize = true;
      this.m_lblOutsideSeverity.Dock = DockStyle.Fill;
      this.m_lblOutsideSeverity.Location = new System.Drawing.Point(325, 120);
      this.m_lblOutsideSeverity.Name = "m_lblOutsideSeverity";
      this.m_lblOutsideSeverity.Size = new System.Drawing.Size(121, 24);
      this.m_lblOutsideSeverity.TabIndex = 13;
      this.m_lblOutsideSeverity.Text = "Outside severity";
      this.m_lblOutsideSeverity.TextAlign = ContentAlignment.MiddleLeft;
      this.m_pvbMaxPhase.Dock = DockStyle.Fill;
      this.m_pvbMaxPhase.Location = new System.Drawing.Point(451, 75);
      this.m_pvbMaxPhase.Margin = new Padding(2, 3, 3, 1);
      this.m_pvbMaxPhase.Name = "m_pvbMaxPhase";
      this.m_pvbMaxPhase.PhysicalQuantity = null;
      this.m_pvbMaxPhase.ReadOnly = false;
      this.m_pvbMaxPhase.Size = new System.Drawing.Size(183, 20);
      this.m_pvbMaxPhase.TabIndex = 12;
      this.m_pvbMinPhase.Dock = DockStyle.Fill;
      this.m_pvbMinPhase.Location = new System.Drawing.Point(451, 51);
      this.m_pvbMinPhase.Margin = new Padding(2, 3, 3, 1);
      this.m_pvbMinPhase.Name = "m_pvbMinPhase";
      this.m_pvbMinPhase.PhysicalQuantity = null;
      this.m_pvbMinPhase.ReadOnly = false;
      this.m_pvbMinPhase.Size = new System.Drawing.Size(183, 20);
      this.m_pvbMinPhase.TabIndex = 11;
      this.m_edbState.Dock = DockStyle.Fill;
      this.m_edbState.Location = new System.Drawing.Point(116, 3);
      this.m_edbState.Margin = new Padding(2, 3, 3, 1);
      this.m_edbState.Name = "m_edbState";
      this.m_edbState.Size = new System.Drawing.Size(183, 20);
      this.m_edbState.TabIndex = 8;
      this.m_edbState.Value = false;
      this.m_lblAlarmState.AutoSize = true;
      this.m_lblAlarmState.Dock = DockStyle.Fill;
      this.m_lblAlarmState.Location = new System.Drawing.Point(3, 0);
      this.m_lblAlarmState.Name = "m_lblAlarmState";
      this.m_lblAlarmState.Size = new System.Drawing.Size(108, 24);
      this.m_lblAlarmState.TabIndex = 0;
      this.m_lblAlarmState.Text = "State";
      this.m_lblAlarmState.TextAlign = ContentAlignment.MiddleLeft;
      this.m_lblMinAmplitude.AutoSize = true;
      this.m_lblMinAmplitude.Dock = DockStyle.Fill;
      this.m_lblMinAmplitude.Location = new System.Drawing.Point(3, 48);
      this.m_lblMinAmplitude.Name = "m_lblMinAmplitude";
      this.m_lblMinAmplitude.Size = new System.Drawing.Size(108, 24);
      this.m_lblMinAmplitude.TabIndex = 1;
      this.m_lblMinAmplitude.Text = "Acceptance min amp.";
      this.m_lblMinAmplitude.TextAlign = ContentAlignment.MiddleLeft;
      this.m_lblMaxAmplitude.AutoSize = true;
      this.m_lblMaxAmplitude.Dock = DockStyle.Fill;
      this.m_lblMaxAmplitude.Location = new System.Drawing.Point(3, 72);
      this.m_lblMaxAmplitude.Name = "m_lblMaxAmplitude";
      this.m_lblMaxAmplitude.Size = new System.Drawing.Size(108, 24);
      this.m_lblMaxAmplitude.TabIndex = 2;
      this.m_lblMaxAmplitude.Text = "Acceptance max amp.";
      this.m_lblMaxAmplitude.TextAlign = ContentAlignment.MiddleLeft;
      this.m_lblMinPhase.AutoSize = true;
      this.m_lblMinPhase.Dock = DockStyle.Fill;
      this.m_lblMinPhase.Location = new System.Drawing.Point(325, 48);
      this.m_lblMinPhase.Name = "m_lblMinPhase";
      this.m_lblMinPhase.Size = new System.Drawing.Size(121, 24);
      this.m_lblMinPhase.TabIndex = 3;
      this.m_lblMinPhase.Text = "Acceptance min phase";
      this.m_lblMinPhase.TextAlign = ContentAlignment.MiddleLeft;
      this.m_lblMaxPhase.AutoSize = true;
      this.m_lblMaxPhase.Dock = DockStyle.Fill;
      this.m_lblMaxPhase.Location = new System.Drawing.Point(325, 72);
      this.m_lblMaxPhase.Name = "m_lblMaxPhase";
      this.m_lblMaxPhase.Size = new System.Drawing.Size(121, 24);
      this.m_lblMaxPhase.TabIndex = 4;
      this.m_lblMaxPhase.Text = "Acceptance max phase";
      this.m_lblMaxPhase.TextAlign = ContentAlignment.MiddleLeft;
      this.m_tableMaxAmp.ColumnCount = 2;
      this.m_tableMaxAmp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.m_tableMaxAmp.ColumnStyles.Add(new ColumnStyle());
      this.m_tableMaxAmp.Controls.Add(m_lblMaxAmpRectifier, 1, 0);
      this.m_tableMaxAmp.Controls.Add(m_pvbMaxAmplitude, 0, 0);
      this.m_tableMaxAmp.Dock = DockStyle.Fill;
      this.m_tableMaxAmp.Location = new System.Drawing.Point(114, 72);
      this.m_tableMaxAmp.Margin = new Padding(0);
      this.m_tableMaxAmp.Name = "m_tableMaxAmp";
      this.m_tableMaxAmp.RowCount = 1;
      this.m_tableMaxAmp.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.m_tableMaxAmp.Size = new System.Drawing.Size(188, 24);
      this.m_tableMaxAmp.TabIndex = 27;
      this.m_lblMaxAmpRectifier.AutoSize = true;
      this.m_lblMaxAmpRectifier.Dock = DockStyle.Fill;
      this.m_lblMaxAmpRectifier.Location = new System.Drawing.Point(175, 0);
      this.m_lblMaxAmpRectifier.Name = "m_lblMaxAmpRectifier";
      this.m_lblMaxAmpRectifier.Size = new System.Drawing.Size(10, 24);
      this.m_lblMaxAmpRectifier.TabIndex = 0;
      this.m_lblMaxAmpRectifier.Text = "x";
      this.m_lblMaxAmpRectifier.TextAlign = ContentAlignment.MiddleLeft;
      this.m_pvbMaxAmplitude.Dock = DockStyle.Fill;
      this.m_pvbMaxAmplitude.Location = new System.Drawing.Point(2, 3);
      this.m_pvbMaxAmplitude.Margin = new Padding(2, 3, 3, 1);
      this.m_pvbMaxAmplitude.Name = "m_pvbMaxAmplitude";
      this.m_pvbMaxAmplitude.PhysicalQuantity = null;
      this.m_pvbMaxAmplitude.ReadOnly = false;
      this.m_pvbMaxAmplitude.Size = new System.Drawing.Size(167, 20);
      this.m_pvbMaxAmplitude.TabIndex = 10;
      this.m_tableMinAmp.ColumnCount = 2;
      this.m_tableMinAmp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      this.m_tableMinAmp.ColumnStyles.Add(new ColumnStyle());
      this.m_tableMinAmp.Controls.Add(m_lblMinAmpRectifier, 1, 0);
      this.m_tableMinAmp.Controls.Add(m_pvbMinAmplitude, 0, 0);
      this.m_tableMinAmp.Dock = DockStyle.Fill;
      this.m_tableMinAmp.Location = new System.Drawing.Point(114, 48);
      this.m_tableMinAmp.Margin = new Padding(0);
      this.m_tableMinAmp.Name = "m_tableMinAmp";
      this.m_tableMinAmp.RowCount = 1;
      this.m_tableMinAmp.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.m_tableMinAmp.Size = new System.Drawing.Size(188, 24);
      this.m_tableMinAmp.TabIndex = 28;
      this.m_lblMinAmpRectifier.AutoSize = true;
      this.m_lblMinAmpRectifier.Dock = DockStyle.Fill;
      this.m_lblMinAmpRectifier.Location = new System.Drawing.Point(175, 0);
      this.m_lblMinAmpRectifier.Name = "m_lblMinAmpRectifier";
      this.m_lblMinAmpRectifier.Size = new System.Drawing.Size(10, 24);
      this.m_lblMinAmpRectifier.TabIndex = 0;
      this.m_lblMinAmpRectifier.Text = "x";
      this.m_lblMinAmpRectifier.TextAlign = ContentAlignment.MiddleLeft;
      this.m_pvbMinAmplitude.Dock = DockStyle.Fill;
      this.m_pvbMinAmplitude.Location = new System.Drawing.Point(2, 3);
      this.m_pvbMinAmplitude.Margin = new Padding(2, 3, 3, 1);
      this.m_pvbMinAmplitude.Name = "m_pvbMinAmplitude";
      this.m_pvbMinAmplitude.PhysicalQuantity = null;
      this.m_pvbMinAmplitude.ReadOnly = false;
      this.m_pvbMinAmplitude.Size = new System.Drawing.Size(167, 20);
      this.m_pvbMinAmplitude.TabIndex = 9;
      this.m_rectifierWatcher.ValueChanged += new BindableValueChangedHandler(this.OnRectifierChanged);
      this.m_ckbCondition.AutoSize = true;
      this.m_ckbCondition.ButtonProperties.BorderOffset = 2;
      this.m_ckbCondition.Checked = true;
      this.m_ckbCondition.CheckState = CheckState.Checked;
      this.m_table.SetColumnSpan(m_ckbCondition, 5);
      this.m_ckbCondition.Dock = DockStyle.Fill;
      this.m_ckbCondition.ImeMode = ImeMode.NoControl;
      this.m_ckbCondition.Location = new System.Drawing.Point(3, 171);
      this.m_ckbCondition.Name = "m_ckbCondition";
      this.m_ckbCondition.Size = new System.Drawing.Size(631, 18);
      this.m_ckbCondition.TabIndex = 31;
      this.m_ckbCondition.Text = "Alarm is checked during certain condition";
      this.m_table.SetColumnSpan(m_bxCondition, 5);
      this.m_bxCondition.DataEntities = null;
      this.m_bxCondition.Dock = DockStyle.Fill;
      this.m_bxCondition.Location = new System.Drawing.Point(3, 195);
      this.m_bxCondition.Name = "m_bxCondition";
      this.m_bxCondition.Size = new System.Drawing.Size(631, 81);
      this.m_bxCondition.StateEntities = null;
      this.m_bxCondition.TabIndex = 32;
      this.m_bxCondition.Value = null;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(m_table);
      this.Name = nameof (RingSectorAcceptanceRegionServerAlarmSetupControl);
      this.Size = new System.Drawing.Size(637, 279);
      this.m_table.ResumeLayout(false);
      this.m_table.PerformLayout();
      this.m_tableMaxAmp.ResumeLayout(false);
      this.m_tableMaxAmp.PerformLayout();
      this.m_tableMinAmp.ResumeLayout(false);
      this.m_tableMinAmp.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}

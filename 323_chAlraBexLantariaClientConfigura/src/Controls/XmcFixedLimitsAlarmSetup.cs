/*
 * Edit panel for one XmcFixedLimitAlarm: a five-column table holds the state and event-generation
 * switches, the time delay, the hysteresis and the unit in which limits are edited, with a limits
 * grid spanning the bottom row. Bind casts the alarm, fills the unit list from the owning entity's
 * physical quantity, calls base.Bind and then hands the alarm to the grid. Unbind undoes these
 * steps in reverse. RegisterControls maps each editor to an alarm property with a required role.
 * The cached alarm lets the grid be reassigned when its visibility changes and the unit list be
 * rebuilt when the physical value changes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;


namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls
{
  public partial class XmcFixedLimitsAlarmSetup: AlarmSetupControl
  {
    #region attributs

    /// <summary>
    /// The bound alarm. It is null before Bind and after Unbind, and the handlers test for that.
    /// </summary>
    XmcFixedLimitAlarm _alarm;
   
    #endregion

    #region constructors

    public XmcFixedLimitsAlarmSetup()
    {
      InitializeComponent();

      // Reassigns the alarm to the grid each time its visibility toggles.
      m_dgvAlarmLimits.VisibleChanged += OnDataGridViewAlarmLimitsVisibleChanged;
    }

    #endregion

    #region public methods

    public override void Bind(IAlarm alarm)
    {
      // Any other alarm type, or null, yields null here, so Bind throws and _alarm stays null.
      _alarm = alarm as XmcFixedLimitAlarm;
      if (_alarm == null)
      {
        throw new NotSupportedException();
      }

      // An alarm not yet attached to an entity skips unit population, and the combo keeps its
      // previous items.
      if (_alarm.Entity != null)
      {
        m_cbxAlarmUnit.PopulateUnit(_alarm.Entity.PhysicalQuantity, _alarm.LimitsUnit);
      }

      base.Bind(alarm);

      // The grid receives the alarm only after base.Bind has run.
      m_dgvAlarmLimits.Alarm = _alarm;
    }

    public override void Unbind(IAlarm alarm)
    {
      // The base unbinds first, then the grid is detached. Clearing _alarm last stops the
      // visibility handler from reattaching it.
      base.Unbind(alarm);
      m_dgvAlarmLimits.Alarm = null;
      _alarm = null;
    }

    public override void NotifyPhysicalValueChanged()
    {
      // This does nothing when no alarm is bound or the alarm has no entity. Otherwise the unit
      // choices are rebuilt for the new physical quantity, keeping the current LimitsUnit.
      if (_alarm?.Entity != null)
      {
        m_cbxAlarmUnit.PopulateUnit(_alarm.Entity.PhysicalQuantity, _alarm.LimitsUnit);
      }

    }

    #endregion

    #region protected methods

    protected override void RegisterControls(IControlsManager controlsManager)
    {
      // Property names come from nameof, so renaming an alarm property breaks compilation instead
      // of silently breaking a binding.
      Type objectType = typeof(XmcFixedLimitAlarm);
      // The time delay, hysteresis and unit fields are editable from the ZenraLia role, while the
      // on/off switches need Administrator.
      controlsManager.RegisterControl(m_tsbAlarmTimeDelay, nameof(XmcFixedLimitAlarm.TimeDelay), objectType, BindingType.ReadWrite, LantariaRole.Installer);
      controlsManager.RegisterControl(m_txtAlarmHysteresis, nameof(XmcFixedLimitAlarm.Hysteresis), objectType, BindingType.ReadWrite, LantariaRole.Installer);
      controlsManager.RegisterControl(m_cbxAlarmUnit, nameof(XmcFixedLimitAlarm.LimitsUnit), objectType, BindingType.ReadWrite, LantariaRole.Installer);
      controlsManager.RegisterControl(m_edbState, nameof(XmcFixedLimitAlarm.IsDisabled), objectType, BindingType.ReadWrite, LantariaRole.Admin);
      controlsManager.RegisterControl(m_edbEventGenerationState, nameof(XmcFixedLimitAlarm.IsEventGenerationDisabled), objectType, BindingType.ReadWrite, LantariaRole.Admin);

      // The limits grid registers its own editors with the same manager.
      m_dgvAlarmLimits.RegisterControls(controlsManager);
    }

    #endregion

    #region event handling

    private void OnDataGridViewAlarmLimitsVisibleChanged(object sender, EventArgs e)
    {
      // With nothing bound, the grid's Alarm is left unchanged, which is null after Unbind.
      if(_alarm != null)
      {
        m_dgvAlarmLimits.Alarm = _alarm;
      }
    }

    #endregion

    #region private methods
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // InitializeComponent never assigns components, so it may be null here.
      if(disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "InitializeComponent")]
    private void InitializeComponent()
    {
      this.m_tableAlarm = new System.Windows.Forms.TableLayoutPanel();
      this.m_edbEventGenerationState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
      this.m_lblEventGeneration = new System.Windows.Forms.Label();
      this.m_txtAlarmHysteresis = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
      this.m_tsbAlarmTimeDelay = new ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox();
      this.m_lblHysteresis = new System.Windows.Forms.Label();
      this.m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
      this.m_cbxAlarmUnit = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
      this.m_lblUnit = new System.Windows.Forms.Label();
      this.m_lblAlarmState = new System.Windows.Forms.Label();
      this.m_lblLimits = new System.Windows.Forms.Label();
      this.m_dgvAlarmLimits = new ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.FixedLimitsAlarmGrid();
      this.m_lblTimeDelay = new System.Windows.Forms.Label();
      this.m_tableAlarm.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_tableAlarm
      // 
      this.m_tableAlarm.ColumnCount = 5;
      this.m_tableAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
      this.m_tableAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.m_tableAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
      this.m_tableAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.m_tableAlarm.Controls.Add(this.m_edbEventGenerationState, 4, 0);
      this.m_tableAlarm.Controls.Add(this.m_lblEventGeneration, 3, 0);
      this.m_tableAlarm.Controls.Add(this.m_txtAlarmHysteresis, 4, 2);
      this.m_tableAlarm.Controls.Add(this.m_tsbAlarmTimeDelay, 4, 1);
      this.m_tableAlarm.Controls.Add(this.m_lblHysteresis, 3, 2);
      this.m_tableAlarm.Controls.Add(this.m_edbState, 1, 0);
      this.m_tableAlarm.Controls.Add(this.m_cbxAlarmUnit, 1, 1);
      this.m_tableAlarm.Controls.Add(this.m_lblUnit, 0, 1);
      this.m_tableAlarm.Controls.Add(this.m_lblAlarmState, 0, 0);
      this.m_tableAlarm.Controls.Add(this.m_lblLimits, 0, 3);
      this.m_tableAlarm.Controls.Add(this.m_dgvAlarmLimits, 0, 4);
      this.m_tableAlarm.Controls.Add(this.m_lblTimeDelay, 3, 1);
      this.m_tableAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_tableAlarm.Location = new System.Drawing.Point(0, 0);
      this.m_tableAlarm.Margin = new System.Windows.Forms.Padding(0);
      this.m_tableAlarm.Name = "m_tableAlarm";
      this.m_tableAlarm.RowCount = 5;
      this.m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tableAlarm.Size = new System.Drawing.Size(599, 391);
      this.m_tableAlarm.TabIndex = 2;
      // 
      // m_edbEventGenerationState
      // 
      this.m_edbEventGenerationState.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_edbEventGenerationState.Location = new System.Drawing.Point(446, 3);
      this.m_edbEventGenerationState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
      this.m_edbEventGenerationState.Name = "m_edbEventGenerationState";
      this.m_edbEventGenerationState.Size = new System.Drawing.Size(150, 20);
      this.m_edbEventGenerationState.TabIndex = 9;
      this.m_edbEventGenerationState.Value = false;
      // 
      // m_lblEventGeneration
      // 
      this.m_lblEventGeneration.AutoSize = true;
      this.m_lblEventGeneration.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_lblEventGeneration.Location = new System.Drawing.Point(312, 0);
      this.m_lblEventGeneration.Name = "m_lblEventGeneration";
      this.m_lblEventGeneration.Size = new System.Drawing.Size(129, 24);
      this.m_lblEventGeneration.TabIndex = 8;
      this.m_lblEventGeneration.Text = "EventGenerationState";
      this.m_lblEventGeneration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_txtAlarmHysteresis
      // 
      this.m_txtAlarmHysteresis.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_txtAlarmHysteresis.Enabled = true;
      this.m_txtAlarmHysteresis.FieldReadOnly = false;
      this.m_txtAlarmHysteresis.InformationMessage = "";
      this.m_txtAlarmHysteresis.IsForwardNavigation = false;
      this.m_txtAlarmHysteresis.Location = new System.Drawing.Point(446, 51);
      this.m_txtAlarmHysteresis.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
      this.m_txtAlarmHysteresis.Max = 3.4028234663852886E+38D;
      this.m_txtAlarmHysteresis.Min = -3.4028234663852886E+38D;
      this.m_txtAlarmHysteresis.Name = "m_txtAlarmHysteresis";
      this.m_txtAlarmHysteresis.NavigationName = null;
      this.m_txtAlarmHysteresis.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Double;
      this.m_txtAlarmHysteresis.ReadOnly = false;
      this.m_txtAlarmHysteresis.ShowNavigation = false;
      this.m_txtAlarmHysteresis.Size = new System.Drawing.Size(150, 20);
      this.m_txtAlarmHysteresis.TabIndex = 3;
      this.m_txtAlarmHysteresis.UseSystemPasswordChar = false;
      // 
      // m_tsbAlarmTimeDelay
      // 
      this.m_tsbAlarmTimeDelay.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_tsbAlarmTimeDelay.Location = new System.Drawing.Point(446, 27);
      this.m_tsbAlarmTimeDelay.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
      this.m_tsbAlarmTimeDelay.Name = "m_tsbAlarmTimeDelay";
      this.m_tsbAlarmTimeDelay.Size = new System.Drawing.Size(150, 20);
      this.m_tsbAlarmTimeDelay.TabIndex = 2;
      this.m_tsbAlarmTimeDelay.Value = new System.TimeSpan(0, 0, 0, 0, 0);
      // 
      // m_lblHysteresis
      // 
      this.m_lblHysteresis.AutoSize = true;
      this.m_lblHysteresis.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_lblHysteresis.Location = new System.Drawing.Point(312, 48);
      this.m_lblHysteresis.Name = "m_lblHysteresis";
      this.m_lblHysteresis.Size = new System.Drawing.Size(129, 24);
      this.m_lblHysteresis.TabIndex = 1;
      this.m_lblHysteresis.Text = "Hysteresis";
      this.m_lblHysteresis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_edbState
      // 
      this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_edbState.Location = new System.Drawing.Point(137, 3);
      this.m_edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
      this.m_edbState.Name = "m_edbState";
      this.m_edbState.Size = new System.Drawing.Size(149, 20);
      this.m_edbState.TabIndex = 7;
      this.m_edbState.Value = false;
      // 
      // m_cbxAlarmUnit
      // 
      this.m_cbxAlarmUnit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_cbxAlarmUnit.DropDownWidth = 0;
      this.m_cbxAlarmUnit.Editable = false;
      this.m_cbxAlarmUnit.FieldReadOnly = false;
      this.m_cbxAlarmUnit.ImageList = null;
      this.m_cbxAlarmUnit.Location = new System.Drawing.Point(137, 27);
      this.m_cbxAlarmUnit.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
      this.m_cbxAlarmUnit.Name = "m_cbxAlarmUnit";
      this.m_cbxAlarmUnit.SelectedIndex = -1;
      this.m_cbxAlarmUnit.SelectedItem = null;
      this.m_cbxAlarmUnit.SelectedValue = null;
      this.m_cbxAlarmUnit.Size = new System.Drawing.Size(149, 20);
      this.m_cbxAlarmUnit.Sorted = false;
      this.m_cbxAlarmUnit.TabIndex = 6;
      this.m_cbxAlarmUnit.UseAutoDropDownWidth = true;
      this.m_cbxAlarmUnit.UseAutoFill = true;
      // 
      // m_lblUnit
      // 
      this.m_lblUnit.AutoSize = true;
      this.m_lblUnit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_lblUnit.Location = new System.Drawing.Point(3, 24);
      this.m_lblUnit.Name = "m_lblUnit";
      this.m_lblUnit.Size = new System.Drawing.Size(129, 24);
      this.m_lblUnit.TabIndex = 1;
      this.m_lblUnit.Text = "Edit limits in unit";
      this.m_lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_lblAlarmState
      // 
      this.m_lblAlarmState.AutoSize = true;
      this.m_lblAlarmState.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_lblAlarmState.Location = new System.Drawing.Point(3, 0);
      this.m_lblAlarmState.Name = "m_lblAlarmState";
      this.m_lblAlarmState.Size = new System.Drawing.Size(129, 24);
      this.m_lblAlarmState.TabIndex = 0;
      this.m_lblAlarmState.Text = "Alarm state";
      this.m_lblAlarmState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_lblLimits
      // 
      this.m_lblLimits.AutoSize = true;
      this.m_tableAlarm.SetColumnSpan(this.m_lblLimits, 2);
      this.m_lblLimits.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_lblLimits.Location = new System.Drawing.Point(3, 72);
      this.m_lblLimits.Name = "m_lblLimits";
      this.m_lblLimits.Size = new System.Drawing.Size(283, 24);
      this.m_lblLimits.TabIndex = 3;
      this.m_lblLimits.Text = "Limits";
      this.m_lblLimits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_dgvAlarmLimits
      // 
      this.m_dgvAlarmLimits.Alarm = null;
      this.m_tableAlarm.SetColumnSpan(this.m_dgvAlarmLimits, 5);
      this.m_dgvAlarmLimits.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_dgvAlarmLimits.Location = new System.Drawing.Point(3, 99);
      this.m_dgvAlarmLimits.Name = "m_dgvAlarmLimits";
      this.m_dgvAlarmLimits.Size = new System.Drawing.Size(593, 289);
      this.m_dgvAlarmLimits.TabIndex = 4;
      // 
      // m_lblTimeDelay
      // 
      this.m_lblTimeDelay.AutoSize = true;
      this.m_lblTimeDelay.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_lblTimeDelay.Location = new System.Drawing.Point(312, 24);
      this.m_lblTimeDelay.Name = "m_lblTimeDelay";
      this.m_lblTimeDelay.Size = new System.Drawing.Size(129, 24);
      this.m_lblTimeDelay.TabIndex = 0;
      this.m_lblTimeDelay.Text = "Time delay";
      this.m_lblTimeDelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // XmcFixedLimitsAlarmSetup
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_tableAlarm);
      this.Name = "XmcFixedLimitsAlarmSetup";
      this.Size = new System.Drawing.Size(599, 391);
      this.m_tableAlarm.ResumeLayout(false);
      this.m_tableAlarm.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel m_tableAlarm;
    private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxAlarmUnit;
    private Common.Controls.Alarms.FixedLimitsAlarmGrid m_dgvAlarmLimits;
    private System.Windows.Forms.Label m_lblAlarmState;
    private System.Windows.Forms.Label m_lblUnit;
    private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_edbState;
    private System.Windows.Forms.Label m_lblTimeDelay;
    private System.Windows.Forms.Label m_lblLimits;
    private System.Windows.Forms.Label m_lblHysteresis;
    private IContainer components;
    private ch.AlraBex.Lantaria.Controls.LantariaTimeSpanBox m_tsbAlarmTimeDelay;
    private ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox m_txtAlarmHysteresis;
    private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_edbEventGenerationState;
    private System.Windows.Forms.Label m_lblEventGeneration;
    #endregion
  }
}

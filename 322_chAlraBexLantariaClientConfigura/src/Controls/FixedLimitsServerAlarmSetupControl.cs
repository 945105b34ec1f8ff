/*
 * Edits one fixed-limits server alarm: a state box, an event-generation box and a unit combo are
 * registered with a controls manager, and a limits grid shows the alarm's limits. Bind stores the
 * alarm, hooks a watcher onto the owner's physical-quantity property, lets the base class bind,
 * then hands the alarm to the grid. Unbind undoes these steps in reverse. Whenever the physical
 * quantity changes, through the watcher or through NotifyPhysicalValueChanged, the unit combo is
 * refilled from it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls
{
    public class FixedLimitsServerAlarmSetupControl : AlarmSetupControl
    {
        #region Fields

        /// <summary>
        /// Bound alarm; null until Bind and again after Unbind. NotifyPhysicalValueChanged and the
        /// grid visibility handler check it before use.
        /// </summary>
        FixedLimitsServerAlarm m_alarm;

        #endregion

        #region Constructors

        #region Public

        public FixedLimitsServerAlarmSetupControl()
        {
            InitializeComponent();

            m_dgvAlarmLimits.VisibleChanged += OnDataGridViewAlarmLimitsVisibleChanged;
        }

        #endregion

        #endregion

        #region Methods

        #region Public


        public override void Bind(IAlarm alarm)
        {
            // Any other alarm type, or null, fails the cast and ends in NotSupportedException
            // before anything is bound.
            m_alarm = alarm as FixedLimitsServerAlarm;

            if (m_alarm == null)
            {
                throw new NotSupportedException();
            }

            if (m_alarm.DataEntity != null)
            {
                // Watches the owner's physical-quantity property so the unit combo follows it;
                // this hook is made only when the alarm has a data entity.
                Binder.Bind(m_alarm.Owner,Constants.EntityPhysicalQuantity, m_alarm.Owner.GetType(), m_entityPhysicalQuantityWatcher, true);
            }

            base.Bind(alarm);

            // The grid gets the alarm last, after the watcher and the base binding are in place.
            m_dgvAlarmLimits.Alarm = m_alarm;
        }
        /// <summary>
        /// Drops the watcher, unbinds the base, then clears the grid and the stored alarm. It reads
        /// the stored alarm rather than the argument, so Bind must have run first.
        /// </summary>
        public override void Unbind(IAlarm alarm)
        {
            if (m_alarm.Owner != null)
            {
                Binder.Unbind(m_alarm.Owner,Constants.EntityPhysicalQuantity, m_alarm.Owner.GetType(), m_entityPhysicalQuantityWatcher);
            }

            base.Unbind(alarm);

            m_dgvAlarmLimits.Alarm = null;
            m_alarm = null;
        }

        public override void NotifyPhysicalValueChanged()
        {
            if (m_alarm != null && m_alarm.Owner != null)
            {
                // Refills the unit choices from the owner's current physical quantity; does
                // nothing while no alarm or owner is bound.
                m_cbxAlarmUnit.PopulateUnit(m_alarm.Owner.PhysicalQuantity, null);
            }
        }

        #endregion
        #region Protected

        protected override void RegisterControls(IControlsManager controlsManager)
        {
            // All three controls are registered read-write under the alarm type as key.
            Type key = typeof (FixedLimitsServerAlarm);
            // The unit combo is tied to the Service role; the two state boxes below get a
            // one-element role array holding the enum's default value.
            controlsManager.RegisterControl(m_cbxAlarmUnit, Constants.Unit, key, BindingType.ReadWrite, new[]
                                                                                                              {
                                                                                                                  LantariaAccessRightsDefinitions.LantariaRole.Service
                                                                                                              });
            controlsManager.RegisterControl(m_edbState, Constants.State, key, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]);
            controlsManager.RegisterControl(m_edbEventGenerationState, Constants.EventGenerationState, key, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]);
            // The grid registers its own controls with the same manager.
            m_dgvAlarmLimits.RegisterControls(controlsManager);
        }

        #endregion

        #region Private

        /// <summary>
        /// Hands the bound alarm to the grid again each time the grid's visibility flips; skipped
        /// while unbound.
        /// </summary>
        void OnDataGridViewAlarmLimitsVisibleChanged(object sender, EventArgs e)
        {
            if (m_alarm != null)
            {
                m_dgvAlarmLimits.Alarm = m_alarm;
            }
        }

        /// <summary>
        /// Watcher callback; it fires only while Bind has connected the watcher, and it refills the
        /// unit combo the same way NotifyPhysicalValueChanged does.
        /// </summary>
        void OnEntityPhysicalQuantityChanged(IBindable sender, BindableValueChangedArgs args)
        {
            if (m_alarm.Owner != null)
            {
                m_cbxAlarmUnit.PopulateUnit(m_alarm.Owner.PhysicalQuantity, null);
            }
        }

        #endregion

        #endregion

        #region Designer

        #region Members

        IContainer components;
        LantariaEnabledDisabledBox m_edbState;
        LantariaComboBox m_cbxAlarmUnit;
        Label m_lblUnit;
        PictureBox m_graph;
        TableLayoutPanel m_tableAlarm;
        LantariaEnabledDisabledBox m_edbEventGenerationState;
        Label m_lblEventGeneration;
        Label m_lblAlarmState;
        Label m_lblLimits;
        FixedLimitsAlarmGrid m_dgvAlarmLimits;
        /// <summary>
        /// Connected to the owner in Bind and disconnected in Unbind; its ValueChanged handler is
        /// attached at the end of InitializeComponent.
        /// </summary>
        BindingWatcher m_entityPhysicalQuantityWatcher;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a five-column table: label and field pairs sit in columns 0–1 and 3–4 with a
        /// fixed 20-pixel gap in column 2. There are four 24-pixel rows, then a fill row holding
        /// the limits grid on the left and the picture on the right.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixedLimitsServerAlarmSetupControl));
            m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            m_cbxAlarmUnit = new LantariaComboBox();
            m_lblUnit = new System.Windows.Forms.Label();
            m_graph = new System.Windows.Forms.PictureBox();
            m_lblAlarmState = new System.Windows.Forms.Label();
            m_lblLimits = new System.Windows.Forms.Label();
            m_tableAlarm = new System.Windows.Forms.TableLayoutPanel();
            m_edbEventGenerationState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            m_lblEventGeneration = new System.Windows.Forms.Label();
            m_dgvAlarmLimits = new ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.FixedLimitsAlarmGrid();
            m_entityPhysicalQuantityWatcher = new Lantaria.Controls.BindingWatcher();
            ((System.ComponentModel.ISupportInitialize)(m_graph)).BeginInit();
            m_tableAlarm.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_edbState
            // 
            this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbState.Location = new System.Drawing.Point(137, 3);
            this.m_edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Size = new System.Drawing.Size(141, 20);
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
            this.m_cbxAlarmUnit.Size = new System.Drawing.Size(141, 20);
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
            this.m_lblUnit.Text = "Unit";
            this.m_lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_graph
            // 
            this.m_tableAlarm.SetColumnSpan(this.m_graph, 2);
            this.m_graph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_graph.Image = ((System.Drawing.Image) (resources.GetObject("m_graph.Image")));
            this.m_graph.Location = new System.Drawing.Point(304, 99);
            this.m_graph.Name = "m_graph";
            this.m_graph.Size = new System.Drawing.Size(276, 219);
            this.m_graph.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_graph.TabIndex = 2;
            this.m_graph.TabStop = false;
            // 
            // m_lblAlarmState
            // 
            this.m_lblAlarmState.AutoSize = true;
            this.m_lblAlarmState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblAlarmState.Location = new System.Drawing.Point(3, 0);
            this.m_lblAlarmState.Name = "m_lblAlarmState";
            this.m_lblAlarmState.Size = new System.Drawing.Size(129, 24);
            this.m_lblAlarmState.TabIndex = 0;
            this.m_lblAlarmState.Text = "State";
            this.m_lblAlarmState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLimits
            // 
            this.m_lblLimits.AutoSize = true;
            this.m_tableAlarm.SetColumnSpan(this.m_lblLimits, 2);
            this.m_lblLimits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblLimits.Location = new System.Drawing.Point(3, 72);
            this.m_lblLimits.Name = "m_lblLimits";
            this.m_lblLimits.Size = new System.Drawing.Size(275, 24);
            this.m_lblLimits.TabIndex = 3;
            this.m_lblLimits.Text = "Limits";
            this.m_lblLimits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.m_tableAlarm.Controls.Add(this.m_edbState, 1, 0);
            this.m_tableAlarm.Controls.Add(this.m_cbxAlarmUnit, 1, 1);
            this.m_tableAlarm.Controls.Add(this.m_lblUnit, 0, 1);
            this.m_tableAlarm.Controls.Add(this.m_graph, 3, 4);
            this.m_tableAlarm.Controls.Add(this.m_lblAlarmState, 0, 0);
            this.m_tableAlarm.Controls.Add(this.m_lblLimits, 0, 3);
            this.m_tableAlarm.Controls.Add(this.m_dgvAlarmLimits, 0, 4);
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
            this.m_tableAlarm.Size = new System.Drawing.Size(583, 321);
            this.m_tableAlarm.TabIndex = 3;
            // 
            // m_edbEventGenerationState
            // 
            this.m_edbEventGenerationState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbEventGenerationState.Location = new System.Drawing.Point(438, 3);
            this.m_edbEventGenerationState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbEventGenerationState.Name = "m_edbEventGenerationState";
            this.m_edbEventGenerationState.Size = new System.Drawing.Size(142, 20);
            this.m_edbEventGenerationState.TabIndex = 9;
            this.m_edbEventGenerationState.Value = false;
            // 
            // m_lblEventGeneration
            // 
            this.m_lblEventGeneration.AutoSize = true;
            this.m_lblEventGeneration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblEventGeneration.Location = new System.Drawing.Point(304, 0);
            this.m_lblEventGeneration.Name = "m_lblEventGeneration";
            this.m_lblEventGeneration.Size = new System.Drawing.Size(129, 24);
            this.m_lblEventGeneration.TabIndex = 8;
            this.m_lblEventGeneration.Text = "Event generation";
            this.m_lblEventGeneration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_dgvAlarmLimits
            // 
            this.m_dgvAlarmLimits.Alarm = null;
            this.m_tableAlarm.SetColumnSpan(this.m_dgvAlarmLimits, 2);
            this.m_dgvAlarmLimits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dgvAlarmLimits.Location = new System.Drawing.Point(3, 99);
            this.m_dgvAlarmLimits.Name = "m_dgvAlarmLimits";
            this.m_dgvAlarmLimits.Size = new System.Drawing.Size(275, 219);
            this.m_dgvAlarmLimits.TabIndex = 4;
            // 
            // FixedLimitsServerAlarmSetupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableAlarm);
            this.Name = "FixedLimitsServerAlarmSetupControl";
            this.Size = new System.Drawing.Size(583, 321);
            ((System.ComponentModel.ISupportInitialize)(m_graph)).EndInit();
            m_tableAlarm.ResumeLayout(false);
            m_tableAlarm.PerformLayout();
            this.ResumeLayout(false);
            m_entityPhysicalQuantityWatcher.ValueChanged += OnEntityPhysicalQuantityChanged;
        }

        #endregion
    }
}

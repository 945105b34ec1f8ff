/*
 * Edits one HydroFixedLimitAlarm. Bind stores the alarm, fills the unit list from the owner's
 * physical quantity, and hands the alarm to the base class and the limits grid. Unbind releases it
 * again. RegisterControls ties the delay, hysteresis, unit and two state boxes to the alarm type
 * as read-write, then lets the grid register its own controls. The grid's alarm is reassigned from
 * the stored field on each grid visibility change.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;


namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Controls
{
    public partial class HydroFixedLimitsAlarmSetup : AlarmEditorControl
    {
        #region ctor

        public HydroFixedLimitsAlarmSetup()
        {
            InitializeComponent();
            // Subscribed once, so each visibility change re-pushes the bound alarm to the grid.
            m_dgvAlarmLimits.VisibleChanged += OnDataGridViewAlarmLimitsVisibleChanged;
        }
        
        #endregion

        #region Methods

        #region Public overrides

        public override void Bind(IAlarm alarm)
        {
            // A non-hydro alarm throws here, before any control or base state is touched.
            _alarm = alarm as HydroFixedLimitAlarm ?? throw new NotSupportedException();

            // With no owner, the unit list is left as it was.
            if (_alarm.Owner != null)
            {
                m_cbxAlarmUnit.PopulateUnit(_alarm.Owner.PhysicalQuantity);
            }

            base.Bind(alarm);
            m_dgvAlarmLimits.Alarm = _alarm;
        }

        public override void Unbind()
        {
            // The field is cleared last. After Unbind the visibility handler finds null and leaves
            // the grid without an alarm.
            base.Unbind();
            m_dgvAlarmLimits.Alarm = null;
            _alarm = null;
        }

        #endregion

        #region Protected overrides

        protected override void RegisterControls(IControlsManager controlsManager)
        {
            var hydroFLAType = typeof(HydroFixedLimitAlarm); // shortcut for easy code reading

            // The delay, hysteresis and unit registrations pass only the Admin role. The two state
            // boxes below pass both Any and Admin.
            controlsManager.RegisterControl(m_tsbAlarmTimeDelay, StringTable.Get(unchecked((int)2380256000U)), hydroFLAType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_txtAlarmHysteresis, StringTable.Get(unchecked((int)2380293896U)), hydroFLAType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_cbxAlarmUnit, StringTable.Get(unchecked((int)2380302422U)), hydroFLAType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_edbState, StringTable.Get(unchecked((int)2380312087U)), hydroFLAType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Any, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_edbEventGenerationState, StringTable.Get(unchecked((int)2380275030U)), hydroFLAType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Any, LantariaAccessRightsDefinitions.LantariaRole.Admin);

            m_dgvAlarmLimits.RegisterControls(controlsManager);

        }
        #endregion

        #region Private

        private void OnDataGridViewAlarmLimitsVisibleChanged(object sender, EventArgs e)
        {
            // Skipped while unbound, so a hidden-then-shown grid stays empty after Unbind.
            if (null != _alarm) m_dgvAlarmLimits.Alarm = _alarm;
        }

        #endregion
        #endregion

        #region Data

        /// <summary>
        /// Set by Bind and cleared by Unbind; null whenever no alarm is bound.
        /// </summary>
        private HydroFixedLimitAlarm _alarm;

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal; the base class is
            // called in every case.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }

}

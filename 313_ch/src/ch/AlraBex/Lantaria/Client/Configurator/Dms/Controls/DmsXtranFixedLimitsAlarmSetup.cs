/*
 * Provides the editor for a fixed-limits alarm: a grid of four limit rows (two upper, two lower),
 * each with a threshold, an enabled/disabled state, hysteresis, a time delay and a latched flag,
 * plus alarm-state and event-generation selectors and a preview button. The constructor builds the
 * layout, gives the four delay boxes one shared TimeSpanBindingAdapter and creates a listener for
 * the bound "PhysicalQuantity" value. Bind casts the alarm and fills the row labels and severity
 * icons from the alarm's data entity. The RegisterControls override maps each editor to a property
 * path on the alarm through the controls manager. When the physical quantity changes, the listener
 * pushes it into all eight value boxes so thresholds and hysteresis use the same quantity. The
 * preview button checks the bound alarm's adaptive-monitoring settings and danger limits before
 * opening a preview dialog.
 */
using System;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Dialogs;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    /// <summary>
    /// Overrides Bind, Unbind and RegisterControls of AlarmEditorControl, and accepts only alarms
    /// of type DmsXtranFixedLimitsAlarmBase.
    /// </summary>
    public class DmsXtranFixedLimitsAlarmSetup : AlarmEditorControl
    {
        /// <summary>
        /// Selection dialog built in the constructor with a scalar-component tree model and a title
        /// taken from resources.
        /// </summary>
        private readonly SelectionTreeListDialog m_adaptiveMonitoringInputsDialog;
        /// <summary>
        /// Units offered by every time-delay box, from milliseconds to hours; the same static array
        /// also builds the shared binding adapter.
        /// </summary>
        private static readonly DurationUnit[] m_usedDurationUnits = new[] { DurationUnit.Millisecond, DurationUnit.Second, DurationUnit.Minute, DurationUnit.Hour };
        /// <summary>
        /// Receives the bound "PhysicalQuantity" value and forwards it to
        /// OnPhysicalQuantityChanged.
        /// </summary>
        private readonly BindingListener<PhysicalQuantity> m_physicalQuantityListener;
        /// <summary>
        /// The alarm held between Bind and Unbind; it is null before the first Bind, after Unbind
        /// and after a rejected Bind, and the preview handler reads it.
        /// </summary>
        private DmsXtranFixedLimitsAlarmBase m_alarm;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tableAlarm;
        private DevExpress.XtraEditors.GroupControl m_grbLimits;
        private System.Windows.Forms.TableLayoutPanel m_tlpAlarmGrid;
        private DevExpress.XtraEditors.LabelControl m_lblColorDangerMinus;
        private DevExpress.XtraEditors.LabelControl m_lblColorAlertMinus;
        private DevExpress.XtraEditors.LabelControl m_lblColorAlertPlus;
        private DevExpress.XtraEditors.LabelControl m_lblColorDangerPlus;
        /// <summary>
        /// Hysteresis boxes, one per limit row; like the limit boxes below, they take their
        /// quantity from OnPhysicalQuantityChanged.
        /// </summary>
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbLimitHyteresisDangerMinus;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbLimitHyteresisAlertMinus;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbLimitHyteresisAlertPlus;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbLimitHyteresisDangerPlus;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbLimitDangerMinus;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbLimitAlertMinus;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbLimitAlertPlus;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbLimitDangerPlus;
        /// <summary>
        /// Enabled/disabled selectors, one per limit row, registered against the ...Monitoring
        /// property names.
        /// </summary>
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbDangerMinus;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbAlertMinus;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbAlertPlus;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbDangerPlus;
        private DevExpress.XtraEditors.LabelControl m_lblDangerMinus;
        private DevExpress.XtraEditors.LabelControl m_lblAlertMinus;
        private DevExpress.XtraEditors.LabelControl m_lblAlertPlus;
        private DevExpress.XtraEditors.LabelControl m_lblDangerPlus;
        private DevExpress.XtraEditors.LabelControl m_lblTimeDelay;
        private DevExpress.XtraEditors.LabelControl m_lblHysteresis;
        private DevExpress.XtraEditors.LabelControl m_lblState;
        private DevExpress.XtraEditors.LabelControl m_lblLimit;
        private DevExpress.XtraEditors.LabelControl m_lblColor;
        private DevExpress.XtraEditors.LabelControl m_lblSeverityLevel;
        /// <summary>
        /// Delay boxes are set read-only in the designer code and all share one binding adapter
        /// from InitializeTimeDelayFields.
        /// </summary>
        private LantariaDurationBox m_tsbTimeDelayAlertMinus;
        private LantariaDurationBox m_tsbTimeDelayDangerMinus;
        private LantariaDurationBox m_tsbTimeDelayAlertPlus;
        private LantariaDurationBox m_tsbTimeDelayDangerPlus;
        private System.Windows.Forms.TableLayoutPanel m_tlpAlarmState;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbState;
        private DevExpress.XtraEditors.LabelControl m_lblAlarmState;
        private System.Windows.Forms.TableLayoutPanel m_tlpEventGenerationState;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbEventGenerationState;
        private DevExpress.XtraEditors.LabelControl m_lblEventGeneration;
        private DevExpress.XtraEditors.SimpleButton m_btnPreview;
        private DevExpress.XtraEditors.LabelControl _lblLatched;
        /// <summary>
        /// Latched check boxes, one per limit row, placed in the last grid column.
        /// </summary>
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox _ckbLatchedDangerPlus;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox _ckbLatchedAlertPlus;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox _ckbLatchedAlertMinus;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox _ckbLatchedDangerMinus;

        /// <summary>
        /// Shows or hides the lower rows' label, colour icon, limit, state, hysteresis and delay
        /// controls; it changes only visibility, not the alarm's values or the control
        /// registrations.
        /// </summary>
        public bool UseMinusLimit
        {
            get { return m_useMinusLimit; }
            set
            {
                m_useMinusLimit = value;
                m_lblDangerMinus.Visible = m_useMinusLimit;
                m_lblAlertMinus.Visible = m_useMinusLimit;
                m_tsbTimeDelayDangerMinus.Visible = m_useMinusLimit;
                m_tsbTimeDelayAlertMinus.Visible = m_useMinusLimit;
                m_pvbLimitHyteresisDangerMinus.Visible = m_useMinusLimit;
                m_pvbLimitHyteresisAlertMinus.Visible = m_useMinusLimit;
                m_pvbLimitDangerMinus.Visible = m_useMinusLimit;
                m_pvbLimitAlertMinus.Visible = m_useMinusLimit;
                m_lblColorDangerMinus.Visible = m_useMinusLimit;
                m_lblColorAlertMinus.Visible = m_useMinusLimit;
                m_edbDangerMinus.Visible = m_useMinusLimit;
                m_edbAlertMinus.Visible = m_useMinusLimit;
            }
        }

        /// <summary>
        /// Starts at true, so the lower rows stay visible unless a caller sets the property.
        /// </summary>
        private bool m_useMinusLimit = true;

        public DmsXtranFixedLimitsAlarmSetup()
        {
            // InitializeComponent must run first, because the following steps use the delay boxes
            // it creates.
            InitializeComponent();
            InitializeTimeDelayFields();
            this.m_adaptiveMonitoringInputsDialog = BuildSelectionTreeListDialog();
            m_adaptiveMonitoringInputsDialog.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.FixedLimitsAlarm_AdaptiveMonitoringInputSelectionBoxTitle;
            // The listener is only created here; it is connected when RegisterControls passes it
            // to the controls manager.
            m_physicalQuantityListener = new BindingListener<PhysicalQuantity>(OnPhysicalQuantityChanged);
        }



        /// <summary>
        /// Any alarm that is not a DmsXtranFixedLimitsAlarmBase causes NotSupportedException before
        /// the base class binds it, and m_alarm is then left null.
        /// </summary>
        public override void Bind(IAlarm alarm)
        {
            m_alarm = alarm as DmsXtranFixedLimitsAlarmBase;
            if (m_alarm == null)
            {
                throw new NotSupportedException();
            }
            // m_alarm is assigned before base.Bind runs, so the typed field is already set while
            // the base binds.
            base.Bind(alarm);

            // Lower rows use the NameWithBraces format and upper rows NameWithAngleBraces. Each is
            // filled with a severity name from the alarm's data entity: danger rows use Severity4
            // and alert rows Severity3.
            m_lblDangerMinus.Text = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NameWithBraces, alarm.DataEntity.GetSeverityName(SeverityLevel.Severity4, false));
            m_lblColorDangerMinus.Appearance.Image = SeverityLevel.Severity1.GetIcon(alarm.DataEntity.GetSeverityColor(SeverityLevel.Severity4));
            m_lblAlertMinus.Text = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NameWithBraces, alarm.DataEntity.GetSeverityName(SeverityLevel.Severity3, false));
            // Each colour label gets an icon built from the data entity's colour for that row's
            // severity.
            m_lblColorAlertMinus.Appearance.Image = SeverityLevel.Severity3.GetIcon(alarm.DataEntity.GetSeverityColor(SeverityLevel.Severity3));
            m_lblAlertPlus.Text = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NameWithAngleBraces, alarm.DataEntity.GetSeverityName(SeverityLevel.Severity3, false));
            m_lblColorAlertPlus.Appearance.Image = SeverityLevel.Severity3.GetIcon(alarm.DataEntity.GetSeverityColor(SeverityLevel.Severity3));
            m_lblDangerPlus.Text = string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NameWithAngleBraces, alarm.DataEntity.GetSeverityName(SeverityLevel.Severity4, false));
            m_lblColorDangerPlus.Appearance.Image = SeverityLevel.Severity4.GetIcon(alarm.DataEntity.GetSeverityColor(SeverityLevel.Severity4));
        }

        public override void Unbind()
        {
            // The base unbinds while m_alarm is still set; only afterwards is the typed reference
            // cleared.
            base.Unbind();
            m_alarm = null;
        }

        protected override void RegisterControls(IControlsManager controlsManager)
        {
            // The physical quantity is registered as a binding consumer rather than a control, so
            // its value reaches OnPhysicalQuantityChanged instead of an editor.
            controlsManager.RegisterBindingConsumer(m_physicalQuantityListener, "PhysicalQuantity");
            controlsManager.RegisterControl(m_pvbLimitDangerPlus, "Limit.DangerThres");
            controlsManager.RegisterControl(m_pvbLimitHyteresisDangerPlus, "Limit.DangerHyst");
            controlsManager.RegisterControl(m_tsbTimeDelayDangerPlus, "Limit.DangerDelay");
            controlsManager.RegisterControl(m_edbDangerPlus, "DangerMonitoring");
            controlsManager.RegisterControl(_ckbLatchedDangerPlus, "DangerPlusLatched");

            controlsManager.RegisterControl(m_pvbLimitAlertPlus, "Limit.AlertThres");
            controlsManager.RegisterControl(m_pvbLimitHyteresisAlertPlus, "Limit.AlertHyst");
            controlsManager.RegisterControl(m_tsbTimeDelayAlertPlus, "Limit.AlertDelay");
            controlsManager.RegisterControl(m_edbAlertPlus, "AlertMonitoring");
            controlsManager.RegisterControl(_ckbLatchedAlertPlus, "AlertPlusLatched");

            controlsManager.RegisterControl(m_pvbLimitAlertMinus, "Limit.MinusAlertThres");
            controlsManager.RegisterControl(m_pvbLimitHyteresisAlertMinus, "Limit.MinusAlertHyst");
            controlsManager.RegisterControl(m_tsbTimeDelayAlertMinus, "Limit.MinusAlertDelay");
            controlsManager.RegisterControl(m_edbAlertMinus, "AlertMinusMonitoring");
            controlsManager.RegisterControl(_ckbLatchedAlertMinus, "AlertMinusLatched");

            controlsManager.RegisterControl(m_pvbLimitDangerMinus, "Limit.MinusDangerThres");
            controlsManager.RegisterControl(m_pvbLimitHyteresisDangerMinus, "Limit.MinusDangerHyst");
            controlsManager.RegisterControl(m_tsbTimeDelayDangerMinus, "Limit.MinusDangerDelay");
            controlsManager.RegisterControl(m_edbDangerMinus, "DangerMinusMonitoring");
            controlsManager.RegisterControl(_ckbLatchedDangerMinus, "DangerMinusLatched"); 
            // Alarm state and event generation are the only registrations given roles, Admin and
            // Installer; every other control is registered without roles.
            controlsManager.RegisterControl(m_edbState, "AlarmState", LantariaRole.Admin, LantariaRole.Installer);
            controlsManager.RegisterControl(m_edbEventGenerationState, "AlarmEventGenerationState", LantariaRole.Admin, LantariaRole.Installer);
        }

        private void InitializeTimeDelayFields()
        {
            // One adapter instance, built from the same unit list, serves all four delay boxes.
            TimeSpanBindingAdapter timeDelayAdapter = new TimeSpanBindingAdapter(m_usedDurationUnits);
            m_tsbTimeDelayAlertMinus.Properties.AvailableUnits = m_usedDurationUnits;
            m_tsbTimeDelayAlertMinus.BindingAdapter = timeDelayAdapter;
            m_tsbTimeDelayAlertPlus.Properties.AvailableUnits = m_usedDurationUnits;
            m_tsbTimeDelayAlertPlus.BindingAdapter = timeDelayAdapter;
            m_tsbTimeDelayDangerMinus.Properties.AvailableUnits = m_usedDurationUnits;
            m_tsbTimeDelayDangerMinus.BindingAdapter = timeDelayAdapter;
            m_tsbTimeDelayDangerPlus.Properties.AvailableUnits = m_usedDurationUnits;
            m_tsbTimeDelayDangerPlus.BindingAdapter = timeDelayAdapter;
        }

        /// <summary>
        /// Sets the same quantity on all eight value boxes, limits and hysteresis alike, so a
        /// change reaches every row, including hidden minus rows.
        /// </summary>
        private void OnPhysicalQuantityChanged(PhysicalQuantity quantity)
        {
            m_pvbLimitAlertMinus.Properties.PhysicalQuantity = quantity;
            m_pvbLimitAlertPlus.Properties.PhysicalQuantity = quantity;
            m_pvbLimitDangerMinus.Properties.PhysicalQuantity = quantity;
            m_pvbLimitDangerPlus.Properties.PhysicalQuantity = quantity;
            m_pvbLimitHyteresisAlertMinus.Properties.PhysicalQuantity = quantity;
            m_pvbLimitHyteresisAlertPlus.Properties.PhysicalQuantity = quantity;
            m_pvbLimitHyteresisDangerMinus.Properties.PhysicalQuantity = quantity;
            m_pvbLimitHyteresisDangerPlus.Properties.PhysicalQuantity = quantity;
        }

        /// <summary>
        /// The model is constructed with a reference to its own dialog, so the dialog has to exist
        /// before the model is created.
        /// </summary>
        private static SelectionTreeListDialog BuildSelectionTreeListDialog()
        {
            var dlg = new SelectionTreeListDialog();
            dlg.Model = new ScalarComponentSelectionTreeListModel<IDmsScalarComponent>(dlg);
            return dlg;
        }

        /// <summary>
        /// Checks run in this order, and each failed check shows a warning and returns: adaptive
        /// monitoring and trip multiplier both enabled, adaptive monitoring enabled without an
        /// input, adaptive monitoring enabled with zero limits, and finally a missing danger plus
        /// or danger minus limit.
        /// </summary>
        private void OnPreviewClick(object sender, EventArgs e)
        {
            if (!m_alarm.AdaptiveMonitoringDisabled && !m_alarm.TripMultiplierDisabled)
            {
                LantariaMessageBox.ShowWarning(this, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Warning_Title, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Alarm_Warning_UnableToDisplayPreview_AdaptiveMonitoringAndTripMultiplierEnabled);
                return;
            }

            // Reached only when at least one of the two features is disabled; this check and the
            // next apply only when adaptive monitoring is enabled.
            if (!m_alarm.AdaptiveMonitoringDisabled && null == m_alarm.AdaptiveMonitoringInput)
            {
                LantariaMessageBox.ShowWarning(this, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Warning_Title, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Alarm_Warning_UnableToDisplayPreview_AdaptiveMonitoringInputNotSelected);
                return;
            }

            if (!m_alarm.AdaptiveMonitoringDisabled && m_alarm.AdaptiveMonitoringLimits.Count == 0)
            {
                LantariaMessageBox.ShowWarning(this, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Warning_Title, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Alarm_Warning_UnableToDisplayPreview_AdaptiveMonitoringNoLimitsCreated);
                return;
            }

            // Only the two danger limits are checked here. For example, with adaptive monitoring
            // disabled and DangerMinusLimit.Limit null, the warning is shown and no dialog opens.
            if (m_alarm.DangerPlusLimit.Limit == null || m_alarm.DangerMinusLimit.Limit == null)
            {
                LantariaMessageBox.ShowWarning(this, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Warning_Title, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.AnalogOuput_Warning_UnableToDisplayPreview_MissingLimit);
                return;
            }

            // Each click creates a new dialog, binds it to the current alarm and shows it modally
            // over the containing form.
            DmsXtranFixedLimitsAlarmPreviewDialog dialog = new DmsXtranFixedLimitsAlarmPreviewDialog();
            dialog.BindParameters(m_alarm);
            dialog.ShowDialog(FindForm());
        }

        /// <summary>
        /// Disposes the component container when disposing and it exists, and always calls the base
        /// afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer 3-column table holds the state selectors on row 0, the Limits group across all
        /// three columns on row 1 and the preview button in column 2 of row 2. Inside the group, a
        /// 7-column grid (severity, colour, limit, state, hysteresis, delay, latched) has headers
        /// on row 0 and danger plus, alert plus, alert minus and danger minus on rows 1 to 4. Delay
        /// boxes are read-only with no tab stop.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableAlarm = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.m_grbLimits = new DevExpress.XtraEditors.GroupControl();
            this.m_tlpAlarmGrid = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblColorDangerMinus = new DevExpress.XtraEditors.LabelControl();
            this.m_lblColorAlertMinus = new DevExpress.XtraEditors.LabelControl();
            this.m_lblColorAlertPlus = new DevExpress.XtraEditors.LabelControl();
            this.m_lblColorDangerPlus = new DevExpress.XtraEditors.LabelControl();
            this.m_lblDangerMinus = new DevExpress.XtraEditors.LabelControl();
            this.m_lblAlertMinus = new DevExpress.XtraEditors.LabelControl();
            this.m_lblAlertPlus = new DevExpress.XtraEditors.LabelControl();
            this.m_lblDangerPlus = new DevExpress.XtraEditors.LabelControl();
            this.m_lblTimeDelay = new DevExpress.XtraEditors.LabelControl();
            this.m_lblHysteresis = new DevExpress.XtraEditors.LabelControl();
            this.m_lblState = new DevExpress.XtraEditors.LabelControl();
            this.m_lblLimit = new DevExpress.XtraEditors.LabelControl();
            this.m_lblColor = new DevExpress.XtraEditors.LabelControl();
            this.m_lblSeverityLevel = new DevExpress.XtraEditors.LabelControl();
            this.m_tlpAlarmState = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblAlarmState = new DevExpress.XtraEditors.LabelControl();
            this.m_tlpEventGenerationState = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblEventGeneration = new DevExpress.XtraEditors.LabelControl();
            this.m_pvbLimitHyteresisDangerMinus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_pvbLimitHyteresisAlertMinus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_pvbLimitHyteresisAlertPlus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_pvbLimitHyteresisDangerPlus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_pvbLimitDangerMinus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_pvbLimitAlertMinus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_pvbLimitAlertPlus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_pvbLimitDangerPlus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_edbDangerMinus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_edbAlertMinus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_edbAlertPlus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_edbDangerPlus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_tsbTimeDelayAlertMinus = new LantariaDurationBox();
            this.m_tsbTimeDelayDangerMinus = new LantariaDurationBox();
            this.m_tsbTimeDelayAlertPlus = new LantariaDurationBox();
            this.m_tsbTimeDelayDangerPlus = new LantariaDurationBox();
            this.m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_edbEventGenerationState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this._ckbLatchedDangerPlus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox();
            this._ckbLatchedAlertPlus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox();
            this._ckbLatchedAlertMinus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox();
            this._ckbLatchedDangerMinus = new ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox.LantariaCheckBox();
            this._lblLatched = new DevExpress.XtraEditors.LabelControl();
            this.m_tableAlarm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grbLimits)).BeginInit();
            this.m_grbLimits.SuspendLayout();
            this.m_tlpAlarmGrid.SuspendLayout();
            this.m_tlpAlarmState.SuspendLayout();
            this.m_tlpEventGenerationState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitHyteresisDangerMinus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitHyteresisAlertMinus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitHyteresisAlertPlus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitHyteresisDangerPlus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitDangerMinus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitAlertMinus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitAlertPlus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitDangerPlus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbDangerMinus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbAlertMinus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbAlertPlus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbDangerPlus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tsbTimeDelayAlertMinus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tsbTimeDelayDangerMinus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tsbTimeDelayAlertPlus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tsbTimeDelayDangerPlus.Properties)).BeginInit();
            this.m_tlpAlarmState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).BeginInit();
            this.m_tlpEventGenerationState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbEventGenerationState.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableAlarm
            // 
            this.m_tableAlarm.ColumnCount = 3;
            this.m_tableAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableAlarm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableAlarm.Controls.Add(this.m_btnPreview, 2, 2);
            this.m_tableAlarm.Controls.Add(this.m_grbLimits, 0, 1);
            this.m_tableAlarm.Controls.Add(this.m_tlpAlarmState, 0, 0);
            this.m_tableAlarm.Controls.Add(this.m_tlpEventGenerationState, 2, 0);
            this.m_tableAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableAlarm.Location = new System.Drawing.Point(10, 10);
            this.m_tableAlarm.Name = "m_tableAlarm";
            this.m_tableAlarm.RowCount = 4;
            this.m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableAlarm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableAlarm.Size = new System.Drawing.Size(530, 212);
            this.m_tableAlarm.TabIndex = 2;
            // 
            // m_btnPreview
            // 
            this.m_btnPreview.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_btnPreview.Location = new System.Drawing.Point(453, 179);
            this.m_btnPreview.Name = "m_btnPreview";
            this.m_btnPreview.Size = new System.Drawing.Size(74, 23);
            this.m_btnPreview.TabIndex = 20;
            this.m_btnPreview.Text = "Preview";
            this.m_btnPreview.Click += new System.EventHandler(this.OnPreviewClick);
            // 
            // m_grbLimits
            // 
            this.m_tableAlarm.SetColumnSpan(this.m_grbLimits, 3);
            this.m_grbLimits.Controls.Add(this.m_tlpAlarmGrid);
            this.m_grbLimits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grbLimits.Location = new System.Drawing.Point(3, 27);
            this.m_grbLimits.Name = "m_grbLimits";
            this.m_grbLimits.Size = new System.Drawing.Size(524, 146);
            this.m_grbLimits.TabIndex = 3;
            this.m_grbLimits.Text = "Limits";
            // 
            // m_tlpAlarmGrid
            // 
            this.m_tlpAlarmGrid.ColumnCount = 7;
            this.m_tlpAlarmGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpAlarmGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpAlarmGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tlpAlarmGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tlpAlarmGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tlpAlarmGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.m_tlpAlarmGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpAlarmGrid.Controls.Add(this._lblLatched, 6, 0);
            this.m_tlpAlarmGrid.Controls.Add(this.m_lblColorDangerMinus, 1, 4);
            this.m_tlpAlarmGrid.Controls.Add(this.m_lblColorAlertMinus, 1, 3);
            this.m_tlpAlarmGrid.Controls.Add(this.m_lblColorAlertPlus, 1, 2);
            this.m_tlpAlarmGrid.Controls.Add(this.m_lblColorDangerPlus, 1, 1);
            this.m_tlpAlarmGrid.Controls.Add(this.m_pvbLimitHyteresisDangerMinus, 4, 4);
            this.m_tlpAlarmGrid.Controls.Add(this.m_pvbLimitHyteresisAlertMinus, 4, 3);
            this.m_tlpAlarmGrid.Controls.Add(this.m_pvbLimitHyteresisAlertPlus, 4, 2);
            this.m_tlpAlarmGrid.Controls.Add(this.m_pvbLimitHyteresisDangerPlus, 4, 1);
            this.m_tlpAlarmGrid.Controls.Add(this.m_pvbLimitDangerMinus, 2, 4);
            this.m_tlpAlarmGrid.Controls.Add(this.m_pvbLimitAlertMinus, 2, 3);
            this.m_tlpAlarmGrid.Controls.Add(this.m_pvbLimitAlertPlus, 2, 2);
            this.m_tlpAlarmGrid.Controls.Add(this.m_pvbLimitDangerPlus, 2, 1);
            this.m_tlpAlarmGrid.Controls.Add(this.m_edbDangerMinus, 3, 4);
            this.m_tlpAlarmGrid.Controls.Add(this.m_edbAlertMinus, 3, 3);
            this.m_tlpAlarmGrid.Controls.Add(this.m_edbAlertPlus, 3, 2);
            this.m_tlpAlarmGrid.Controls.Add(this.m_edbDangerPlus, 3, 1);
            this.m_tlpAlarmGrid.Controls.Add(this.m_lblDangerMinus, 0, 4);
            this.m_tlpAlarmGrid.Controls.Add(this.m_lblAlertMinus, 0, 3);
            this.m_tlpAlarmGrid.Controls.Add(this.m_lblAlertPlus, 0, 2);
            this.m_tlpAlarmGrid.Controls.Add(this.m_lblDangerPlus, 0, 1);
            this.m_tlpAlarmGrid.Controls.Add(this.m_lblTimeDelay, 5, 0);
            this.m_tlpAlarmGrid.Controls.Add(this.m_lblHysteresis, 4, 0);
            this.m_tlpAlarmGrid.Controls.Add(this.m_lblState, 3, 0);
            this.m_tlpAlarmGrid.Controls.Add(this.m_lblLimit, 2, 0);
            this.m_tlpAlarmGrid.Controls.Add(this.m_lblColor, 1, 0);
            this.m_tlpAlarmGrid.Controls.Add(this.m_lblSeverityLevel, 0, 0);
            this.m_tlpAlarmGrid.Controls.Add(this.m_tsbTimeDelayAlertMinus, 5, 3);
            this.m_tlpAlarmGrid.Controls.Add(this.m_tsbTimeDelayDangerMinus, 5, 4);
            this.m_tlpAlarmGrid.Controls.Add(this.m_tsbTimeDelayAlertPlus, 5, 2);
            this.m_tlpAlarmGrid.Controls.Add(this.m_tsbTimeDelayDangerPlus, 5, 1);
            this.m_tlpAlarmGrid.Controls.Add(this._ckbLatchedDangerPlus, 6, 1);
            this.m_tlpAlarmGrid.Controls.Add(this._ckbLatchedAlertPlus, 6, 2);
            this.m_tlpAlarmGrid.Controls.Add(this._ckbLatchedAlertMinus, 6, 3);
            this.m_tlpAlarmGrid.Controls.Add(this._ckbLatchedDangerMinus, 6, 4);
            this.m_tlpAlarmGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpAlarmGrid.Location = new System.Drawing.Point(2, 20);
            this.m_tlpAlarmGrid.Name = "m_tlpAlarmGrid";
            this.m_tlpAlarmGrid.RowCount = 6;
            this.m_tlpAlarmGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpAlarmGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpAlarmGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpAlarmGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpAlarmGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpAlarmGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpAlarmGrid.Size = new System.Drawing.Size(520, 124);
            this.m_tlpAlarmGrid.TabIndex = 11;
            // 
            // m_lblColorDangerMinus
            // 
            this.m_lblColorDangerMinus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblColorDangerMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblColorDangerMinus.Location = new System.Drawing.Point(77, 99);
            this.m_lblColorDangerMinus.Name = "m_lblColorDangerMinus";
            this.m_lblColorDangerMinus.Size = new System.Drawing.Size(25, 18);
            this.m_lblColorDangerMinus.TabIndex = 46;
            // 
            // m_lblColorAlertMinus
            // 
            this.m_lblColorAlertMinus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblColorAlertMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblColorAlertMinus.Location = new System.Drawing.Point(77, 75);
            this.m_lblColorAlertMinus.Name = "m_lblColorAlertMinus";
            this.m_lblColorAlertMinus.Size = new System.Drawing.Size(25, 18);
            this.m_lblColorAlertMinus.TabIndex = 45;
            // 
            // m_lblColorAlertPlus
            // 
            this.m_lblColorAlertPlus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblColorAlertPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblColorAlertPlus.Location = new System.Drawing.Point(77, 51);
            this.m_lblColorAlertPlus.Name = "m_lblColorAlertPlus";
            this.m_lblColorAlertPlus.Size = new System.Drawing.Size(25, 18);
            this.m_lblColorAlertPlus.TabIndex = 44;
            // 
            // m_lblColorDangerPlus
            // 
            this.m_lblColorDangerPlus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblColorDangerPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblColorDangerPlus.Location = new System.Drawing.Point(77, 27);
            this.m_lblColorDangerPlus.Name = "m_lblColorDangerPlus";
            this.m_lblColorDangerPlus.Size = new System.Drawing.Size(25, 18);
            this.m_lblColorDangerPlus.TabIndex = 43;
            // 
            // m_pvbLimitHyteresisDangerMinus
            // 
            this.m_pvbLimitHyteresisDangerMinus.BindingPropertyName = null;
            this.m_pvbLimitHyteresisDangerMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbLimitHyteresisDangerMinus.Location = new System.Drawing.Point(313, 99);
            this.m_pvbLimitHyteresisDangerMinus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbLimitHyteresisDangerMinus.Name = "m_pvbLimitHyteresisDangerMinus";
            this.m_pvbLimitHyteresisDangerMinus.ReadOnly = false;
            this.m_pvbLimitHyteresisDangerMinus.Size = new System.Drawing.Size(98, 20);
            this.m_pvbLimitHyteresisDangerMinus.TabIndex = 18;
            // 
            // m_pvbLimitHyteresisAlertMinus
            // 
            this.m_pvbLimitHyteresisAlertMinus.BindingPropertyName = null;
            this.m_pvbLimitHyteresisAlertMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbLimitHyteresisAlertMinus.Location = new System.Drawing.Point(313, 75);
            this.m_pvbLimitHyteresisAlertMinus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbLimitHyteresisAlertMinus.Name = "m_pvbLimitHyteresisAlertMinus";
            this.m_pvbLimitHyteresisAlertMinus.ReadOnly = false;
            this.m_pvbLimitHyteresisAlertMinus.Size = new System.Drawing.Size(98, 20);
            this.m_pvbLimitHyteresisAlertMinus.TabIndex = 14;
            // 
            // m_pvbLimitHyteresisAlertPlus
            // 
            this.m_pvbLimitHyteresisAlertPlus.BindingPropertyName = null;
            this.m_pvbLimitHyteresisAlertPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbLimitHyteresisAlertPlus.Location = new System.Drawing.Point(313, 51);
            this.m_pvbLimitHyteresisAlertPlus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbLimitHyteresisAlertPlus.Name = "m_pvbLimitHyteresisAlertPlus";
            this.m_pvbLimitHyteresisAlertPlus.ReadOnly = false;
            this.m_pvbLimitHyteresisAlertPlus.Size = new System.Drawing.Size(98, 20);
            this.m_pvbLimitHyteresisAlertPlus.TabIndex = 10;
            // 
            // m_pvbLimitHyteresisDangerPlus
            // 
            this.m_pvbLimitHyteresisDangerPlus.BindingPropertyName = null;
            this.m_pvbLimitHyteresisDangerPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbLimitHyteresisDangerPlus.Location = new System.Drawing.Point(313, 27);
            this.m_pvbLimitHyteresisDangerPlus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbLimitHyteresisDangerPlus.Name = "m_pvbLimitHyteresisDangerPlus";
            this.m_pvbLimitHyteresisDangerPlus.ReadOnly = false;
            this.m_pvbLimitHyteresisDangerPlus.Size = new System.Drawing.Size(98, 20);
            this.m_pvbLimitHyteresisDangerPlus.TabIndex = 6;
            // 
            // m_pvbLimitDangerMinus
            // 
            this.m_pvbLimitDangerMinus.BindingPropertyName = null;
            this.m_pvbLimitDangerMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbLimitDangerMinus.Location = new System.Drawing.Point(107, 99);
            this.m_pvbLimitDangerMinus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbLimitDangerMinus.Name = "m_pvbLimitDangerMinus";
            this.m_pvbLimitDangerMinus.ReadOnly = false;
            this.m_pvbLimitDangerMinus.Size = new System.Drawing.Size(98, 20);
            this.m_pvbLimitDangerMinus.TabIndex = 16;
            // 
            // m_pvbLimitAlertMinus
            // 
            this.m_pvbLimitAlertMinus.BindingPropertyName = null;
            this.m_pvbLimitAlertMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbLimitAlertMinus.Location = new System.Drawing.Point(107, 75);
            this.m_pvbLimitAlertMinus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbLimitAlertMinus.Name = "m_pvbLimitAlertMinus";
            this.m_pvbLimitAlertMinus.ReadOnly = false;
            this.m_pvbLimitAlertMinus.Size = new System.Drawing.Size(98, 20);
            this.m_pvbLimitAlertMinus.TabIndex = 12;
            // 
            // m_pvbLimitAlertPlus
            // 
            this.m_pvbLimitAlertPlus.BindingPropertyName = null;
            this.m_pvbLimitAlertPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbLimitAlertPlus.Location = new System.Drawing.Point(107, 51);
            this.m_pvbLimitAlertPlus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbLimitAlertPlus.Name = "m_pvbLimitAlertPlus";
            this.m_pvbLimitAlertPlus.ReadOnly = false;
            this.m_pvbLimitAlertPlus.Size = new System.Drawing.Size(98, 20);
            this.m_pvbLimitAlertPlus.TabIndex = 8;
            // 
            // m_pvbLimitDangerPlus
            // 
            this.m_pvbLimitDangerPlus.BindingPropertyName = null;
            this.m_pvbLimitDangerPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbLimitDangerPlus.Location = new System.Drawing.Point(107, 27);
            this.m_pvbLimitDangerPlus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbLimitDangerPlus.Name = "m_pvbLimitDangerPlus";
            this.m_pvbLimitDangerPlus.ReadOnly = false;
            this.m_pvbLimitDangerPlus.Size = new System.Drawing.Size(98, 20);
            this.m_pvbLimitDangerPlus.TabIndex = 4;
            // 
            // m_edbDangerMinus
            // 
            this.m_edbDangerMinus.BindingPropertyName = null;
            this.m_edbDangerMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbDangerMinus.EditValue = false;
            this.m_edbDangerMinus.Location = new System.Drawing.Point(186, 99);
            this.m_edbDangerMinus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbDangerMinus.Name = "m_edbDangerMinus";
            this.m_edbDangerMinus.Properties.AutoComplete = false;
            this.m_edbDangerMinus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbDangerMinus.SelectedValue = false;
            this.m_edbDangerMinus.Size = new System.Drawing.Size(74, 20);
            this.m_edbDangerMinus.TabIndex = 17;
            // 
            // m_edbAlertMinus
            // 
            this.m_edbAlertMinus.BindingPropertyName = null;
            this.m_edbAlertMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbAlertMinus.EditValue = false;
            this.m_edbAlertMinus.Location = new System.Drawing.Point(186, 75);
            this.m_edbAlertMinus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbAlertMinus.Name = "m_edbAlertMinus";
            this.m_edbAlertMinus.Properties.AutoComplete = false;
            this.m_edbAlertMinus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbAlertMinus.SelectedValue = false;
            this.m_edbAlertMinus.Size = new System.Drawing.Size(74, 20);
            this.m_edbAlertMinus.TabIndex = 13;
            // 
            // m_edbAlertPlus
            // 
            this.m_edbAlertPlus.BindingPropertyName = null;
            this.m_edbAlertPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbAlertPlus.EditValue = false;
            this.m_edbAlertPlus.Location = new System.Drawing.Point(186, 51);
            this.m_edbAlertPlus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbAlertPlus.Name = "m_edbAlertPlus";
            this.m_edbAlertPlus.Properties.AutoComplete = false;
            this.m_edbAlertPlus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbAlertPlus.SelectedValue = false;
            this.m_edbAlertPlus.Size = new System.Drawing.Size(74, 20);
            this.m_edbAlertPlus.TabIndex = 9;
            // 
            // m_edbDangerPlus
            // 
            this.m_edbDangerPlus.BindingPropertyName = null;
            this.m_edbDangerPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbDangerPlus.EditValue = false;
            this.m_edbDangerPlus.Location = new System.Drawing.Point(186, 27);
            this.m_edbDangerPlus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbDangerPlus.Name = "m_edbDangerPlus";
            this.m_edbDangerPlus.Properties.AutoComplete = false;
            this.m_edbDangerPlus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbDangerPlus.SelectedValue = false;
            this.m_edbDangerPlus.Size = new System.Drawing.Size(74, 20);
            this.m_edbDangerPlus.TabIndex = 5;
            // 
            // m_lblDangerMinus
            // 
            this.m_lblDangerMinus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblDangerMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDangerMinus.Location = new System.Drawing.Point(3, 99);
            this.m_lblDangerMinus.Name = "m_lblDangerMinus";
            this.m_lblDangerMinus.Size = new System.Drawing.Size(68, 18);
            this.m_lblDangerMinus.TabIndex = 100;
            this.m_lblDangerMinus.Text = "Danger -";
            // 
            // m_lblAlertMinus
            // 
            this.m_lblAlertMinus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblAlertMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblAlertMinus.Location = new System.Drawing.Point(3, 75);
            this.m_lblAlertMinus.Name = "m_lblAlertMinus";
            this.m_lblAlertMinus.Size = new System.Drawing.Size(68, 18);
            this.m_lblAlertMinus.TabIndex = 100;
            this.m_lblAlertMinus.Text = "Alert -";
            // 
            // m_lblAlertPlus
            // 
            this.m_lblAlertPlus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblAlertPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblAlertPlus.Location = new System.Drawing.Point(3, 51);
            this.m_lblAlertPlus.Name = "m_lblAlertPlus";
            this.m_lblAlertPlus.Size = new System.Drawing.Size(68, 18);
            this.m_lblAlertPlus.TabIndex = 100;
            this.m_lblAlertPlus.Text = "Alert +";
            // 
            // m_lblDangerPlus
            // 
            this.m_lblDangerPlus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblDangerPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDangerPlus.Location = new System.Drawing.Point(3, 27);
            this.m_lblDangerPlus.Name = "m_lblDangerPlus";
            this.m_lblDangerPlus.Size = new System.Drawing.Size(68, 18);
            this.m_lblDangerPlus.TabIndex = 100;
            this.m_lblDangerPlus.Text = "Danger +";
            // 
            // m_lblTimeDelay
            // 
            this.m_lblTimeDelay.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblTimeDelay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblTimeDelay.Location = new System.Drawing.Point(345, 3);
            this.m_lblTimeDelay.Name = "m_lblTimeDelay";
            this.m_lblTimeDelay.Size = new System.Drawing.Size(73, 18);
            this.m_lblTimeDelay.TabIndex = 100;
            this.m_lblTimeDelay.Text = "Time Delay";
            // 
            // m_lblHysteresis
            // 
            this.m_lblHysteresis.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblHysteresis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblHysteresis.Location = new System.Drawing.Point(266, 3);
            this.m_lblHysteresis.Name = "m_lblHysteresis";
            this.m_lblHysteresis.Size = new System.Drawing.Size(73, 18);
            this.m_lblHysteresis.TabIndex = 100;
            this.m_lblHysteresis.Text = "Hysteresis";
            // 
            // m_lblState
            // 
            this.m_lblState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblState.Location = new System.Drawing.Point(187, 3);
            this.m_lblState.Name = "m_lblState";
            this.m_lblState.Size = new System.Drawing.Size(73, 18);
            this.m_lblState.TabIndex = 100;
            this.m_lblState.Text = "State";
            // 
            // m_lblLimit
            // 
            this.m_lblLimit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblLimit.Location = new System.Drawing.Point(108, 3);
            this.m_lblLimit.Name = "m_lblLimit";
            this.m_lblLimit.Size = new System.Drawing.Size(73, 18);
            this.m_lblLimit.TabIndex = 100;
            this.m_lblLimit.Text = "Limit";
            // 
            // m_lblColor
            // 
            this.m_lblColor.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblColor.Location = new System.Drawing.Point(77, 3);
            this.m_lblColor.Name = "m_lblColor";
            this.m_lblColor.Size = new System.Drawing.Size(25, 18);
            this.m_lblColor.TabIndex = 100;
            this.m_lblColor.Text = "Color";
            // 
            // m_lblSeverityLevel
            // 
            this.m_lblSeverityLevel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblSeverityLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSeverityLevel.Location = new System.Drawing.Point(3, 3);
            this.m_lblSeverityLevel.Name = "m_lblSeverityLevel";
            this.m_lblSeverityLevel.Size = new System.Drawing.Size(68, 18);
            this.m_lblSeverityLevel.TabIndex = 100;
            this.m_lblSeverityLevel.Text = "Severity";
            // 
            // m_tsbTimeDelayAlertMinus
            // 
            this.m_tsbTimeDelayAlertMinus.BindingPropertyName = null;
            this.m_tsbTimeDelayAlertMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tsbTimeDelayAlertMinus.Location = new System.Drawing.Point(344, 75);
            this.m_tsbTimeDelayAlertMinus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_tsbTimeDelayAlertMinus.Name = "m_tsbTimeDelayAlertMinus";
            this.m_tsbTimeDelayAlertMinus.Properties.ReadOnly = true;
            this.m_tsbTimeDelayAlertMinus.Size = new System.Drawing.Size(74, 20);
            this.m_tsbTimeDelayAlertMinus.TabIndex = 15;
            this.m_tsbTimeDelayAlertMinus.TabStop = false;
            this.m_tsbTimeDelayAlertMinus.UseDefaultLookAndFeel = true;
            // 
            // m_tsbTimeDelayDangerMinus
            // 
            this.m_tsbTimeDelayDangerMinus.BindingPropertyName = null;
            this.m_tsbTimeDelayDangerMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tsbTimeDelayDangerMinus.Location = new System.Drawing.Point(344, 99);
            this.m_tsbTimeDelayDangerMinus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_tsbTimeDelayDangerMinus.Name = "m_tsbTimeDelayDangerMinus";
            this.m_tsbTimeDelayDangerMinus.Properties.ReadOnly = true;
            this.m_tsbTimeDelayDangerMinus.Size = new System.Drawing.Size(74, 20);
            this.m_tsbTimeDelayDangerMinus.TabIndex = 19;
            this.m_tsbTimeDelayDangerMinus.TabStop = false;
            this.m_tsbTimeDelayDangerMinus.UseDefaultLookAndFeel = true;
            // 
            // m_tsbTimeDelayAlertPlus
            // 
            this.m_tsbTimeDelayAlertPlus.BindingPropertyName = null;
            this.m_tsbTimeDelayAlertPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tsbTimeDelayAlertPlus.Location = new System.Drawing.Point(344, 51);
            this.m_tsbTimeDelayAlertPlus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_tsbTimeDelayAlertPlus.Name = "m_tsbTimeDelayAlertPlus";
            this.m_tsbTimeDelayAlertPlus.Properties.ReadOnly = true;
            this.m_tsbTimeDelayAlertPlus.Size = new System.Drawing.Size(74, 20);
            this.m_tsbTimeDelayAlertPlus.TabIndex = 11;
            this.m_tsbTimeDelayAlertPlus.TabStop = false;
            this.m_tsbTimeDelayAlertPlus.UseDefaultLookAndFeel = true;
            // 
            // m_tsbTimeDelayDangerPlus
            // 
            this.m_tsbTimeDelayDangerPlus.BindingPropertyName = null;
            this.m_tsbTimeDelayDangerPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tsbTimeDelayDangerPlus.Location = new System.Drawing.Point(344, 27);
            this.m_tsbTimeDelayDangerPlus.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_tsbTimeDelayDangerPlus.Name = "m_tsbTimeDelayDangerPlus";
            this.m_tsbTimeDelayDangerPlus.Properties.ReadOnly = true;
            this.m_tsbTimeDelayDangerPlus.Size = new System.Drawing.Size(74, 20);
            this.m_tsbTimeDelayDangerPlus.TabIndex = 7;
            this.m_tsbTimeDelayDangerPlus.TabStop = false;
            this.m_tsbTimeDelayDangerPlus.UseDefaultLookAndFeel = true;
            // 
            // m_tlpAlarmState
            // 
            this.m_tlpAlarmState.ColumnCount = 2;
            this.m_tlpAlarmState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpAlarmState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpAlarmState.Controls.Add(this.m_edbState, 1, 0);
            this.m_tlpAlarmState.Controls.Add(this.m_lblAlarmState, 0, 0);
            this.m_tlpAlarmState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpAlarmState.Location = new System.Drawing.Point(0, 0);
            this.m_tlpAlarmState.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpAlarmState.Name = "m_tlpAlarmState";
            this.m_tlpAlarmState.RowCount = 1;
            this.m_tlpAlarmState.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpAlarmState.Size = new System.Drawing.Size(255, 24);
            this.m_tlpAlarmState.TabIndex = 13;
            // 
            // m_edbState
            // 
            this.m_edbState.BindingPropertyName = null;
            this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbState.EditValue = false;
            this.m_edbState.Location = new System.Drawing.Point(68, 3);
            this.m_edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Properties.AutoComplete = false;
            this.m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbState.SelectedValue = false;
            this.m_edbState.Size = new System.Drawing.Size(184, 20);
            this.m_edbState.TabIndex = 1;
            // 
            // m_lblAlarmState
            // 
            this.m_lblAlarmState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblAlarmState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblAlarmState.Location = new System.Drawing.Point(3, 3);
            this.m_lblAlarmState.Name = "m_lblAlarmState";
            this.m_lblAlarmState.Size = new System.Drawing.Size(60, 18);
            this.m_lblAlarmState.TabIndex = 8;
            this.m_lblAlarmState.Text = "Alarm State";
            // 
            // m_tlpEventGenerationState
            // 
            this.m_tlpEventGenerationState.ColumnCount = 2;
            this.m_tlpEventGenerationState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpEventGenerationState.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpEventGenerationState.Controls.Add(this.m_edbEventGenerationState, 0, 0);
            this.m_tlpEventGenerationState.Controls.Add(this.m_lblEventGeneration, 0, 0);
            this.m_tlpEventGenerationState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpEventGenerationState.Location = new System.Drawing.Point(275, 0);
            this.m_tlpEventGenerationState.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpEventGenerationState.Name = "m_tlpEventGenerationState";
            this.m_tlpEventGenerationState.RowCount = 1;
            this.m_tlpEventGenerationState.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpEventGenerationState.Size = new System.Drawing.Size(255, 24);
            this.m_tlpEventGenerationState.TabIndex = 14;
            // 
            // m_edbEventGenerationState
            // 
            this.m_edbEventGenerationState.BindingPropertyName = null;
            this.m_edbEventGenerationState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbEventGenerationState.EditValue = false;
            this.m_edbEventGenerationState.Location = new System.Drawing.Point(125, 3);
            this.m_edbEventGenerationState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbEventGenerationState.Name = "m_edbEventGenerationState";
            this.m_edbEventGenerationState.Properties.AutoComplete = false;
            this.m_edbEventGenerationState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbEventGenerationState.SelectedValue = false;
            this.m_edbEventGenerationState.Size = new System.Drawing.Size(127, 20);
            this.m_edbEventGenerationState.TabIndex = 2;
            // 
            // m_lblEventGeneration
            // 
            this.m_lblEventGeneration.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblEventGeneration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblEventGeneration.Location = new System.Drawing.Point(3, 3);
            this.m_lblEventGeneration.Name = "m_lblEventGeneration";
            this.m_lblEventGeneration.Size = new System.Drawing.Size(117, 18);
            this.m_lblEventGeneration.TabIndex = 10;
            this.m_lblEventGeneration.Text = "Event Generation";
            // 
            // _ckbLatchedDangerPlus
            // 
            this._ckbLatchedDangerPlus.AutoSize = true;
            this._ckbLatchedDangerPlus.Location = new System.Drawing.Point(424, 27);
            this._ckbLatchedDangerPlus.Name = "_ckbLatchedDangerPlus";
            this._ckbLatchedDangerPlus.Size = new System.Drawing.Size(15, 14);
            this._ckbLatchedDangerPlus.TabIndex = 101;
            this._ckbLatchedDangerPlus.Anchor = System.Windows.Forms.AnchorStyles.Top;
            // 
            // _ckbLatchedAlertPlus
            // 
            this._ckbLatchedAlertPlus.AutoSize = true;
            this._ckbLatchedAlertPlus.Location = new System.Drawing.Point(424, 51);
            this._ckbLatchedAlertPlus.Name = "_ckbLatchedAlertPlus";
            this._ckbLatchedAlertPlus.Size = new System.Drawing.Size(15, 14);
            this._ckbLatchedAlertPlus.TabIndex = 102;
            this._ckbLatchedAlertPlus.Anchor = System.Windows.Forms.AnchorStyles.Top;
            // 
            // _ckbLatchedAlertMinus
            // 
            this._ckbLatchedAlertMinus.AutoSize = true;
            this._ckbLatchedAlertMinus.Location = new System.Drawing.Point(424, 75);
            this._ckbLatchedAlertMinus.Name = "_ckbLatchedAlertMinus";
            this._ckbLatchedAlertMinus.Size = new System.Drawing.Size(15, 14);
            this._ckbLatchedAlertMinus.TabIndex = 103;
            this._ckbLatchedAlertMinus.Anchor = System.Windows.Forms.AnchorStyles.Top;
            // 
            // _ckbLatchedDangerMinus
            // 
            this._ckbLatchedDangerMinus.AutoSize = true;
            this._ckbLatchedDangerMinus.Location = new System.Drawing.Point(424, 99);
            this._ckbLatchedDangerMinus.Name = "_ckbLatchedDangerMinus";
            this._ckbLatchedDangerMinus.Size = new System.Drawing.Size(15, 14);
            this._ckbLatchedDangerMinus.TabIndex = 104;
            this._ckbLatchedDangerMinus.Anchor = System.Windows.Forms.AnchorStyles.Top;
            // 
            // _lblLatched
            // 
            this._lblLatched.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._lblLatched.Location = new System.Drawing.Point(424, 3);
            this._lblLatched.Name = "_lblLatched";
            this._lblLatched.Size = new System.Drawing.Size(45, 18);
            this._lblLatched.TabIndex = 105;
            this._lblLatched.Text = "Latched";
            // 
            // DmsXtranFixedLimitsAlarmSetup
            // 
            this.Controls.Add(this.m_tableAlarm);
            this.MinimumSize = new System.Drawing.Size(550, 232);
            this.Name = "DmsXtranFixedLimitsAlarmSetup";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(550, 232);
            this.m_tableAlarm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_grbLimits)).EndInit();
            this.m_grbLimits.ResumeLayout(false);
            this.m_tlpAlarmGrid.ResumeLayout(false);
            this.m_tlpAlarmGrid.PerformLayout();
            this.m_tlpAlarmState.ResumeLayout(false);
            this.m_tlpEventGenerationState.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitHyteresisDangerMinus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitHyteresisAlertMinus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitHyteresisAlertPlus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitHyteresisDangerPlus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitDangerMinus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitAlertMinus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitAlertPlus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbLimitDangerPlus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbDangerMinus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbAlertMinus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbAlertPlus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbDangerPlus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tsbTimeDelayAlertMinus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tsbTimeDelayDangerMinus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tsbTimeDelayAlertPlus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tsbTimeDelayDangerPlus.Properties)).EndInit();
            this.m_tlpAlarmState.ResumeLayout(false);
            this.m_tlpAlarmState.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).EndInit();
            this.m_tlpEventGenerationState.ResumeLayout(false);
            this.m_tlpEventGenerationState.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbEventGenerationState.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

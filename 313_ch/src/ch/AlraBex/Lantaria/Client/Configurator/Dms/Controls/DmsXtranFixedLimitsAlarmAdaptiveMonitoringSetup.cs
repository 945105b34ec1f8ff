/*
 * Edits the adaptive monitoring part of a DMS Xtran fixed-limits alarm. Radio buttons choose
 * adaptive monitoring, trip multiplier or neither. A selection dialog picks the input scalar
 * component, and a grid edits the limit ranges. Bind stores the alarm, sets the radio state, fills
 * the dialog, wraps each alarm limit in an AdaptiveMonitoringLimitInfo row and sets the grid
 * source. Later edits write straight into the alarm and set Helper.HasChanges. Every handler reads
 * m_alarm, so Bind must run first; Unbind drops the alarm and clears the rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    public partial class DmsXtranFixedLimitsAlarmAdaptiveMonitoringSetup : AlarmEditorControl
    {
        #region Private Members

        /// <summary>
        /// Passed to Helper.Execute by the add and remove handlers.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsXtranFixedLimitsAlarmAdaptiveMonitoringSetup));

        /// <summary>
        ///     Binding list containing the adaptive monitoring limits of the alarm.
        /// </summary>
        private readonly BindingList<AdaptiveMonitoringLimitInfo> m_adaptiveMonitoringLimits =
            new BindingList<AdaptiveMonitoringLimitInfo>();

        /// <summary>
        ///     Dialog box to select the Adaptive Monitoring input alarm.
        /// </summary>
        private readonly SelectionTreeListDialog m_adaptiveMonitoringInputsDialog;

        /// <summary>
        ///     Define the adaptive monitoring input listener.
        /// </summary>
        private readonly BindingListener<IDmsScalarComponent> m_adaptiveMonitoringInputListener;

        /// <summary>
        ///     Contains the alarm that is currently edited.
        /// </summary>
        private DmsXtranFixedLimitsAlarmBase m_alarm;

        #endregion

        public DmsXtranFixedLimitsAlarmAdaptiveMonitoringSetup()
        {
            InitializeComponent();

            // The callback runs when the AdaptiveMonitoringInput binding reports a value, once
            // RegisterControls has registered this listener.
            m_adaptiveMonitoringInputListener =
                new BindingListener<IDmsScalarComponent>(OnAdaptiveMonitoringInputChanged);

            // Built once per control and reused on every Bind; only its item list is replaced.
            m_adaptiveMonitoringInputsDialog = BuildSelectionTreeListDialog();
            m_adaptiveMonitoringInputsDialog.Text =
                global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.FixedLimitsAlarm_AdaptiveMonitoringInputSelectionBoxTitle;

            // The selector text is the component's entity hierarchy in the hardware view, or an
            // empty string when nothing is selected.
            m_inputselAdaptiveMonitoringInput.Initialize<IDmsScalarComponent>(ed =>
                ed != null
                    ? ed.DataEntity.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _)
                    : string.Empty);
            m_inputselAdaptiveMonitoringInput.Properties.Dialog = m_adaptiveMonitoringInputsDialog;
        }

        /// <summary>
        ///     Get the name of the alarm editor control.
        /// </summary>
        public override string EditorName => string.Format(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.FixedLimitsAlarm_AdaptiveMonitoringTabTitle,
            m_alarm.Name, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.FixedLimitsAlarm_AdaptiveMonitoringTabName);

        /// <summary>
        ///     Bind the corresponding measurement parameter to UI components.
        /// </summary>
        /// <param name="alarm">Alarm to which apply the binding.</param>
        public override void Bind(IAlarm alarm)
        {
            // Any other alarm type is rejected before base.Bind runs, so nothing is bound.
            m_alarm = alarm as DmsXtranFixedLimitsAlarmBase;
            if (m_alarm == null)
            {
                throw new NotSupportedException();
            }

            base.Bind(alarm);

            // Adaptive monitoring takes precedence when both modes are enabled, then trip
            // multiplier; with both disabled, None is checked.
            if (!m_alarm.AdaptiveMonitoringDisabled)
            {
                m_rbtnAdaptiveMonitoring.Checked = true;
            }
            else if (!m_alarm.TripMultiplierDisabled)
            {
                m_rbtnTripMultiplier.Checked = true;
            }
            else
            {
                m_rbtnNone.Checked = true;
            }

            // Candidates come from the module that owns the alarm entity's processing block.
            PopulateDataEntitySelectionDialog(m_alarm.Entity.ProcessingBlock.Module);

            if (m_alarm.AdaptiveMonitoringLimits != null)
            {
                foreach (var limit in m_alarm.AdaptiveMonitoringLimits)
                {
                    // Each row gets the shared list so its setters can refresh the whole grid.
                    m_adaptiveMonitoringLimits.Add(new AdaptiveMonitoringLimitInfo(m_alarm, limit, m_adaptiveMonitoringLimits));
                }
            }

            m_grdAdaptiveMonitoringLimits.DataSource = m_adaptiveMonitoringLimits;

            // Needs m_alarm set, so it stays after the assignment above.
            UpdateAdaptiveMonitoringLimitsControlsState();
        }

        /// <summary>
        ///     Unbind the corresponding parameter to UI components.
        /// </summary>
        public override void Unbind()
        {
            base.Unbind();

            m_alarm = null;
            // The grid keeps this same list as its source, so clearing it empties the grid.
            m_adaptiveMonitoringLimits.Clear();

            m_inputselAdaptiveMonitoringInput.Text = string.Empty;
            m_inputselAdaptiveMonitoringInput.ToolTip = string.Empty;
        }

        protected override void RegisterControls(IControlsManager controlsManager)
        {
            // These six controls are tied to the SystemOperator role; the next two are tied to
            // alarm property names instead.
            controlsManager.RegisterControl(m_inputselAdaptiveMonitoringInput, LantariaRole.SystemOperator);
            controlsManager.RegisterControl(m_btnAddAdaptiveMonitoringLimit, LantariaRole.SystemOperator);
            controlsManager.RegisterControl(m_btnRemoveAdaptiveMonitoringLimit, LantariaRole.SystemOperator);
            controlsManager.RegisterControl(m_rbtnAdaptiveMonitoring, LantariaRole.SystemOperator);
            controlsManager.RegisterControl(m_rbtnNone, LantariaRole.SystemOperator);
            controlsManager.RegisterControl(m_rbtnTripMultiplier, LantariaRole.SystemOperator);

            controlsManager.RegisterControl(m_txtTripMultiplier, nameof(DmsXtranFixedLimitsAlarmBase.TripMultiplier));
            controlsManager.RegisterControl(m_inputselAdaptiveMonitoringInput,
                nameof(DmsXtranFixedLimitsAlarmBase.AdaptiveMonitoringInput));

            // Links the listener, and so OnAdaptiveMonitoringInputChanged, to the
            // AdaptiveMonitoringInput property.
            controlsManager.RegisterBindingConsumer(m_adaptiveMonitoringInputListener,
                nameof(DmsXtranFixedLimitsAlarmBase.AdaptiveMonitoringInput));
        }

        private static SelectionTreeListDialog BuildSelectionTreeListDialog()
        {
            SelectionTreeListDialog dialog = new SelectionTreeListDialog();
            // PopulateDataEntitySelectionDialog casts the model back to this exact type.
            dialog.Model = new ScalarComponentSelectionTreeListModel<IDmsScalarComponent>(dialog);

            return dialog;
        }

        /// <summary>
        /// Lists the scalar components of measurement entities whose Xtran input channel is tacho
        /// or DC. A null module leaves the dialog with an empty item array.
        /// </summary>
        private void PopulateDataEntitySelectionDialog(DmsModule module)
        {
            var scalarComponents = new List<IDmsScalarComponent>();

            if (module != null)
            {
                foreach (var dataEntity in module.MeasurementBlock.GetEntities<DmsXtranStaticDataEntity>().Values)
                {
                    if (dataEntity.ProcessingBlock is DmsXtranProcessingBlock processingBlock &&
                        (processingBlock.InputChannel is DmsXtranTachoInputChannel || processingBlock.InputChannel is DmsXtranDcInputChannel))
                    {
                        scalarComponents.AddRange(dataEntity.ScalarComponents);
                    }
                }
            }

            ((ScalarComponentSelectionTreeListModel<IDmsScalarComponent>)m_adaptiveMonitoringInputsDialog.Model).Items = scalarComponents.ToArray();
        }

        /// <summary>
        /// Add and the grid need an input to be selected. Remove also needs at least one limit. For
        /// example, with an input and no limits, only Add and the grid are enabled.
        /// </summary>
        private void UpdateAdaptiveMonitoringLimitsControlsState()
        {
            bool limitsEnabled = m_alarm.AdaptiveMonitoringInput != null;
            m_btnAddAdaptiveMonitoringLimit.Enabled = limitsEnabled;
            m_btnRemoveAdaptiveMonitoringLimit.Enabled = limitsEnabled && m_alarm.AdaptiveMonitoringLimits.Any();
            m_grdAdaptiveMonitoringLimits.Enabled = limitsEnabled;
        }

        #region Event Management

        /// <summary>
        /// Sorts start values by PhysicalValue comparison only when both share a units group;
        /// otherwise the first is ranked lower. Other columns keep their default sort.
        /// </summary>
        private void OnAdaptiveMonitoringCustomColumnAutoSort(object sender,
            DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            if (e.Column == m_colAdaptiveMonitoringStartValue)
            {
                if (((PhysicalValue)e.Value1).Unit.UnitsGroup.Equals(((PhysicalValue)e.Value2).Unit.UnitsGroup))
                {
                    e.Result = ((PhysicalValue)e.Value1).CompareTo((PhysicalValue)e.Value2);
                }
                else
                {
                    e.Result = -1;
                }
            }
        }

        /// <summary>
        /// With more than one limit, the stop value can be edited only on the row whose lower
        /// limit, converted to the reference unit, is highest. For lower limits 0, 100 and 200,
        /// only the 200 row opens its stop editor. A single limit is always editable.
        /// </summary>
        private void OnAdaptiveMonitoringShowingEditor(object sender, CancelEventArgs e)
        {
            if ((m_grdViewAdaptiveMonitoringLimits.FocusedColumn == m_colAdaptiveMonitoringStopValue) &&
                (m_alarm.AdaptiveMonitoringLimits.Count() > 1))
            {
                var lastLimit =
                    m_alarm.AdaptiveMonitoringLimits.OrderBy(l => l.LowerLimit.ConvertToReference().Value)
                        .Last();

                if (lastLimit != m_adaptiveMonitoringLimits[m_grdViewAdaptiveMonitoringLimits.GetFocusedDataSourceRowIndex()].Object)
                {
                    e.Cancel = true;
                }
            }
        }

        private void OnAddAdaptiveMonitoringLimitClick(object sender, EventArgs e)
        {
            // Helper.Execute runs the body with this control and the logger.
            Helper.Execute(this, () =>
            {
                var addedLimit = new DmsXtranAdaptiveMonitoringLimit();
                var lastLimit = m_alarm.AdaptiveMonitoringLimits.LastOrDefault();

                if (lastLimit != null)
                {
                    // Chains ranges: the new limit starts where the current last limit ends. The
                    // first limit keeps its constructor defaults.
                    addedLimit.LowerLimit = lastLimit.UpperLimit;
                }

                m_alarm.AdaptiveMonitoringLimits.Add(addedLimit);
                // The limit is added both to the alarm and to the grid rows so the two stay in
                // step.
                m_adaptiveMonitoringLimits.Add(new AdaptiveMonitoringLimitInfo(m_alarm, addedLimit, m_adaptiveMonitoringLimits));
                UpdateAdaptiveMonitoringLimitsControlsState();

                Helper.HasChanges = true;
            }, _logger);
        }

        private void OnRemoveAdaptiveMonitoringLimitClick(object sender, EventArgs e)
        {
            Helper.Execute(this, () =>
            {
                // The focused row index may be negative when no row is focused, which the range
                // check below filters out.
                int removedLimitIndex = m_grdViewAdaptiveMonitoringLimits.GetFocusedDataSourceRowIndex();

                if ((removedLimitIndex >= 0) && (removedLimitIndex < m_adaptiveMonitoringLimits.Count))
                {
                    if (m_adaptiveMonitoringLimits[removedLimitIndex].Object != null)
                    {
                        // The row is removed from the list even when it wraps no limit, keeping
                        // indexes aligned.
                        m_alarm.AdaptiveMonitoringLimits.Remove(m_adaptiveMonitoringLimits[removedLimitIndex].Object);
                    }

                    m_adaptiveMonitoringLimits.RemoveAt(removedLimitIndex);

                    if (!m_adaptiveMonitoringLimits.Any())
                    {
                        // With no ranges left, the alarm-wide upper limit is also cleared.
                        m_alarm.AdaptiveMonitoringUpperLimit = null;
                    }

                    UpdateAdaptiveMonitoringLimitsControlsState();

                    Helper.HasChanges = true;
                }
            }, _logger);
        }

        /// <summary>
        /// Gives both value columns the input's physical quantity. A null input leaves the columns
        /// unchanged but still refreshes enabling, which disables the limit controls when the alarm
        /// has no input.
        /// </summary>
        private void OnAdaptiveMonitoringInputChanged(IDmsScalarComponent scalarComponent)
        {
            if (scalarComponent != null)
            {
                m_colAdaptiveMonitoringStartValueBox.PhysicalQuantity = scalarComponent.PhysicalQuantity;
                m_colAdaptiveMonitoringStopValueBox.PhysicalQuantity = scalarComponent.PhysicalQuantity;
            }

            UpdateAdaptiveMonitoringLimitsControlsState();
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            m_grbTripMultiplier.Enabled = m_rbtnTripMultiplier.Checked;
            m_txtTripMultiplier.Enabled = m_rbtnTripMultiplier.Checked;
            m_grbAdaptiveMonitoring.Enabled = m_rbtnAdaptiveMonitoring.Checked;
            m_inputselAdaptiveMonitoringInput.Enabled = m_rbtnAdaptiveMonitoring.Checked;

            UpdateAdaptiveMonitoringLimitsControlsState();

            // A flag equal to its radio's Checked state means they disagree. For example,
            // AdaptiveMonitoringDisabled true with the adaptive radio now checked gives true ==
            // true, so a change is recorded.
            if ((m_alarm.AdaptiveMonitoringDisabled == m_rbtnAdaptiveMonitoring.Checked)
                || (m_alarm.TripMultiplierDisabled == m_rbtnTripMultiplier.Checked))
            {
                Helper.HasChanges = true;
            }

            // The flags are written after the comparison so it still sees the old values.
            m_alarm.AdaptiveMonitoringDisabled = !m_rbtnAdaptiveMonitoring.Checked;
            m_alarm.TripMultiplierDisabled = !m_rbtnTripMultiplier.Checked;
        }

        #endregion

        /// <summary>
        /// Grid row wrapping one alarm limit. Its setters write into the model and flag unsaved
        /// changes.
        /// </summary>
        private class AdaptiveMonitoringLimitInfo  
        {
            private readonly DmsXtranFixedLimitsAlarmBase m_alarm;
            private readonly DmsXtranAdaptiveMonitoringLimit m_limit;
            private readonly BindingList<AdaptiveMonitoringLimitInfo> m_list;

            /// <summary>
            /// Writes through to the wrapped limit without refreshing other rows.
            /// </summary>
            public decimal Coefficient
            {
                get => m_limit.Coefficient;
                set
                {
                    m_limit.Coefficient = value;
                    Helper.HasChanges = true;
                }
            }

            /// <summary>
            /// Writes the lower limit, then resets bindings so every row is reread. Start-value
            /// sorting and the last-row check for stop editing depend on lower limits.
            /// </summary>
            public PhysicalValue StartValue
            {
                get => m_limit.LowerLimit;
                set
                {
                    m_limit.LowerLimit = value; 
                    m_list.ResetBindings();
                    Helper.HasChanges = true;
                }
            }

            /// <summary>
            /// The getter reads this limit's upper limit, but the setter stores the value on the
            /// alarm's AdaptiveMonitoringUpperLimit rather than on the limit.
            /// </summary>
            public PhysicalValue StopValue
            {
                get => m_limit.UpperLimit;
                set
                {
                    m_alarm.AdaptiveMonitoringUpperLimit = value; 
                    m_list.ResetBindings();
                    Helper.HasChanges = true;
                }
            }

            /// <summary>
            /// Used as the identity key when removing a limit and when checking which row may edit
            /// its stop value.
            /// </summary>
            public DmsXtranAdaptiveMonitoringLimit Object => m_limit;

            public AdaptiveMonitoringLimitInfo(DmsXtranFixedLimitsAlarmBase alarm, DmsXtranAdaptiveMonitoringLimit limit, BindingList<AdaptiveMonitoringLimitInfo> list)
            {
                m_alarm = alarm;
                m_limit = limit;
                m_list = list;
            }
        }
    }
}

/*
 * Registers the action as a single-device configuration command and runs it as a three-pane
 * wizard: file selection, progress, then report. The descriptor is a shared singleton and is also
 * the action's callback, so each Execute call replaces the action and pane fields that the
 * callbacks later use. Moving Next onto the progress pane starts the action. The callbacks then
 * update that pane, and completion switches the dialog to the report pane. The progress callbacks
 * pass their work through InvokeIfRequired, because the action reports from a worker thread.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SetModbusConfiguration
{
	internal class SetModbusConfigurationDescriptor : BaseTelvodexActionDescriptor, ISetModbusConfigurationCallback
	{
		/// <summary>
		/// Created the first time it is read, inside a lock on _sync; the field is volatile.
		/// </summary>
		public static SetModbusConfigurationDescriptor Instance {
			get
			{
				if (_instance is null) {
					lock (_sync) {
						_instance = new SetModbusConfigurationDescriptor();
					}
				}
				return _instance;
			}
		}

		public override string Text => SetModbusConfigurationResources.DescriptorText;

		public override ICategoryDescriptor Category => ConfigurationCategoryDescriptor.Instance;

		public override int SortIndex => 2;

		public override bool IsMultiNodeAction => false;

		private SetModbusConfigurationDescriptor()
			: base("Set Modbus Configuration")
		{ }

		public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			// If no device node can be taken from the selection, no dialog is shown.
			var device = ExtractNode<TelvodexDeviceNode>(nodes);

			if (device == null)
			{
				return;
			}

			_action = new SetModbusConfiguration(device);
			_progressPane = new WizardProgressPaneOld();
			_reportPane = new WizardFinishReportPaneOld(
				SetModbusConfigurationResources.ReportPane_ShortDescription,
				SetModbusConfigurationResources.ReportPane_LongDescription);

			// The order of this array is the order the wizard steps through.
			// HandleDialogNextExecuted depends on the progress pane coming right after file
			// selection.
			WizardContentPaneBaseOld[] panes =
			{
				new SetModbusConfigurationFileSelectionPane(_action),
				_progressPane,
				_reportPane
			};

			ShowDialog(owner, panes);
		}

		#region ISetModbusConfigurationCallback Members

		public void OnActionStarted(object sender, EventArgs e)
		{
			_progressPane.ClearTasks();

			_progressPane.AddTask(
				SetModbusConfigurationResources.ConfigurationStep_SetConfiguration,
				SetModbusConfigurationResources.ConfigurationStepDescription_SetConfiguration);

		}

		public void OnActionComplete(object sender, ActionCompleteEventArgs e)
		{
			// A completion is acted on only while the progress pane is showing. For example, a
			// failure whose message is "timeout" puts the failure template, filled with "timeout",
			// on the report pane.
			if (((WizardDialogBaseOld)WizardDialog).CurrentPane is WizardProgressPaneOld && _reportPane != null) {
				((WizardDialogBaseOld)WizardDialog).CurrentPane = _reportPane;

				if (e.CompletedSuccessfully) {
					_reportPane.PaneText = SetModbusConfigurationResources.ConfigurationCompletedMessage;

					if (e.Message != string.Empty) {
						_reportPane.PaneText += Environment.NewLine + e.Message;
					}
				}
				else {
					_reportPane.PaneText = string.Format(SetModbusConfigurationResources.ConfigurationFailureMessage, e.Message);
				}
			}
		}

		public void OnStepStarted(object sender, StepEventArgs e)
		{
			_progressPane.SetTaskStatus(e.Step.Name, OperationStatus.InProgress, false);
		}

		public void OnStepError(object sender, StepEventArgs e)
		{
			_progressPane.SetTaskStatus(e.Step.Name, OperationStatus.Error, false);
		}

		public void OnStepComplete(object sender, StepEventArgs e)
		{
			_progressPane.SetTaskStatus(e.Step.Name, OperationStatus.Finished, false);
		}

		public void OnProgressInitialized(object sender, ProgressInitEventArgs e)
		{
			_progressPane.InvokeIfRequired(() => {
				// A range of 0 or 1 gets a waiting bar instead of a percentage. For example, Min
				// 0, Max 1, Value 0 animates the bar, and Value 1 stops it. Min 0, Max 100 gets a
				// real progress bar.
				if (e.Max - e.Min <= 1) {
					_progressPane.ProgressDispalyMode = WizardProgressPaneOld.ProgressDisplayMode.WaitingBar;

					if (e.Value < e.Max) {
						_progressPane.StartWaitingBarAnimation();
					} else {
						_progressPane.StopWaitingBarAnimation();
					}
				} else {
					_progressPane.ProgressDispalyMode = WizardProgressPaneOld.ProgressDisplayMode.ProgressBar;
					_progressPane.ProgressBarProperties.Minimum = e.Min;
					_progressPane.ProgressBarProperties.Maximum = e.Max;
					_progressPane.ProgressBarProperties.Value = e.Value;
				}

				_progressPane.ProgressBarTitle = string.Format(SetModbusConfigurationResources.Progress_CurrentOperation,
				e.Description);
			});
		}

		public void OnProgressUpdated(object sender, ProgressUpdateEventArgs e)
		{
			_progressPane.InvokeIfRequired(() => {
				// Only the value changes here; the range set in OnProgressInitialized stays.
				_progressPane.ProgressBarProperties.Value = e.Value;

				if (e.UpdateDescription) {
					_progressPane.ProgressBarTitle = string.Format(
						SetModbusConfigurationResources.Progress_CurrentOperation,
						e.Description);
				}
			});
		}

		#endregion

		#region ActionDescriptor Overrides

		public override System.Drawing.Image Icon => SetModbusConfigurationResources.ModbusIcon;
		
		/// <summary>
		/// Runs after each Next. The action starts only once the dialog has moved onto the progress
		/// pane, which happens after a valid file was chosen.
		/// </summary>
		protected override void HandleDialogNextExecuted()
		{
			if (((WizardDialogBaseOld)WizardDialog).CurrentPane is WizardProgressPaneOld)
			{
				_action.Execute(this);
			}
		}

		#endregion

		#region private fields

		private static readonly object _sync = new object();
		private static volatile SetModbusConfigurationDescriptor _instance;

		private WizardProgressPaneOld _progressPane;
		private WizardFinishReportPaneOld _reportPane;
		private SetModbusConfiguration _action;

		#endregion
	}
}

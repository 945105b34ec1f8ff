using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.SystemManagement;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SaveDataLogs
{
    /// <summary>
    ///     This action will save telvodex device logs to a file.
    /// </summary>
    public class SaveDataLogsActionDescriptor : BaseTelvodexActionDescriptor, ISaveDataLogsCallback
    {
        /// <summary>
        /// One shared descriptor. Per-run state (action and panes) is kept in fields and replaced
        /// on each Execute.
        /// </summary>
        private static volatile SaveDataLogsActionDescriptor _instance;

        private WizardProgressPaneOld _progressPane;

        private SaveDataLogsAction _action;

        private WizardFinishReportPaneOld _reportPane;

        /// <summary>
        /// Gets the label used to identify the action in the UI.
        /// </summary>
        public override string Text
        {
            get { return SaveDataLogsResources.DescriptorText; }
        }

        /// <summary>
        /// Gets the icon used to identify the action in the UI.
        /// </summary>
        public override Image Icon
        {
            get { return SaveDataLogsResources.DescriptorIcon; }
        }

        /// <summary>
        /// Gets the descriptor category of the action.
        /// </summary>
        public override ICategoryDescriptor Category
        {
            get { return DiagnosticsCategoryDescriptor.Instance; }
        }

        /// <summary>
        /// Is the action a Multi-Node Action? This action can not be applied in Multi-Node context.
        /// </summary>
        public override bool IsMultiNodeAction { get { return false; } }

        /// <summary>
        /// Gets the singleton instance of the descriptor.
        /// </summary>
        public static SaveDataLogsActionDescriptor Instance
        {
            get
            {
                // Created lazily on first access and reused afterwards.
                if (_instance == null)
                {
                    _instance = new SaveDataLogsActionDescriptor();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to get a descriptor.
        /// </summary>
        private SaveDataLogsActionDescriptor()
            : base("TelvodexSaveDataLogsAction")
        {
        }

        /// <summary>
        /// Executes the save telvodex device logs action.
        /// </summary>
        /// <param name="owner">The owner window of the wizard.</param>
        /// <param name="nodes">The nodes to apply the action on.</param>
        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            TelvodexDeviceNode device = ExtractNode<TelvodexDeviceNode>(nodes);

            // When no device node is extracted from the selection, no wizard is shown.
            if (device != null)
            {
                _action = new SaveDataLogsAction(device);

                _progressPane = new WizardProgressPaneOld();
                _reportPane = new WizardFinishReportPaneOld(SaveDataLogsResources.ReportPane_ShortDescription, SaveDataLogsResources.ReportPane_LongDescription);
                // Order matters. Reaching the progress pane starts the save in
                // HandleDialogNextExecuted, and OnActionComplete then moves on to the report pane.
                WizardContentPaneBaseOld[] panes = new WizardContentPaneBaseOld[]
                {
                    new SaveDataLogsLogSelectionPane(_action),
                    _progressPane,
                    _reportPane
                };

                base.ShowDialog(owner, panes);
            }
        }

        #region ISaveDataLogsCallback

        /// <summary>
        /// Initialize each task (step) used in the progress pane
        /// </summary>
        /// <param name="sender">The caller that has fired this event.</param>
        /// <param name="e">Additional event data.</param>
        public void OnActionStarted(object sender, System.EventArgs e)
        {
            // Cleared first so a repeated run does not list its steps twice.
            _progressPane.ClearTasks();

            foreach (IStep step in _action.Steps)
            {
                // Each task is registered under the step name because OnStepStarted and
                // OnStepComplete look tasks up by that name.
                _progressPane.AddTask(step.Name, step.Name);
            }
        }

        /// <summary>
        /// Updates the finish report pane text content with the results of the current action step.
        /// </summary>
        /// <param name="sender">The caller that has fired this event.</param>
        /// <param name="e">Additional event data.</param>
        public void OnActionComplete(object sender, ActionCompleteEventArgs e)
        {
            //Test to ensure that we are currently using the progress pane.
            if (((WizardDialogBaseOld)WizardDialog).CurrentPane is WizardProgressPaneOld && _reportPane != null)
            {
                ((WizardDialogBaseOld)WizardDialog).CurrentPane = _reportPane;

                // Reached only while the wizard shows the progress pane and a report pane exists.
                // From any other pane the result is not displayed.
                if (e.CompletedSuccessfully)
                {
                    _reportPane.PaneText = SaveDataLogsResources.ActionCompletedMessage;
                    // The service's additional information goes on its own line and only when it
                    // is not empty.
                    if (e.Message != string.Empty)
                    {
                        _reportPane.PaneText += System.Environment.NewLine + e.Message;
                    }
                }
                else
                {
                    // The message is either the step-formatted text or the exception message from
                    // the runner.
                    _reportPane.PaneText = string.Format(SaveDataLogsResources.ActionFailureMessage, e.Message);
                }
            }
        }

        /// <summary>
        /// Updates the progress bar task status (step) -  UI Thread 
        /// </summary>
        /// <param name="sender">The caller that has fired this event.</param>
        /// <param name="e">Additional step event data.</param>
        public void OnStepStarted(object sender, StepEventArgs e)
        {
            _progressPane.SetTaskStatus(e.Step.Name, OperationStatus.InProgress, false);
        }

        /// <summary>
        /// Updates the progress bar task status once a step has completed - UI Thread
        /// </summary>
        /// <param name="sender">The caller that has fired this event.</param>
        /// <param name="e">Additional step event data.</param>
        public void OnStepComplete(object sender, StepEventArgs e)
        {
            _progressPane.SetTaskStatus(e.Step.Name, OperationStatus.Finished, false);
        }

        /// <summary>
        /// Prepare progress pane operation - UI Thread
        /// </summary>
        /// <param name="sender">The caller that has fired this event.</param>
        /// <param name="e">Additional progress pane initialization data.</param>
        public void OnProgressInitialized(object sender, ProgressInitEventArgs e)
        {
            _progressPane.InvokeIfRequired(() =>
            {
                // A range of one or less, for example Min 0 and Max 1, cannot show partial
                // progress, so a waiting bar is used instead. It animates while Value is below Max
                // and stops once Value reaches Max.
                if (e.Max - e.Min <= 1)
                {
                    _progressPane.ProgressDispalyMode = WizardProgressPaneOld.ProgressDisplayMode.WaitingBar;

                    if (e.Value < e.Max)
                    {
                        _progressPane.StartWaitingBarAnimation();
                    }
                    else
                    {
                        _progressPane.StopWaitingBarAnimation();
                    }
                }
                else
                {
                    _progressPane.ProgressDispalyMode = WizardProgressPaneOld.ProgressDisplayMode.ProgressBar;
                    _progressPane.ProgressBarProperties.Minimum = e.Min;
                    _progressPane.ProgressBarProperties.Maximum = e.Max;
                    _progressPane.ProgressBarProperties.Value = e.Value;
                }

                // The title is set in both display modes.
                _progressPane.ProgressBarTitle = string.Format(SaveDataLogsResources.Progress_CurrentOperation, e.Description);
            });
        }

        /// <summary>
        /// Updates the wizard progress pane during the save telvodex device logs - UI Thread
        /// </summary>
        /// <param name="sender">The caller that has fired this event.</param>
        /// <param name="e">Additional progress update data.</param>
        public void OnProgressUpdated(object sender, ProgressUpdateEventArgs e)
        {
            _progressPane.InvokeIfRequired(() =>
            {
                _progressPane.ProgressBarProperties.Value = e.Value;
                // Without this flag only the bar moves and the previous title stays.
                if (e.UpdateDescription)
                {
                    _progressPane.ProgressBarTitle = string.Format(SaveDataLogsResources.Progress_CurrentOperation, e.Description);
                }
            });
        }

        #endregion

        /// <summary>
        /// If the Wizard steps has reach the Progress pane (change from the Filename selection pane to the Progress pane), trigger the save action. This is a implementation override.
        /// </summary>
        protected override void HandleDialogNextExecuted()
        {
            //If we are using the progress pane, we are ready run the associated action.
            if (((WizardDialogBaseOld)WizardDialog).CurrentPane is WizardProgressPaneOld)
            {
                // Next starts the save only when it lands on the progress pane. From other panes
                // it only navigates.
                _action.Execute(this);
            }
        }
    }
}

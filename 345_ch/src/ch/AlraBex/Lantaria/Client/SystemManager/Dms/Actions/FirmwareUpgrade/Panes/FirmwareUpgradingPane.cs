/*
 * Drives a firmware upgrade on a background thread and then fills in the wizard's last pane with
 * the result. Each activation change calls Execute, which starts a worker thread. That thread
 * connects, pairs and upgrades through the controller, waits a fixed delay plus the controller's
 * reconnection wait, and then checks each module's reported application version against the
 * firmware Pnr. Every UI change goes through ExecuteOnDialog. The two progress entries are
 * operations 0 and 1 created in InitializeComponent. Wizard cancellation is always refused and
 * only signals the reconnection wait.
 */
using System;
using ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;

using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms.Wizard;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade.Panes
{
    internal class FirmwareUpgradingPane : WizardUserControl
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(FirmwareUpgradingPane));

        /// <summary>
        /// Performs the connect, pair, upgrade and reconnection steps, and supplies the expected
        /// firmware Pnr.
        /// </summary>
        private readonly FirmwareUpgradeController m_firmwareUpgradeAction;

        /// <summary>
        /// Refers to Operations[0] and Operations[1]; reordering the operations in
        /// InitializeComponent would swap which status each step updates.
        /// </summary>
        private readonly OperationInfo m_upradingDeviceOperationInfo;
        private readonly OperationInfo m_waitingOnDeviceOperationInfo;

        private MultipleOperationProgressControl m_mopcProgress;

        private MonitoredThread m_workerThread;
        /// <summary>
        /// Created on the worker thread only after the upgrade step returns true, so it is null
        /// while connecting, pairing and upgrading. A cancel before then has nothing to signal.
        /// </summary>
        private CancellationTokenSource m_waitOnDeviceCancellationTockenSource;

        private IContainer components;

        public FirmwareUpgradingPane(FirmwareUpgradeController action)
        {
            InitializeComponent();

            this.m_firmwareUpgradeAction = action;
            // InitializeComponent must run first because it creates m_mopcProgress and its two
            // operations.
            this.m_upradingDeviceOperationInfo = this.m_mopcProgress.Operations[0];
            this.m_waitingOnDeviceOperationInfo = this.m_mopcProgress.Operations[1];

            // Next stays disabled; the pane advances itself through SetNextUserControl once the
            // summary is built.
            this.AllowNext = false;
        }

        public void Execute()
        {
            this.m_workerThread = new MonitoredThread(new ThreadStart(() =>
            {
                // Returns false after a connection or pairing failure, which has already signalled
                // a fatal error, so the reconnection wait and summary are skipped. When it returns
                // true, the failed-module list is non-null.
                if (this.UpgradeFirmware(out IEnumerable<Tuple<DmsModuleNode, string>> modulesWhereUpgradingFirmwareFailed))
                {
                    // The worker thread creates this source, and OnWizardCanceled on the UI thread
                    // reads it.
                    this.m_waitOnDeviceCancellationTockenSource = new CancellationTokenSource();
                    this.WaitOnDevicesReconnection(modulesWhereUpgradingFirmwareFailed, this.m_waitOnDeviceCancellationTockenSource.Token);
                }
                _logger.Debug(nameof(FirmwareUpgradingPane) + ".UpdateThread thread is terminating.");
            }), nameof(FirmwareUpgradingPane) + ".UpdateThread");

            this.m_workerThread.Thread.Start();
        }

        #region Methods

        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);
            this.Execute();
        }

        public override void OnWizardCanceled(CancelEventArgs e)
        {
            // Setting Cancel keeps the wizard open; the only effect of a cancel is to request that
            // the reconnection wait stop.
            e.Cancel = true;
            if (this.m_waitOnDeviceCancellationTockenSource != null)
            {
                this.m_waitOnDeviceCancellationTockenSource.Cancel();
            }
        }

        private bool UpgradeFirmware(out IEnumerable<Tuple<DmsModuleNode, string>> modulesWhereUpgradingFirmwareFailed)
        {
            this.ExecuteOnDialog(() =>
            {
                this.m_upradingDeviceOperationInfo.CurrentStatus = OperationStatus.InProgress;
            });

            // Back and Cancel are disabled for the connect, pair and upgrade steps. Cancel is
            // re-enabled after the upgrade, while Back is not re-enabled here.
            this.ExecuteOnDialog(() =>
            {
                this.AllowCancel = false;
                this.AllowBack = false;
            });

            if (!this.m_firmwareUpgradeAction.TryConnectToModules(out IEnumerable<DmsModuleNode> modulesWhereConnectionFailed))
            {
                this.ExecuteOnDialog(() =>
                {
                    this.m_upradingDeviceOperationInfo.CurrentStatus = OperationStatus.Error;
                    // Failed module names are joined with commas, for example "A,B", into the
                    // connection-refused message.
                    Dialog.SignalFatalError(
                        this,
                        string.Format(
                            FirmwareUpgradeResources.UpgradeFirmwareMessage_ConnectionRefused,
                            string.Join(",", modulesWhereConnectionFailed.Select(m => m.Text))));
                });

                // The out parameter must be assigned on every path; null is returned only together
                // with false, and the caller does not read it then.
                modulesWhereUpgradingFirmwareFailed = null;
                return false;
            }

            if (!this.m_firmwareUpgradeAction.TryPairToModules(out IEnumerable<DmsModuleNode> notPairedModules, out IEnumerable<Tuple<DmsModuleNode, string>> alreadyPairedModules))
            {
                this.ExecuteOnDialog(() =>
                {
                    this.m_upradingDeviceOperationInfo.CurrentStatus = OperationStatus.Error;
                    // Each already-paired module becomes its own line naming the module and its
                    // current pair holder (Item2), and a newline precedes the first one.
                    Dialog.SignalFatalError(
                        this,
                        string.Format(
                            FirmwareUpgradeResources.UpgradeFirmwareMessage_AlreadyPaired,
                            Environment.NewLine + string.Join(
                                Environment.NewLine,
                                alreadyPairedModules.Select(
                                    m => string.Format(FirmwareUpgradeResources.UpgradeFirmwareMessage_ModuleAlreadyPairedWith, m.Item1.Text, m.Item2)))));
                });

                modulesWhereUpgradingFirmwareFailed = null;
                return false;
            }

            // The result only chooses between the Finished and Error status; the method still
            // returns true when some modules failed, so the reconnection wait runs whenever
            // connect and pair succeeded.
            bool allModulesUpgradedSucessfully = this.m_firmwareUpgradeAction.TryUpgradeModules(out modulesWhereUpgradingFirmwareFailed);

            this.ExecuteOnDialog(() =>
            {
                this.m_upradingDeviceOperationInfo.CurrentStatus = allModulesUpgradedSucessfully ? OperationStatus.Finished : OperationStatus.Error;
                this.AllowCancel = true;
            });

            return true;
        }

        private void WaitOnDevicesReconnection(IEnumerable<Tuple<DmsModuleNode, string>> modulesWhereUpgradingFirmwareFailed, CancellationToken cancellationToken)
        {
            this.ExecuteOnDialog(() =>
            {
                this.m_waitingOnDeviceOperationInfo.CurrentStatus = OperationStatus.InProgress;
                this.m_mopcProgress.CurrentOperationProperties.Text = FirmwareUpgradeResources.ProgessBar_WaitingOnDeviceReconnection;
            });

            var stopWaitingOnDeviceConnection = false;
            // Always waits 50 × 100 ms, about 5 seconds; a cancel during this delay does not
            // shorten it and only sets the flag that skips the controller's wait.
            for (int i = 0; i < 50; i++)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    stopWaitingOnDeviceConnection = true;
                }
                // ReSharper disable once MethodSupportsCancellation
                Thread.Sleep(100);
            }

            // These empty defaults let the summary run when the wait was skipped: no unknown
            // errors means success stays true, and no versions are checked.
            IEnumerable<Tuple<string, XnpDeviceVersions>> modulesUpgraded = Array.Empty<Tuple<string, XnpDeviceVersions>>();
            IEnumerable<string> modulesNameWhereUnknownErrorOccured = Array.Empty<string>();
            if (!stopWaitingOnDeviceConnection)
            {
                // The same token goes to the controller, so a cancel after the fixed delay can
                // still reach its wait.
                this.m_firmwareUpgradeAction.WaitOnDevicesReconnection(cancellationToken, out modulesNameWhereUnknownErrorOccured, out modulesUpgraded);
                this.ExecuteOnDialog(() =>
                {
                    this.m_waitingOnDeviceOperationInfo.CurrentStatus = OperationStatus.Finished;
                });
            }

            // Without a dialog, no summary is built and the wizard is not advanced.
            if (this.Dialog != null)
            {
                this.ExecuteOnDialog(() =>
                {
                    var finishText = new StringBuilder();
                    // Success starts true only when no module had an unknown error. Each upgraded
                    // module must then report an Applications component whose version equals
                    // Firmware.Pnr. For example, with two modules, one match and one missing
                    // component give false.
                    var upgradeFirmwareSuccess = !modulesNameWhereUnknownErrorOccured.Any();
                    foreach (var moduleUpgraded in modulesUpgraded)
                    {
                        // The component is matched by Id against the enum member's name string.
                        XnpDeviceVersions.Component applicationVersion = moduleUpgraded.Item2.Components.FirstOrDefault(c => c.Id.Equals(FirmwareComponentId.Applications.ToString()));
                        if (applicationVersion != null)
                        {
                            if (applicationVersion.Version != this.m_firmwareUpgradeAction.Firmware.Pnr)
                            {
                                _logger.Warning("The application version before and after the firmware upgrade doesn't match for module {PublicName}. CompId={FirmwareComponentId} Version found={ApplicationVersion}, expected={FirmwarePnr}", moduleUpgraded.Item1, applicationVersion.Id, applicationVersion.Version, this.m_firmwareUpgradeAction.Firmware.Pnr);
                                upgradeFirmwareSuccess = false;
                            }
                        }
                        else
                        {
                            _logger.Warning("The application version couldn't be found for module {PublicName}", moduleUpgraded.Item1);
                            upgradeFirmwareSuccess = false;
                        }
                    }

                    // The last wizard control is cast to CompletionWizardUserControl. If the cast
                    // throws, ExecuteOnDialog logs the exception and SetNextUserControl is never
                    // reached.
                    var completionWizardUserControl = (CompletionWizardUserControl) this.Dialog.UserControls.Last();
                    if (!upgradeFirmwareSuccess)
                    {
                        // On failure, every upgraded module is listed with its versions, including
                        // the modules whose application version matched.
                        foreach (var moduleUpgraded in modulesUpgraded)
                        {
                            finishText.AppendLine(string.Format(FirmwareUpgradeResources.UpgradeFirmwareMessage_ComponentVersionIsWrong, moduleUpgraded.Item1));
                            FirmwareComponentId? componentId = null;
                            // componentId is captured by the Where lambda. Because Where is lazy
                            // and yields each element right after testing it, the loop body reads
                            // the id of the current component.
                            foreach (var componentVersion in moduleUpgraded.Item2.Components.Where(c => ModuleVersions.TryConvertToModuleVersion(c.Id, out componentId)
                                                                                                        && componentId.HasValue
                                                                                                        && ModuleVersions.IsDisplayed(componentId.Value)))
                            {
                                finishText.AppendLine(string.Format(FirmwareUpgradeResources.UpgradeFirmwareMessage_ComponentVersion,
                                    ModuleVersions.ToLocalizedString(componentId.Value),
                                    componentVersion.Version));
                            }

                            finishText.AppendLine();
                        }

                        // Lists modules whose firmware information could not be read back after
                        // the upgrade.
                        foreach (var modulePublicNameWhereUnknownErrorOccured in modulesNameWhereUnknownErrorOccured)
                        {
                            finishText.AppendLine(string.Format(FirmwareUpgradeResources.UpgradeFirmwareMessage_Module, modulePublicNameWhereUnknownErrorOccured));
                            finishText.AppendLine(string.Format(FirmwareUpgradeResources.UpgradeFirmwareMessage_UnableToRetrieveCurrentFirmwareInformation));
                            finishText.AppendLine();
                        }

                        completionWizardUserControl.WarningText = FirmwareUpgradeResources.FirmwareAndFileVersionDoesNotCorrespond;
                    }
                    else if (!modulesWhereUpgradingFirmwareFailed.Any())
                    {
                        finishText.AppendLine(FirmwareUpgradeResources.UpgradeFirmwareMessage_FinishText);
                        finishText.AppendLine();
                    }

                    // Failed upgrades are appended whatever the version check showed. Each module
                    // goes on its own line, shown as "name" when Item2 is null and as "name
                    // (reason)" otherwise.
                    if (modulesWhereUpgradingFirmwareFailed.Any())
                    {
                        completionWizardUserControl.ErrorText = FirmwareUpgradeResources.UpgradeFirmwareMessage_UpgradeFailedErrorText;
                        finishText.AppendLine(string.Format(
                            FirmwareUpgradeResources.UpgradeFirmwareMessage_UpgradeFailedOnFollowingModules,
                            string.Concat(modulesWhereUpgradingFirmwareFailed.Select(m => m.Item2 == null ? Environment.NewLine + m.Item1.Text : $"{Environment.NewLine}{m.Item1.Text} ({m.Item2})"))));
                    }

                    completionWizardUserControl.FinishText = finishText.ToString();

                    // Moves to the completion pane that was just filled in.
                    this.Dialog.SetNextUserControl();
                });
            }
        }

        /// <summary>
        /// The try sits inside the invoked delegate, so any exception from a UI update is logged
        /// and swallowed and does not end the worker thread.
        /// </summary>
        private void ExecuteOnDialog(Action action)
        {
            this.InvokeIfRequired(() =>
            {
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                }
            });
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer Code

        /// <summary>
        /// Creates the progress control with two operations in the Waiting state; their order
        /// defines the indexes 0 and 1 that the constructor reads.
        /// </summary>
        private void InitializeComponent()
        {
            var operationInfo1 = new OperationInfo("ProgressBar_StepMessage_FirmwareUpgrade");
            var operationInfo2 = new OperationInfo("ProgressBar_WaitingOnDeviceReconnection");
            this.m_mopcProgress = new ch.AlraBex.Lantaria.Controls.MultipleOperationProgressControl();
            this.SuspendLayout();
            // 
            // m_mopcProgress
            // 
            this.m_mopcProgress.AutoSize = true;
            this.m_mopcProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mopcProgress.Location = new System.Drawing.Point(0, 0);
            this.m_mopcProgress.Name = "m_mopcProgress";
            operationInfo1.CurrentStatus = ch.AlraBex.Lantaria.OperationStatus.Waiting;
            operationInfo2.CurrentStatus = ch.AlraBex.Lantaria.OperationStatus.Waiting;
            this.m_mopcProgress.Operations = new ch.AlraBex.Lantaria.OperationInfo[] {
        operationInfo1,
        operationInfo2};
            this.m_mopcProgress.Size = new System.Drawing.Size(540, 300);
            this.m_mopcProgress.TabIndex = 0;
            // 
            // FirmwareUpgradingPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_mopcProgress);
            this.LongDescriptionText = "PleaseWaitWhileTheFirmwareIsUpgradedOnTheModules";
            this.Name = "FirmwareUpgradingPane";
            this.ShortDescriptionText = "FirmwareIsUpgradingOnTheModules";
            this.Title = "FirmwareIsUpgradingOnTheModules";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

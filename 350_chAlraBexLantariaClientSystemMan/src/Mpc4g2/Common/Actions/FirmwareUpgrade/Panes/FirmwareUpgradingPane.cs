/*
 * Runs an MPC4G2 firmware upgrade as one wizard pane, driving an IMpc4g2FirmwareUpgrader from a
 * worker thread. Activation starts the thread, which connects, pairs and upgrades. It then pauses,
 * waits for the devices to come back and compares their reported component versions with the
 * firmware's Pnr. The two progress entries and the wizard flags are updated through
 * ExecuteOnDialog, which marshals to the UI thread. At the end it fills in the wizard's last page,
 * which must be a CompletionWizardUserControl, and moves to it. Cancelling never closes the
 * wizard; it only signals the reconnection wait.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;
using Component = ch.AlraBex.Lantaria.Xnp.XnpDeviceVersions.Component;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.FirmwareUpgrade.Panes
{
    internal partial class FirmwareUpgradingPane : Forms.Wizard.WizardUserControl
    {
        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(FirmwareUpgradingPane));

        private readonly IMpc4g2FirmwareUpgrader _firmwareUpgradeAction;

        /// <summary>
        /// Entry 0 of the progress control, the upgrade step; it depends on the order in which
        /// InitializeComponent builds the operations.
        /// </summary>
        private readonly OperationInfo _upradingDeviceOperationInfo;

        /// <summary>
        /// Entry 1 of the progress control, the reconnection step.
        /// </summary>
        private readonly OperationInfo _waitingOnDeviceOperationInfo;

        private MonitoredThread _workerThread;

        /// <summary>
        /// Created only after the upgrade step returns true, so a cancel before that point finds it
        /// null and has no effect.
        /// </summary>
        private CancellationTokenSource _waitOnDeviceCancellationTokenSource;

        #endregion

        #region Constructors

        public FirmwareUpgradingPane([NotNull] IMpc4g2FirmwareUpgrader action)
        {
            InitializeComponent();

            _firmwareUpgradeAction = action;

            _upradingDeviceOperationInfo = _mopcProgress.Operations[0];

            _waitingOnDeviceOperationInfo = _mopcProgress.Operations[1];

            // Next stays disabled for the whole pane; the pane leaves only through
            // Dialog.SetNextUserControl when the summary is ready.
            AllowNext = false;
        }

        #endregion

        #region Public methods

        public void Execute()
        {
            _workerThread = new MonitoredThread(() =>
            {
                if (UpgradeFirmware(out var modulesWhereUpgradingFirmwareFailed))
                {
                    _waitOnDeviceCancellationTokenSource = new CancellationTokenSource();

                    // The failed-module list is passed on so the final summary can report those
                    // modules next to the version check results.
                    WaitOnDevicesReconnection(modulesWhereUpgradingFirmwareFailed, _waitOnDeviceCancellationTokenSource.Token);
                }

                _logger.Debug("Upgrading firmware (background thread) has ended.");
            }, "Verify card", false);
            _workerThread.Thread.Start();
        }

        #endregion

        #region Overriden Methods

        public override void OnActivatedChanged(Forms.Wizard.WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);
            Execute();
        }

        public override void OnWizardCanceled(CancelEventArgs e)
        {
            // Keeps the wizard open so the worker thread can finish and fill in the completion
            // page itself.
            e.Cancel = true;

            _waitOnDeviceCancellationTokenSource?.Cancel();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns false only when connecting or pairing fails, after signalling a fatal error and
        /// setting the out list to null. Otherwise it returns true, even when some modules failed
        /// to upgrade; those modules come back through the out parameter.
        /// </summary>
        private bool UpgradeFirmware(out IEnumerable<Tuple<IMpc4g2DeviceNode, string>> modulesWhereUpgradingFirmwareFailed)
        {
            ExecuteOnDialog(() => _upradingDeviceOperationInfo.CurrentStatus = OperationStatus.InProgress);

            // Cancel and Back are blocked while modules are connected, paired and flashed; only
            // Cancel is re-enabled afterwards, and Back stays off.
            ExecuteOnDialog(() =>
            {
                AllowCancel = false;
                AllowBack = false;
            });

            if (!_firmwareUpgradeAction.TryConnectToModules(out var modulesWhereConnectionFailed))
            {
                ExecuteOnDialog(() =>
                {
                    _upradingDeviceOperationInfo.CurrentStatus = OperationStatus.Error;
                    Dialog.SignalFatalError(this, string.Format(FirmwareUpgradeResources.UpgradeFirmwareMessage_ConnectionRefused, string.Join(", ", modulesWhereConnectionFailed.Select(m => m.Text))));
                });

                modulesWhereUpgradingFirmwareFailed = null;

                return false;
            }

            if (!_firmwareUpgradeAction.TryPairToModules(out _, out var alreadyPairedModules))
            {
                ExecuteOnDialog(() =>
                {
                    _upradingDeviceOperationInfo.CurrentStatus = OperationStatus.Error;
                    // Each already-paired module is listed on its own line, with the node's text
                    // and the tuple's second value inserted into the per-module resource text.
                    Dialog.SignalFatalError(this, string.Format(FirmwareUpgradeResources.UpgradeFirmwareMessage_AlreadyPaired, Environment.NewLine + string.Join(Environment.NewLine, alreadyPairedModules.Select(m => string.Format(FirmwareUpgradeResources.UpgradeFirmwareMessage_ModuleAlreadyPairedWith, m.Item1.Text, m.Item2)))));
                });

                modulesWhereUpgradingFirmwareFailed = null;

                return false;
            }

            var allModulesUpgradedSuccessfully = _firmwareUpgradeAction.TryUpgradeModules(out modulesWhereUpgradingFirmwareFailed);

            ExecuteOnDialog(() =>
            {
                _upradingDeviceOperationInfo.CurrentStatus = allModulesUpgradedSuccessfully ? OperationStatus.Finished : OperationStatus.Error;

                AllowCancel = true;
            });

            return true;
        }

        private void WaitOnDevicesReconnection(IEnumerable<Tuple<IMpc4g2DeviceNode, string>> modulesWhereUpgradingFirmwareFailed, CancellationToken cancellationToken)
        {
            ExecuteOnDialog(() =>
            {
                _waitingOnDeviceOperationInfo.CurrentStatus = OperationStatus.InProgress;

                _mopcProgress.CurrentOperationProperties.Text = FirmwareUpgradeResources.ProgessBar_WaitingOnDeviceReconnection;
            });

            // The loop below is a fixed pause of 5 × 10 iterations of 100 ms, about 5 seconds. A
            // cancel during the pause only clears modulesReconnected, which skips the upgrader's
            // reconnection wait.
            const int MAX_WAITING_TIME_SEC = 5;
            var modulesReconnected = true;

            for (var i = 0; i < MAX_WAITING_TIME_SEC * 10; ++i)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    modulesReconnected = false;
                }

                Thread.Sleep(100);
            }

            // These empty defaults stand when the wait is skipped. Then only entries in
            // modulesWhereUpgradingFirmwareFailed can mark the summary as failed.
            IEnumerable<Tuple<string, XnpDeviceVersions>> modulesUpgraded = new Tuple<string, XnpDeviceVersions>[] { };
            IEnumerable<string> modulesNameWhereUnknownErrorOccured = new string[] { };

            if (modulesReconnected)
            {
                _firmwareUpgradeAction.WaitOnDevicesReconnection(cancellationToken, out modulesNameWhereUnknownErrorOccured, out modulesUpgraded);

                ExecuteOnDialog(() => _waitingOnDeviceOperationInfo.CurrentStatus = OperationStatus.Finished);
            }

            // With no hosting dialog there is no completion page to fill, so the summary is
            // skipped.
            if (Dialog != null)
            {
                ExecuteOnDialog(() =>
                {
                    var finishTextBuilder = new StringBuilder();
                    var upgradingFirmwareFailed = modulesNameWhereUnknownErrorOccured.Any();

                    foreach (var (moduleName, versions) in modulesUpgraded)
                    {
                        // The firmware is checked against the first component whose XML id maps to
                        // a ComponentId that the chosen firmware can update. If its Version
                        // differs from Firmware.Pnr, or no such component exists, the result
                        // counts as a failure.
                        var component = versions.Components.FirstOrDefault(c => ModuleVersions.TryGetComponentIdFromXmlId(c.Id, out var id) && id.HasValue && ModuleVersions.CanUpdate(id.Value, _firmwareUpgradeAction.Firmware));

                        if (component != null)
                        {
                            if (component.Version != _firmwareUpgradeAction.Firmware.Pnr)
                            {
                                _logger.Warning("Upgrading firmware of {0} failed, firmware {1} is still {2}, expected {3}", moduleName, component.Id, component.Version, _firmwareUpgradeAction.Firmware.Pnr);

                                upgradingFirmwareFailed = true;
                            }
                        }
                        else
                        {
                            _logger.Warning("Unable to check new firmware version of {0}", moduleName);

                            upgradingFirmwareFailed = true;
                        }
                    }

                    // The cast assumes the wizard ends with a completion page; if it does not, the
                    // exception is logged by ExecuteOnDialog and the pane never advances.
                    var completionWizardUserControl = (Forms.Wizard.CompletionWizardUserControl)Dialog.UserControls.Last();

                    if (upgradingFirmwareFailed)
                    {
                        // On failure every reported module is listed with all its displayed
                        // component versions, not only the mismatched ones.
                        foreach (var (moduleName, versions) in modulesUpgraded)
                        {
                            finishTextBuilder.AppendLine(string.Format(FirmwareUpgradeResources.UpgradeFirmwareMessage_ComponentVersionIsWrong, moduleName));

                            ComponentId? componentId = null;

                            // The loop reads componentId because Where runs the predicate for each
                            // component just before yielding it, so the captured variable holds
                            // the current component's id.
                            foreach (var component in versions.Components.Where(c => ModuleVersions.TryGetComponentIdFromXmlId(c.Id, out componentId) && componentId.HasValue && ModuleVersions.IsDisplayed(componentId.Value)))
                            {
                                finishTextBuilder.AppendLine(string.Format(FirmwareUpgradeResources.UpgradeFirmwareMessage_ComponentVersion, componentId.Value.ToLocalizedString(), component.Version));
                            }
                            finishTextBuilder.AppendLine();
                        }

                        foreach (var moduleName in modulesNameWhereUnknownErrorOccured)
                        {
                            finishTextBuilder.AppendLine(string.Format(FirmwareUpgradeResources.UpgradeFirmwareMessage_Module, moduleName));
                            finishTextBuilder.AppendLine(string.Format(FirmwareUpgradeResources.UpgradeFirmwareMessage_UnableToRetrieveCurrentFirmwareInformation));
                            finishTextBuilder.AppendLine();
                        }

                        completionWizardUserControl.WarningText = FirmwareUpgradeResources.FirmwareAndFileVersionDoesNotCorrespond;
                    }
                    else if (!modulesWhereUpgradingFirmwareFailed.Any())
                    {
                        finishTextBuilder.AppendLine(FirmwareUpgradeResources.UpgradeFirmwareMessage_FinishText);
                        finishTextBuilder.AppendLine();
                    }

                    if (modulesWhereUpgradingFirmwareFailed.Any())
                    {
                        completionWizardUserControl.ErrorText = FirmwareUpgradeResources.UpgradeFirmwareMessage_UpgradeFailedErrorText;
                        // A module with a null reason is listed by name alone; module "A" with
                        // reason "timeout" gives the line "A - timeout".
                        finishTextBuilder.AppendLine(string.Format(FirmwareUpgradeResources.UpgradeFirmwareMessage_UpgradeFailedOnFollowingModules, string.Concat(modulesWhereUpgradingFirmwareFailed.Select(m => m.Item2 == null ? Environment.NewLine + m.Item1.Text : string.Format(Environment.NewLine + "{0} - {1}", m.Item1.Text, m.Item2)))));
                    }

                    completionWizardUserControl.FinishText = finishTextBuilder.ToString();

                    Dialog.SetNextUserControl();
                });
            }
        }

        /// <summary>
        /// Marshals to the UI thread when needed and logs any exception instead of letting it reach
        /// the worker thread.
        /// </summary>
        private void ExecuteOnDialog(Action action)
        {
            this.InvokeIfRequired(() =>
            {
                try
                {
                    action.Invoke();
                }
                catch (Exception exc)
                {
                    _logger.Error(exc);
                }
            });
        }

        #endregion
    }
}

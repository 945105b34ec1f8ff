/*
 * Wizard page that applies the license in the background as soon as it is shown, then moves the
 * wizard on by itself. Activation starts a MonitoredThread that runs
 * SetLicenseAction.TrySetLicense and reports progress on the progress control's single operation
 * item. On failure the thread writes the error into the wizard's last page and signals a fatal
 * error. Next, Back and Cancel stay disabled throughout.
 */
#region Using Directives

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.SetLicense;
using ch.AlraBex.Lantaria.Forms.Wizard;
using ch.AlraBex.Lantaria.Threading;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.SetLicense.Panes
{
    internal partial class SetLicenseProgressPane : WizardUserControl
    {
        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.FullName);

        /// <summary>
        /// Mpc4g2 license setting action.
        /// </summary>
        private readonly SetLicenseAction _setLicenseAction;

        /// <summary>
        /// The operation info to wich the license setting progress is reported
        /// </summary>
        private readonly OperationInfo _licenseSettingOperationInfo;

         /// <summary>
        /// The thread witch handles the licensing process 
        /// </summary>
        private MonitoredThread _workerThread;

        #endregion

        public SetLicenseProgressPane(SetLicenseAction action)
        {
            InitializeComponent();

            _setLicenseAction = action;
            // The designer fills Operations with exactly one item, so index 0 is the license
            // operation; this line must come after InitializeComponent.
            _licenseSettingOperationInfo = _mopcProgress.Operations[0];

            AllowNext = false;
            AllowCancel = false;
            AllowBack = false;
        }

        public void Execute()
        {
            _workerThread = new MonitoredThread(() =>
            {
                SetLicense();

                // Advances the wizard whether or not TrySetLicense succeeded; on failure
                // SetLicense has already signalled the fatal error.
                ExecuteOnDialog(() => Dialog.SetNextUserControl());

                _logger.Debug("Set license executed");
            }, "Set Mpc4g2 license thread", false);

            _workerThread.Thread.Start();
        }

        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);
            // Execute runs on every activation change, after the base handler.
            Execute();
        }

        public override void OnWizardCanceled(CancelEventArgs e)
        {
            // Cancelling the wizard is refused unconditionally from this page, in line with
            // AllowCancel being false.
            e.Cancel = true;
        }

        #region Private methods

        private void SetLicense()
        {
            string error;

            // Relies on the completion page being the last pane, as the descriptor adds it; any
            // other last pane makes this cast throw.
            var wizardCompletionUserControl = (CompletionWizardUserControl)Dialog.UserControls.Last();

            // Step 1: Set License
            ExecuteOnDialog(() => _licenseSettingOperationInfo.CurrentStatus = OperationStatus.InProgress);

            if (_setLicenseAction.TrySetLicense(out error))
            {
                ExecuteOnDialog(() => _licenseSettingOperationInfo.CurrentStatus = OperationStatus.Finished);

            }
            else
            {
                ExecuteOnDialog(() =>
                {
                    wizardCompletionUserControl.FinishText = error;

                    _licenseSettingOperationInfo.CurrentStatus = OperationStatus.Error;
                });

                // The status and finish text are updated first, and then the wizard is told of the
                // fatal error with the same message.
                Dialog.SignalFatalError(this, error);
            }
        }

        private void ExecuteOnDialog(Action action)
        {
            this.InvokeIfRequired(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            });
        }
        #endregion
    }
}

/*
 * Base for the per-module-type firmware upgrade menu actions. It supplies the shared text, icon
 * and maintenance category, and runs a three-page wizard over the selected nodes. Subclasses
 * supply only a command set version threshold and a factory for the controller. Execute builds one
 * controller and passes that same instance to both upgrade panes, so they share the chosen
 * firmware and the upgrade state. IsAuthorized uses the threshold to gate selections of more than
 * one node.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Forms.Wizard;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade {
    internal abstract class FirmwareUpgradeActionDescriptor : BaseActionDescriptor {
        protected FirmwareUpgradeActionDescriptor(string identifier)
            : base(identifier) {
        }

        public override string Text {
            get {
                return FirmwareUpgradeResources.DescriptorText;
            }
        }

        public override Image Icon {
            get {
                return FirmwareUpgradeResources.DescriptorIcon;
            }
        }

        public override ICategoryDescriptor Category {
            get {
                return MaintenanceCategoryDescriptor.Instance;
            }
        }

        public override bool IsMultiNodeAction {
            get {
                return true;
            }
        }

        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes) {
            // A null or empty selection does nothing: no controller is created and no dialog is
            // shown.
            if (nodes != null && nodes.Any()) {
                // Subclasses keep only nodes of their own type here, so nodes of other types never
                // reach the panes.
                FirmwareUpgradeController devicesToUpgrade = CreateAction(nodes);

                // Execute Firmware Upgrade Dialog
                using (WizardDialog = new WizardDialog() {
                    Text = FirmwareUpgradeResources.WizardDialogText
                }) {
                    WizardDialog.UserControls.Add(new Panes.FirmwareUpgradePane(devicesToUpgrade));
                    WizardDialog.UserControls.Add(new Panes.FirmwareUpgradingPane(devicesToUpgrade));
                    // The final page shows the success texts and has back and cancel turned off.
                    WizardDialog.UserControls.Add(new CompletionWizardUserControl() {
                        Title = FirmwareUpgradeResources.MessageBoxTitle_FirmwareUpgrade,
                        FinishText = FirmwareUpgradeResources.UpgradedSuccessfully,
                        ProceedText = FirmwareUpgradeResources.UpgradeFirmwareMessage_ProceedText,
                        AllowBack = false,
                        AllowCancel = false
                    });
                    WizardDialog.ShowDialog();
                }
            }
        }

        /// <summary>
        /// A single node is always allowed. For more nodes, every DmsModuleNode must have a main
        /// service whose command set version is at least the subclass threshold, and nodes of other
        /// types are skipped by OfType. With a threshold of 4, versions 4 and 5 pass, while 4 and 3
        /// fail, as does a node with no version.
        /// </summary>
        public override bool IsAuthorized(IEnumerable<ISystemManagerNode> selectedNodes) {
            return selectedNodes.Count() == 1
                || selectedNodes.OfType<DmsModuleNode>().All(n => n.NetworkNode.MainService != null && n.NetworkNode.MainService.CommandSetVersion.HasValue
                                                              && n.NetworkNode.MainService.CommandSetVersion.Value >= this.MainServiceSupportedCommandSetVersionForParallelUpgrade);
        }

        private WizardDialog WizardDialog { get; set; }

        protected abstract int MainServiceSupportedCommandSetVersionForParallelUpgrade { get; }

        protected abstract FirmwareUpgradeController CreateAction(IEnumerable<ISystemManagerNode> node);
    }
}

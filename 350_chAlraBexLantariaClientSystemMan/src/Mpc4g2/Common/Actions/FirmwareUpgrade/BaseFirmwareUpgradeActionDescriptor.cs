/*
 * Offers a maintenance action that upgrades firmware on one or more selected nodes through a modal
 * wizard. A subclass supplies the upgrader and the minimum command set version needed for parallel
 * upgrades. Execute builds one upgrader and shares it between the upgrade pane and the progress
 * pane, then shows a completion page. IsAuthorized allows a single node without checks, but allows
 * several nodes only when each device node supports the parallel threshold.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.FirmwareUpgrade.Panes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Forms.Wizard;


namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.FirmwareUpgrade
{
   /// <summary>
   /// Defines the base opening wizard for firmware upgrade.
   /// </summary>
   internal abstract class BaseFirmwareUpgradeActionDescriptor<TAction> : BaseActionDescriptor
      where TAction : IMpc4g2FirmwareUpgrader
   {
      /// <summary>
      /// Set only inside Execute's using block, so after ShowDialog returns it still points at a
      /// disposed dialog.
      /// </summary>
      private WizardDialog _wizardDialog;

      #region Constructors

      protected BaseFirmwareUpgradeActionDescriptor(string identifier)
         : base(identifier)
      {
      }

      #endregion

      #region BaseActionDescriptor implementation

      public override string Text
      {
         get { return FirmwareUpgradeResources.DescriptorText; }
      }

      public override Image Icon
      {
         get { return FirmwareUpgradeResources.DescriptorIcon; }
      }

      public override ICategoryDescriptor Category
      {
         get { return MaintenanceCategoryDescriptor.Instance; }
      }

      public override bool IsMultiNodeAction
      {
         get { return true; }
      }

      public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
      {
         // A null or empty selection shows nothing and creates no upgrader.
         if (nodes != null && nodes.Any())
         {
            // Created once before the panes so both panes work on the same upgrader state.
            var action = this.CreateAction(nodes);

            using (_wizardDialog = new WizardDialog { Text = FirmwareUpgradeResources.WizardDialogText })
            {
               _wizardDialog.UserControls.Add(new FirmwareUpgradePane(action));
               _wizardDialog.UserControls.Add(new FirmwareUpgradingPane(action));
               // The final page blocks Back and Cancel, so the wizard can only be finished.
               _wizardDialog.UserControls.Add(new CompletionWizardUserControl { Title = FirmwareUpgradeResources.MessageBoxTitle_FirmwareUpgrade, FinishText = FirmwareUpgradeResources.UpgradedSuccessfully, ProceedText = FirmwareUpgradeResources.UpgradeFirmwareMessage_ProceedText, AllowBack = false, AllowCancel = false });

               _wizardDialog.ShowDialog();
            }
         }
      }

      public override bool IsAuthorized(IEnumerable<ISystemManagerNode> selectedNodes)
      {
         // OfType skips nodes that are not device nodes, so they never block. For example, with a
         // threshold of 6, versions 7 and 5 give false, and a missing main service or version also
         // gives false.
         return selectedNodes.Count() == 1 ||
                selectedNodes
                   .OfType<IMpc4g2DeviceNode>()
                   .All(n =>
                   {
                      var mainService = n.NetworkNode.MainService;
                      return mainService != null && mainService.CommandSetVersion.HasValue &&
                             n.NetworkNode.MainService.CommandSetVersion.Value >= MainServiceSupportedCommandSetVersionForParallelUpgrade;
                   });
      }
       #endregion

      #region Properties

      protected abstract TAction CreateAction(IEnumerable<ISystemManagerNode> node);

      /// <summary>
      /// Threshold used by IsAuthorized when more than one node is selected.
      /// </summary>
      protected abstract int MainServiceSupportedCommandSetVersionForParallelUpgrade { get; }

      #endregion
   }
}

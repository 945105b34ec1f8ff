/*
 * Registers the single-node "Set license" action and runs it as a three-page wizard. Execute
 * builds one SetLicenseAction for the first Mpc4g2 device node and hands it to two pages. The
 * file-selection page stores the chosen path on it, and the progress page applies it. A completion
 * page comes last because the progress page finds it by that position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.SetLicense;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.SetLicense
{
    internal class SetLicenseActionDescriptor : BaseActionDescriptor
    {
        public override string Text 
        {
            get { return SetLicenseResources.DescriptorText; }
        }

        public override Image Icon
        {
            get { return SetLicenseResources.DescriptorIcon; }
        }

        public override ICategoryDescriptor Category 
        {
            get { return LicensingCategoryDescriptor.Instance; }
        }

        public override bool IsMultiNodeAction
        {
            get { return false; }
        }

        #region !! Wizard action dialog box !!
        /// <summary>
        /// The dialog box  
        /// </summary>
        private WizardDialog _wizardDialog;
        #endregion

        public SetLicenseActionDescriptor()
            : base("Set license")
        {
        }

        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            if (nodes == null)
            {
                return;
            }

            // Only the first Mpc4g2 node is used; if none is present, nothing happens.
            IMpc4g2DeviceNode node = nodes.OfType<IMpc4g2DeviceNode>().FirstOrDefault();
            if (node != null)
            {
                var action = CreateAction(node);

                // ShowDialog blocks until the wizard closes, and the using block then disposes the
                // dialog.
                using (_wizardDialog = new WizardDialog()
                {
                    Text = SetLicenseResources.WizardDialogText
                })
                {
                    _wizardDialog.UserControls.Add(new Panes.SetLicense(action));
                    _wizardDialog.UserControls.Add(new Panes.SetLicenseProgressPane(action));
                    // Must stay last: SetLicenseProgressPane casts Dialog.UserControls.Last() to
                    // this type and writes errors into its FinishText.
                    _wizardDialog.UserControls.Add(new CompletionWizardUserControl()
                    {
                        Title = SetLicenseResources.CompletionTitle,
                        FinishText = SetLicenseResources.CompletionDescription,
                        AllowBack = false,
                        AllowCancel = false
                    });

                    _wizardDialog.ShowDialog();
                }
            }
       }

        public override bool IsAuthorized(IEnumerable<ISystemManagerNode> selectedNodes)
        {
            // Count enumerates the sequence; the action is enabled only when exactly one node is
            // selected and it is an Mpc4g2 device node.
            return (selectedNodes.Count() == 1 &&
                    selectedNodes.First() is IMpc4g2DeviceNode);
        }

        /// <summary>
        /// Protected factory for the single action instance that the wizard pages share.
        /// </summary>
        protected SetLicenseAction CreateAction(IMpc4g2DeviceNode node)
        {
            return new SetLicenseAction(node);
        }
    }
}

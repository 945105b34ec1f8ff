/*
 * Offers reboot as a multi-node maintenance action, with descriptors for Xmsi and XTran cards. The
 * base asks Yes, No or Cancel. Yes first saves diagnostics for each selected node through a
 * card-specific save descriptor, lets the user abort if any save failed, then reboots. No reboots
 * straight away, and Cancel does nothing. Known Xnp error codes are logged and turned into
 * ApplicationException messages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.RebootDevice;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions
{

    #region Xmsi

    /// <summary>
    /// Reboot descriptor for Xmsi cards; only XmsiModuleNode entries of the selection reach the reboot
    /// action.
    /// </summary>
    internal class XmsiRebootDeviceActionDescriptor : RebootDeviceActionDescriptor
    {
        public XmsiRebootDeviceActionDescriptor() : base("FCD47496-7D94-47dc-8B44-33E5A38C7EC3") { }

        /// <summary>
        /// A mixed selection keeps only Xmsi nodes for the reboot. Diagnostics are still saved for
        /// every selected node, because the save step gets the unfiltered list. If no Xmsi node
        /// remains, First() in the action throws InvalidOperationException, which this descriptor
        /// does not catch.
        /// </summary>
        protected override RebootDeviceAction CreateRebootAction(IEnumerable<ISystemManagerNode> node) =>
            new XmsiRebootDeviceAction(node.OfType<XmsiModuleNode>());

        /// <summary>
        /// Each call returns a new SaveDiagnosticsInfoRedboxActionDescriptor, so every node is
        /// saved through its own instance.
        /// </summary>
        protected override SaveDiagnosticsInfoActionDescriptor CreateSaveDiagnosticActionDescriptor(ISystemManagerNode node) =>
            new SaveDiagnosticsInfo.SaveDiagnosticsInfoRedboxActionDescriptor();
    }

    #endregion

    #region XTran

    /// <summary>
    /// Reboot descriptor for XTran cards; only XtranModuleNode entries of the selection reach the reboot
    /// action.
    /// </summary>
    internal class XTranRebootDeviceActionDescriptor : RebootDeviceActionDescriptor
    {
        public XTranRebootDeviceActionDescriptor() : base("992C0A52-1B55-4331-9DC7-C0BBB69F0EA7") { }

        protected override RebootDeviceAction CreateRebootAction(IEnumerable<ISystemManagerNode> node) =>
            new XTranRebootDeviceAction(node.OfType<XtranModuleNode>());

        /// <summary>
        /// XTran nodes are saved through a new SaveDiagnosticsInfoDmsActionDescriptor per node.
        /// </summary>
        protected override SaveDiagnosticsInfoActionDescriptor CreateSaveDiagnosticActionDescriptor(ISystemManagerNode node) =>
            new SaveDiagnosticsInfo.SaveDiagnosticsInfoDmsActionDescriptor();
    }

    #endregion

    internal abstract class RebootDeviceActionDescriptor : BaseActionDescriptor
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("RebootDevice");

        public override string Text => RebootDeviceResources.DescriptorText;

        public override Image Icon => RebootDeviceResources.DescriptorIcon;

        public override ICategoryDescriptor Category => MaintenanceCategoryDescriptor.Instance;



		public override bool IsMultiNodeAction => true;

		protected RebootDeviceActionDescriptor(string identifier) : base(identifier)
        {
        }

        protected abstract RebootDeviceAction CreateRebootAction(IEnumerable<ISystemManagerNode> node);

        protected abstract SaveDiagnosticsInfoActionDescriptor CreateSaveDiagnosticActionDescriptor(ISystemManagerNode node);

        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            try
            {
                switch (LantariaMessageBox.Show(owner, RebootDeviceResources.WarningMsg, Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                {
                    case DialogResult.Yes:
                        var failedDevices = SaveDiagnosticsInfo(owner, nodes);
                        var shalRebootAnyway = true;
                        // Example: if two of three saves fail, the prompt lists both node names,
                        // each on its own line after a bullet. OK still reboots, and Cancel skips
                        // the reboot.
                        if (failedDevices.Any())
                        {
                            var failedDevicesMsg = string.Join(Environment.NewLine, failedDevices.Select(n => "\u2022" + n.Text));
                            shalRebootAnyway = LantariaMessageBox.Show(owner, String.Format(RebootDeviceResources.UnableToRetrieveLogParentMessage, failedDevicesMsg), Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
                        }
                        if (shalRebootAnyway)
                        {
                            RebootCards(owner, nodes);
                        }
                        break;

                    case DialogResult.No:
                        RebootCards(owner, nodes);
                        break;

                    case DialogResult.Cancel:
                        break;
                }
            }
            catch (XnpException e)
            {
                // Xnp errors reach here only from the reboot path, because SaveDiagnosticsInfo
                // catches every exception a save throws. ModuleLocked shows the reboot error
                // resource rather than the exception's own text.
                _logger.Error(e);
                switch (e.ErrorCode)
                {
                    case XnpErrorCode.ModuleLocked:
                        throw new ApplicationException(RebootDeviceResources.RebootError);

                    case XnpErrorCode.Timeout:
                        throw new ApplicationException(Properties.Resources.ErrorMsg_RequestTimeout);

                    case XnpErrorCode.ConnectionRefused:
                        throw new ApplicationException(Properties.Resources.ErrorMsg_CardRefuseConnection);

                    default:
                        throw;
                }
            }
        }

		/// <summary>
		/// One selected node is always allowed. For more nodes, each DmsModuleNode needs a main
		/// service with a command-set version, and nodes of other types are ignored.
		/// </summary>
		public override bool IsAuthorized(IEnumerable<ISystemManagerNode> selectedNodes)
		{
			if (selectedNodes.Count() == 1)
				return true;

			return selectedNodes.OfType<DmsModuleNode>().All(n => n.NetworkNode.MainService is var dmsService && dmsService != null && !(dmsService.CommandSetVersion is null));
		}


		/// <summary>
		/// Runs the saves one node at a time and catches any exception per node, logging it and
		/// recording the node, so one failure does not stop the rest. It returns an empty list when
		/// every save succeeds.
		/// </summary>
		private IEnumerable<ISystemManagerNode> SaveDiagnosticsInfo(IWin32Window owner, IEnumerable<ISystemManagerNode> devices)
        {
            var failed = new List<ISystemManagerNode>();
            foreach (var node in devices)
            {
                try
                {
                    // Only the current node is passed as the target for its descriptor, so
                    // the save runs once per selected node.
                    CreateSaveDiagnosticActionDescriptor(node).Execute(owner, new[] { node });
                }
                catch (Exception e)
                {
                    _logger.Error(e, "SaveDiagnosticsInfoAction failed for device: " + node.Text);
                    failed.Add(node);
                }
            }
            return failed;
        }

        /// <summary>
        /// The success message appears only if the reboot action returns without throwing. It does
        /// not wait for the cards to come back.
        /// </summary>
        private void RebootCards(IWin32Window owner, IEnumerable<ISystemManagerNode> devices)
        {
            CreateRebootAction(devices).Execute();
            LantariaMessageBox.Show(owner, RebootDeviceResources.SuccessMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

/*
 * Offers clear-configuration as a multi-node maintenance action, with one descriptor for XTran
 * cards and one for Xmsi cards. The shared base asks for confirmation, builds the card-specific
 * action from the selection, runs it and shows a success message. Xnp errors with known codes are
 * logged and rethrown as ApplicationException with a user-facing message. IsAuthorized decides
 * which selections may run the action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.ClearConfiguration;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions
{
	#region Xtran

	/// <summary>
	/// Clear-configuration descriptor for XTran cards; only XtranModuleNode entries of the selection are
	/// cleared.
	/// </summary>
	internal class XTranClearConfigurationNodeActionDescriptor : ClearConfigurationNodeActionDescriptor
    {
        public XTranClearConfigurationNodeActionDescriptor() : base("2666156e-48ae-411a-abcf-a8dacd776f3d") { }

        /// <summary>
        /// OfType drops nodes of other kinds, so a mixed selection clears only the XTran cards. If
        /// none remain, the action loops over nothing and the success message still appears.
        /// </summary>
        protected override ClearConfigurationNodeAction CreateClearConfigAction(IEnumerable<ISystemManagerNode> node) =>
            new XTranClearConfigurationNodeAction(node.OfType<XtranModuleNode>());
    }

    #endregion

    #region Xmsi

    /// <summary>
    /// Clear-configuration descriptor for Xmsi cards; only XmsiModuleNode entries of the selection are
    /// cleared.
    /// </summary>
    internal class XmsiClearConfigurationNodeActionDescriptor : ClearConfigurationNodeActionDescriptor
    {
        public XmsiClearConfigurationNodeActionDescriptor() : base("d6392e47-bd3b-4107-ab78-ad516a084f45") { }

        /// <summary>
        /// This applies the same filtering, keeping only Xmsi nodes.
        /// </summary>
        protected override ClearConfigurationNodeAction CreateClearConfigAction(IEnumerable<ISystemManagerNode> node) =>
            new XmsiClearConfigurationNodeAction(node.OfType<XmsiModuleNode>());
    }

    #endregion

    internal abstract class ClearConfigurationNodeActionDescriptor : BaseActionDescriptor
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("ClearConfigurationNodeDescriptor");

        public override string Text => ClearConfigurationResources.DescriptorText;

        public override Image Icon => ClearConfigurationResources.DescriptorIcon;

        public override ICategoryDescriptor Category => MaintenanceCategoryDescriptor.Instance;

		public override bool IsMultiNodeAction => true;

		protected ClearConfigurationNodeActionDescriptor(string identifier) : base(identifier)
        {
        }

        protected abstract ClearConfigurationNodeAction CreateClearConfigAction(IEnumerable<ISystemManagerNode> node);

        /// <summary>
        /// Only an OK answer clears anything. Only XnpException is translated here, and codes other
        /// than the three listed are rethrown unchanged. Other exception types pass through without
        /// being logged, such as the InvalidOperationException for an unreachable module or for one
        /// paired with another client.
        /// </summary>
        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            try
            {
                switch (LantariaMessageBox.Show(owner, ClearConfigurationResources.WarningMsg, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
                {
                    case DialogResult.OK:
                        ClearConfigurations(owner, nodes);
                        break;
                    case DialogResult.Cancel:
                        break;
                }
            }
            catch (XnpException e)
            {
                _logger.Error(e);
                switch (e.ErrorCode)
                {
                    case XnpErrorCode.ModuleLocked:
                        throw new ApplicationException(e.Message);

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
		/// One selected node is always allowed. For more nodes, every DmsModuleNode must have a
		/// main service with a command-set version. Nodes of other types are skipped by OfType, so
		/// a selection with no DmsModuleNode passes.
		/// </summary>
		public override bool IsAuthorized(IEnumerable<ISystemManagerNode> selectedNodes)
		{
			if (selectedNodes.Count() == 1)
				return true;

			return selectedNodes.OfType<DmsModuleNode>().All(n => n.NetworkNode.MainService is var dmsService && dmsService != null && !(dmsService.CommandSetVersion is null));
		}


		/// <summary>
		/// The success message shows only when Execute returns normally, so a failure on any device
		/// suppresses it.
		/// </summary>
		private void ClearConfigurations(IWin32Window owner, IEnumerable<ISystemManagerNode> devices)
        {
            CreateClearConfigAction(devices).Execute();
            LantariaMessageBox.Show(owner, ClearConfigurationResources.SuccessMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

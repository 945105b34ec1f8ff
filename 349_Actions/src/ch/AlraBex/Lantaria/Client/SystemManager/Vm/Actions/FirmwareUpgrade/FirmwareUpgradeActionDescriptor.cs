/*
 * Runs a firmware upgrade for one selected system-manager node. A subclass builds the action
 * through CreateAction, a FirmwareUpgradePane shows it, and the action runs only when the dialog
 * returns OK. Xnp errors are logged; timeouts become an ApplicationException with a readable
 * message and all other Xnp errors are rethrown unchanged. A missing firmware file shows an error
 * box instead of throwing.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.FirmwareUpgrade
{
	public abstract class FirmwareUpgradeActionDescriptor : BaseVmActionDescriptor
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(FirmwareUpgradeActionDescriptor));

		public override string Text => FirmwareUpgradeResources.DescriptorText;
		public override System.Drawing.Image Icon => FirmwareUpgradeResources.DescriptorIcon;
		public override ICategoryDescriptor Category => MaintenanceCategoryDescriptor.Instance;
		public override int SortIndex => 2;
		public FirmwareUpgradeActionDescriptor(string identifier) : base(identifier) { }

		public override void Execute(System.Windows.Forms.IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
		{
			// When no node comes back, the method returns without showing any dialog.
			var lantariaNode = ExtractNode<ISystemManagerNode>(nodes);
			if (lantariaNode != null)
			{
				try
				{
					var action = CreateAction(lantariaNode);
					var firmwareUpdatePane = new FirmwareUpgradePane(action);
					// Any result other than OK, such as a cancel, leaves the action unexecuted.
					if (ShowDialog(owner, firmwareUpdatePane) == System.Windows.Forms.DialogResult.OK)
					{
						action.Execute();
					}
				}
				catch (XnpException ex)
				{
					_logger.Error(ex);
					// Timeout is the only Xnp error code that is rewritten, and the new exception
					// carries no inner exception.
					if (ex.ErrorCode == XnpErrorCode.Timeout) {
						throw new ApplicationException(Properties.Resources.ErrorMsg_RequestTimeout);
					}
					else {
						throw;
					}
				}
				catch (System.IO.FileNotFoundException)
				{
					LantariaMessageBox.ShowError(FirmwareUpgradeResources.ErrorMsg_FirmwareFileNotFoundTitle, FirmwareUpgradeResources.ErrorMsg_FirmwareFileNotFoundMsg);
				}
			}
		}

		/// <summary>
		/// Exceptions thrown here fall under the same catch blocks as the dialog and the execution.
		/// </summary>
		protected abstract FirmwareUpgradeAction CreateAction(ISystemManagerNode node);
	}
}

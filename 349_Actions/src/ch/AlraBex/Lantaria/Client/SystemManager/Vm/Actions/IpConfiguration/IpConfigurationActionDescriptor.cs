/*
 * Runs a virtual-machine action that edits IP configuration through a dialog. Execute takes one
 * node from the selection, has the subclass build an IpConfigurationAction for it, and shows that
 * action in an IpConfigurationPane. The action is applied only if the dialog is confirmed. Xnp
 * errors are logged; a timeout becomes an ApplicationException with a readable message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration
{
    public abstract class IpConfigurationActionDescriptor : BaseVmActionDescriptor
    {
        public override string Text
        {
            get { return IpConfigurationResources.DescriptorText; }
        }

        public override System.Drawing.Image Icon
        {
            get { return IpConfigurationResources.DescriptorIcon; }
        }

        public override ICategoryDescriptor Category
        {
            get { return ConfigurationCategoryDescriptor.Instance; }
        }

        public override int SortIndex
        {
            get { return 0; }
        }

        public IpConfigurationActionDescriptor(string identifier)
            : base(identifier)
        {
        }

        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            ISystemManagerNode node = ExtractNode<ISystemManagerNode>(nodes);
            // With no usable node in the selection, the command does nothing and shows no dialog.
            if (node == null)
            {
                return;
            }

            try
            {
                // CreateAction runs inside the try block, so Xnp errors raised while building the
                // action are logged and translated the same way as errors raised while applying
                // it.
                IpConfigurationAction action = CreateAction(node);

                IpConfigurationPane pane = new IpConfigurationPane(action);

                // Cancelling the dialog discards the edits, because Execute is never called on the
                // action.
                if (ShowDialog(owner, pane) == DialogResult.OK)
                {
                    action.Execute();
                }
            }
            catch (XnpException ex)
            {
                _logger.Error(ex);
                // Only timeouts are replaced, with a localized message. Every other XnpException
                // is rethrown with "throw;", which keeps its original stack trace.
                if (ex.ErrorCode == XnpErrorCode.Timeout)
                {
                    throw new ApplicationException(global::ch.AlraBex.Lantaria.Client.SystemManager.Vm.Properties.Resources.ErrorMsg_RequestTimeout);
                }

                throw;
            }
        }

        /// <summary>
        /// Subclasses choose the concrete IpConfigurationAction for the node. Its Interfaces array
        /// drives the pane's layout.
        /// </summary>
        protected abstract IpConfigurationAction CreateAction(ISystemManagerNode node);

        private static readonly global::ch.AlraBex.Lantaria.Logger _logger = global::ch.AlraBex.Lantaria.LoggerProvider.GetLogger(global::StringTable.Get(11418));
    }
}

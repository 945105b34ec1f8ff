/*
 * Runs the NTP configuration for one or more selected nodes. It builds the action, shows it in a
 * single-pane wizard and, on OK and confirmation, writes the addresses and runs a follow-up hook.
 * Subclasses create the action and may override the confirmation and follow-up steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration
{
    public abstract class NtpConfigurationActionDescriptor : BaseVmActionDescriptor
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("!NtpConfigurationActionDescriptor");

        protected abstract NtpConfigurationAction CreateAction(IEnumerable<ISystemManagerNode> nodes);

        public override string Text { get { return NtpConfigurationResources.DescriptorText; } }
        public override Image Icon { get { return NtpConfigurationResources.DescriptorIcon; } }
        public override ICategoryDescriptor Category { get { return ConfigurationCategoryDescriptor.Instance; } }

        public override bool IsMultiNodeAction { get { return true; } }
        public override int SortIndex { get { return 1; } }

        public NtpConfigurationActionDescriptor(string identifier)
            : base(identifier)
        {
        }

        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            try
            {
                // Building the action and the pane lies inside the outer try, so an XnpException
                // thrown there is handled like one from the write.
                var action = CreateAction(nodes);
                var pane = new NtpConfigurationPane(action);

                if (ShowDialog(owner, new WizardContentPaneBaseOld[] { pane }) == DialogResult.OK)
                {
                    try
                    {
                        if (ConfirmConfiguration(owner, nodes))
                        {
                            action.Execute();
                            // Runs only after action.Execute returns without throwing.
                            ExecutePostConfiguration(owner, nodes);
                        }
                    }
                    catch (ApplicationException ex)
                    {
                        // ApplicationExceptions raised while confirming, writing or in the
                        // follow-up step are logged and shown to the user, and Execute then
                        // returns normally.
                        _logger.Error(ex);
                        LantariaMessageBox.ShowError(owner, ex.Message);
                    }
                }
            }
            catch (XnpException ex)
            {
                _logger.Error(ex);

                if (ex.ErrorCode == XnpErrorCode.Timeout)
                {
                    // A timeout becomes an ApplicationException with a readable message, while
                    // other Xnp errors are rethrown with their stack kept by the bare throw.
                    throw new ApplicationException(Properties.Resources.ErrorMsg_RequestTimeout);
                }

                throw;
            }
        }

        protected virtual bool ConfirmConfiguration(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            // By default every configuration goes ahead without asking.
            return true;
        }

        protected virtual void ExecutePostConfiguration(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
        }
    }
}

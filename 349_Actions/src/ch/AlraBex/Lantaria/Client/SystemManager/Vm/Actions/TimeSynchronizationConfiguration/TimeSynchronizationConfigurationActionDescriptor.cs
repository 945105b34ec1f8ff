using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.TimeSynchronizationConfiguration
{
    public abstract class TimeSynchronizationConfigurationActionDescriptor : BaseVmActionDescriptor
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("!TimeSynchronizationConfigurationActionDescriptor");

        protected abstract TimeSynchronizationConfigurationAction CreateAction(IEnumerable<ISystemManagerNode> nodes);

        public override string Text { get { return TimeSynchronizationConfigurationResources.ShortDescription; } }
        public override Image Icon { get { return NtpConfigurationResources.DescriptorIcon; } }
        public override ICategoryDescriptor Category { get { return ConfigurationCategoryDescriptor.Instance; } }

        public override bool IsMultiNodeAction { get { return true; } }
        public override int SortIndex { get { return 1; } }

        public TimeSynchronizationConfigurationActionDescriptor(string identifier)
            : base(identifier)
        {
        }

        public override void Execute(IWin32Window owner, IEnumerable<ISystemManagerNode> nodes)
        {
            try
            {
                var action = CreateAction(nodes);
                var pane = new TimeSynchronizationConfigurationPane(action);

                if (ShowDialog(owner, new WizardContentPaneBaseOld[] { pane }) == DialogResult.OK)
                {
                    try
                    {
                        action.Execute();
                    }
                    catch (ApplicationException ex)
                    {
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
                    throw new ApplicationException(Properties.Resources.ErrorMsg_RequestTimeout);
                }

                throw;
            }
        }
    }
}

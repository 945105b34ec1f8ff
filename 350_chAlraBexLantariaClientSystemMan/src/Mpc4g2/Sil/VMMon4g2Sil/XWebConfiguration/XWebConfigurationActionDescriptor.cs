using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Sil.VMMon4g2Sil
{
    public class XWebConfigurationActionDescriptor : Mpc4g2DeviceCommandActionDescriptor
    {
        private static XWebConfigurationActionDescriptor _instance;

        public static XWebConfigurationActionDescriptor Instance => _instance ?? (_instance = new XWebConfigurationActionDescriptor());

        public override string Text => DeviceCommandResources.XWebConfiguration_DescriptorText;

        protected override string ConfirmationText => DeviceCommandResources.XWebConfiguration_ConfirmationText;

        protected override string SuccessText => DeviceCommandResources.XWebConfiguration_SuccessText;

        private XWebConfigurationActionDescriptor()
            : base("XWebConfiguration")
        {
        }

        private bool _enable;

        public override ICategoryDescriptor Category => ConfigurationCategoryDescriptor.Instance;

        protected override bool Confirm(IWin32Window owner, IMpc4g2DeviceNode node)
        {
            var answer = LantariaMessageBox.ShowQuestionYesNoCancel(owner, Text, string.Format(ConfirmationText, node.Text));
            _enable = answer == DialogResult.Yes;
            return answer != DialogResult.Cancel;
        }

        protected override void ExecuteCommand(IMpc4g2DeviceNode node)
        {
            ExecuteOnAuxiliaryService(node, socket => SetXWebConfiguration.Execute(socket, _enable));
        }
    }
}

using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.DeviceCommand;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.UdpSysConfigService.GetTripMap;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Sil.VMMon4g2Sil
{
    public class TripMapActionDescriptor : Mpc4g2DeviceCommandActionDescriptor
    {
        private static TripMapActionDescriptor _instance;

        public static TripMapActionDescriptor Instance => _instance ?? (_instance = new TripMapActionDescriptor());

        public override string Text => DeviceCommandResources.TripMap_DescriptorText;

        protected override string ConfirmationText => string.Empty;

        private TripMapActionDescriptor()
            : base("TripMap")
        {
        }

        private string _tripMap;

        public override ICategoryDescriptor Category => DiagnosticsCategoryDescriptor.Instance;

        protected override string SuccessText => DeviceCommandResources.TripMap_SuccessText + Environment.NewLine + _tripMap;

        protected override bool Confirm(IWin32Window owner, IMpc4g2DeviceNode node)
        {
            return true;
        }

        protected override void ExecuteCommand(IMpc4g2DeviceNode node)
        {
            ExecuteOnSysConfigUdpService(node, (udpSocket, port) => _tripMap = GetTripMap.Execute(udpSocket, node.NetworkNode.SerialNumber, port));
        }
    }
}

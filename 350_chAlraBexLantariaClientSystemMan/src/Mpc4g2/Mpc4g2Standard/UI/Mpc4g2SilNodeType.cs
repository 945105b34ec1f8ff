using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Sil.VMMon4g2Sil;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Properties;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Standard.UI
{
    internal class Mpc4g2SilNodeType : VmTypeNode<VMMon4g2SilNode>
    {
        public override string Text
        {
            get { return Properties.Resources.Mpc4g2SilNodeTypeText; }
        }

        public override System.Drawing.Image Icon
        {
            get { return Properties.Resources.Mpc4g2SilDeviceIcon; }
        }

        public override SystemManagerNodeType Type
        {
            get { return _nodeType; }
        }

        public Mpc4g2SilNodeType()
            : base(null)
        {
        }

        private static readonly SystemManagerNodeType _nodeType = new SystemManagerNodeType("MPC-4G2 SIL");
    }
}

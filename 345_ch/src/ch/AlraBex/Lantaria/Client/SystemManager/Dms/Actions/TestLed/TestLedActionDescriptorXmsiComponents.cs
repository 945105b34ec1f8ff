/*
 * Binds the LED test to XmsiModuleNode devices under "DN2SSM-Components". The descriptor builds
 * TestLedXmsiDn2ssmAction for the selected node. That action hands TestLedAction the first
 * responding end point of the main service and the Xtran response factory.
 */
using System.Net;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.TestLed;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Xnp;

using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.TestLed
{
    internal class TestLedXmsiDn2ssmAction : TestLedAction
    {
        public TestLedXmsiDn2ssmAction(XmsiModuleNode device)
            : base(device)
        {
        }

        protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
        {
            // Throws InvalidCastException unless the node is a XmsiModuleNode.
            return ((XmsiModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }

        protected override IXnpMessageFactory GetMessageFactory()
        {
            // This returns the same static factory as every LED test variant shown here.
            return XtranMessageFactory.ResponseFactory;
        }
    }

    internal class TestLedXmsiDn2ssmActionDescriptor : TestLedActionDescriptor
    {
        public TestLedXmsiDn2ssmActionDescriptor()
            : base("DN2SSM-Components")
        {
        }

        protected override TestLedAction CreateAction(ISystemManagerNode node)
        {
            // The cast fails with InvalidCastException for other node types. Execute does not
            // catch it, because it handles only XnpException.
            return new TestLedXmsiDn2ssmAction((XmsiModuleNode)node);
        }
    }
}

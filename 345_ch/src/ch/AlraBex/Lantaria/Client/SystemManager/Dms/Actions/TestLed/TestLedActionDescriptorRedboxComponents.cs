/*
 * Binds the LED test to RedboxModuleNode devices under "DN2SSM-Redboxes". The descriptor builds
 * TestLedRedboxAction for the chosen node. That action gives TestLedAction the first responding
 * main service end point and the Xtran response factory to connect with.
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
    internal class TestLedRedboxAction : TestLedAction
    {
        public TestLedRedboxAction(RedboxModuleNode device)
            : base(device)
        {
        }

        protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
        {
            // Throws InvalidCastException unless the node is a RedboxModuleNode.
            return ((RedboxModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }

        protected override IXnpMessageFactory GetMessageFactory()
        {
            // This is the same factory as in the other LED test variants; only the node type
            // differs.
            return XtranMessageFactory.ResponseFactory;
        }
    }

    internal class TestLedRedboxActionDescriptor : TestLedActionDescriptor
    {
        public TestLedRedboxActionDescriptor()
            : base("DN2SSM-Redboxes")
        {
        }

        protected override TestLedAction CreateAction(ISystemManagerNode node)
        {
            // The cast happens before the action exists, so a wrong node type throws here rather
            // than during the network call. Execute does not catch that exception.
            return new TestLedRedboxAction((RedboxModuleNode)node);
        }
    }
}

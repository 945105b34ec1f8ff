/*
 * Binds the LED test to XtranModuleNode devices under "DMS-Components". The descriptor casts the
 * selected node and builds TestLedDmsAction. That action directs TestLedAction to the first
 * responding end point of the node's main service and decodes replies with the Xtran response
 * factory.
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
    internal class TestLedDmsAction : TestLedAction
    {
        public TestLedDmsAction(XtranModuleNode device)
            : base(device)
        {
        }

        protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
        {
            // Throws InvalidCastException for any node that is not an XtranModuleNode.
            return ((XtranModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }

        protected override IXnpMessageFactory GetMessageFactory()
        {
            // Main service replies are read with the Xtran factory; the diagnostics actions use
            // the auxiliary service instead.
            return XtranMessageFactory.ResponseFactory;
        }
    }

    internal class TestLedDmsActionDescriptor : TestLedActionDescriptor
    {
        public TestLedDmsActionDescriptor()
            : base("DMS-Components")
        {
        }

        protected override TestLedAction CreateAction(ISystemManagerNode node)
        {
            // A node of any other type fails here with InvalidCastException.
            return new TestLedDmsAction((XtranModuleNode)node);
        }
    }
}

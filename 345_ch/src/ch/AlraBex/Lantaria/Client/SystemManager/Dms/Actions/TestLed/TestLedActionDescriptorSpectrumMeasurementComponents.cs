/*
 * Binds the LED test to XstatModuleNode devices under "SPM-Components". The descriptor creates
 * TestLedSpectrumMeasurementAction. That action supplies TestLedAction with the first responding
 * main service end point and the Xtran response factory, and TestLedAction then connects and sends
 * the request.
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
    internal class TestLedSpectrumMeasurementAction : TestLedAction
    {
        public TestLedSpectrumMeasurementAction(XstatModuleNode device)
            : base(device)
        {
        }

        protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
        {
            // Throws InvalidCastException unless the node is a XstatModuleNode.
            return ((XstatModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint();
        }

        protected override IXnpMessageFactory GetMessageFactory()
        {
            // Replies to the TestLed request are decoded with this factory.
            return XtranMessageFactory.ResponseFactory;
        }
    }

    internal class TestLedSpectrumMeasurementActionDescriptor : TestLedActionDescriptor
    {
        public TestLedSpectrumMeasurementActionDescriptor()
            : base("SPM-Components")
        {
        }

        protected override TestLedAction CreateAction(ISystemManagerNode node)
        {
            // This cast and the one in GetEndPoint both expect XstatModuleNode, so they must
            // change together.
            return new TestLedSpectrumMeasurementAction((XstatModuleNode)node);
        }
    }
}
